/*
 * Two animation rig kinds, Humanoid and Generic, with fixed values 0 and 1.
 */
using UnityEngine;

public enum AnimationType
{
	Humanoid = 0,
	Generic = 1,
}
