/*
 * Hides its own object when the stored level name parses to 9.
 */
using UnityEngine;

public class OffMagicButtonOnRespectedLevel : MonoBehaviour {

	void Start () 
	{
		if(int.Parse(PlayerPrefs.GetString ("levelName")) == 9)
		{
			gameObject.SetActive (false);
		}
	}
	
}
