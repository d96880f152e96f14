/*
 * When a Player-tagged collider enters the trigger, shows the light button and removes this
 * object's map marker.
 */
using UnityEngine;

public class OnLight : MonoBehaviour {

	public GameObject OnLightButton;

	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Player")
		{
		    OnLightButton.SetActive (true);
			Destroy (gameObject.GetComponent<MapMarker>());
		}
	}

}
