/*
 * Picks the hero setup for the level the menu stored. Levels below 7 enable the Super flying,
 * fighting and button sets, and 7–12 enable the Flash fight and buttons with the fighting assets.
 * Levels 13–18 enable the Green Lantern sets with the flying assets, and 19 and above enable the
 * Batman sets. The map canvas is shown one second after start.
 */
using UnityEngine;

public class OnPlayer : MonoBehaviour {

	public GameObject FlyingAssets, FightingAssets, SuperFly, GreenLanternFly, SuperFight, GreenLanternFight, FlashFight, mapCanvas, FlashButtons, SuperButtons, GreenLanternButtons;
	public GameObject BatmanFly, BatmanFight;
	
	void Start () 
	{
		// The ranges don't overlap, so exactly one branch runs; for example, level 9 takes the
		// second one.
		if(int.Parse(PlayerPrefs.GetString ("levelName")) < 7)
		{
			SuperFly.SetActive (true);
			FlyingAssets.SetActive (true);
			SuperFight.SetActive (true);
			SuperButtons.SetActive (true);
		}
		if(int.Parse(PlayerPrefs.GetString ("levelName")) >= 7 && int.Parse(PlayerPrefs.GetString ("levelName")) < 13)
		{
			FlashFight.SetActive (true);
			FightingAssets.SetActive (true);
			FlashButtons.SetActive (true);
		}
		if(int.Parse(PlayerPrefs.GetString ("levelName")) >= 13  && int.Parse(PlayerPrefs.GetString ("levelName")) < 19)
		{
			FlyingAssets.SetActive (true);
			GreenLanternFly.SetActive (true);
			GreenLanternFight.SetActive (true);
			GreenLanternButtons.SetActive (true);
		}
		// This branch enables no button set, so levels such as 22 get none from this script.
		if(int.Parse(PlayerPrefs.GetString ("levelName")) >= 19)
		{
			FlyingAssets.SetActive (true);
			BatmanFly.SetActive (true);
			BatmanFight.SetActive (true);
		}
		Invoke ("ShowMap" , 1f);
	}

	void ShowMap()
	{
		mapCanvas.SetActive (true);
	}
}
