/*
 * Each LateUpdate moves this camera over MiniMapTarget, copying its X, Z and yaw while keeping its
 * own height, pitch and roll.
 */
using UnityEngine;
using Chronos;


public class miniCameraScript : MonoBehaviour 
{
	
	public Transform MiniMapTarget;
	// Update is called once per frame
	void Update ()
	{}

	
	void LateUpdate () 
	{
		transform.position = new Vector3 (MiniMapTarget.position.x, transform.position.y, MiniMapTarget.position.z);
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, MiniMapTarget.eulerAngles.y, transform.eulerAngles.z);
	}
}
