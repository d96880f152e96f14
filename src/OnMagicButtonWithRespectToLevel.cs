/*
 * Two seconds after start, hides the magic buttons when the stored level name parses to 2, 3, 5,
 * 6, 11, 13 or 14. Other levels leave them as they are.
 */
using UnityEngine;

public class OnMagicButtonWithRespectToLevel : MonoBehaviour {

	public GameObject magicButtons;
	void Start () 
	{
		Invoke ("HideMagicButtonsOnLevel" , 2f);
	}

	void HideMagicButtonsOnLevel()
	{
		// Each comparison parses the stored string again, and a non-numeric level name makes
		// int.Parse throw.
		if(int.Parse(PlayerPrefs.GetString ("levelName")) == 2 || int.Parse(PlayerPrefs.GetString ("levelName")) == 3 || int.Parse(PlayerPrefs.GetString ("levelName")) == 5 || int.Parse(PlayerPrefs.GetString ("levelName")) == 6 || int.Parse(PlayerPrefs.GetString ("levelName")) == 11 || int.Parse(PlayerPrefs.GetString ("levelName")) == 13 || int.Parse(PlayerPrefs.GetString ("levelName")) == 14)
		{
			magicButtons.SetActive (false);
		}
	}
}
