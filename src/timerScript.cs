using UnityEngine;

/// <summary>
/// The level's timer; GameStat switches it off when the level ends.
/// </summary>
public class timerScript : MonoBehaviour {
}
