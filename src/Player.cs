/*
 * Drives this object from the input axes: Horizontal turns it about its Y axis, Vertical moves it
 * along its local forward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {
	
	public float movementSpeed = 10.0f;
	public float turningSpeed = 60.0f;

	
	void Update () {
		// Scaled by deltaTime so speed is per second; at turningSpeed 60, full input and 60 fps,
		// it turns one degree per frame.
		float rotation = Input.GetAxis("Horizontal") * turningSpeed * Time.deltaTime;
		
		transform.Rotate(0, rotation, 0);
		
		float translation = Input.GetAxis("Vertical") * movementSpeed * Time.deltaTime;
		
		transform.Translate(0, 0, translation);

	}
}
