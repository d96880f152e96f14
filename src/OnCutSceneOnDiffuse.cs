/*
 * Counts bomb defusals. Each OnScene call plays an 8-second cut scene, after which the first bomb
 * is swapped for the second or the second is hidden. Once two are defused, Update schedules level
 * completion 10 seconds later, and the flag makes sure this is scheduled only once.
 */
using UnityEngine;

public class OnCutSceneOnDiffuse : MonoBehaviour {

	public GameObject CutScene, BombButton, bomb1, bomb2;
	public static int defused;
	public bool flag;
	public GameStat statScript;

	void Start () 
	{
		defused = 0;
		flag = true;
	}

	void Update () 
	{
		if(defused == 2 && flag == true)
		{
			flag = false;
			Invoke ("CompleteLevel" , 10f);
		}
	}
	public void OnScene()
	{
		CutScene.SetActive (true);
		BombButton.SetActive (false);
		Invoke ("OffScene" , 8f);
		defused++;
	}

	void OffScene()
	{
		CutScene.SetActive (false);
		if(defused == 1)
		{
			bomb1.SetActive (false);
			bomb2.SetActive (true);
		}
		if(defused == 2)
		{
			bomb2.SetActive (false);
		}
	}

	void CompleteLevel () 
	{
		statScript.Complete ();
	}

}
