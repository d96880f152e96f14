/*
 * Each frame sets global gravity from the active asset group: zero for flying and -9.8 on y for
 * fighting. Fighting is applied last, so it wins when both are active.
 */
using UnityEngine;

public class OnAndOffGravity : MonoBehaviour {

	public GameObject flyingAssets, fightingAssets;
	void Start () 
	{
	
	}

	void Update () 
	{
		if(flyingAssets.activeInHierarchy == true)
		{
			Physics.gravity = new Vector3(0f,0f, 0f);
			print ("Fly");
		}

		if(fightingAssets.activeInHierarchy == true)
		{
			Physics.gravity = new Vector3(0f,-9.8f, 0f);
			print ("Fight");
		}

	}
}
