/*
 * Button handlers that switch between the green flying object and the fighting assets. Each call
 * leaves one of the two active and the other inactive.
 */
using UnityEngine;

public class OnFlyModeGreen : MonoBehaviour {

	public GameObject GreenFly, FightingAssets;

	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}
	
	public void GreenFlyModeOn()
	{
		GreenFly.SetActive (true);
		FightingAssets.SetActive (false);
	}

	public void GreenFlyModeOff()
	{
		GreenFly.SetActive (false);
		FightingAssets.SetActive (true);
	}
}
