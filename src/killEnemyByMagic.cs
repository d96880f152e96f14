/*
 * Trigger that kills enemies it touches and destroys doors and towers on a delay. An Enemy-tagged
 * hit zeroes its health and enables the last child of its second child. A door or tower hit
 * disables its collider, is queued, shows its first child after three seconds and is hidden two
 * seconds later; a tower hit also sets towerHit for enemyCounter.
 */
using UnityEngine;
using System.Collections.Generic;

public class killEnemyByMagic : MonoBehaviour {

	// Targets hit, oldest first: waiting for ShowEffect, then for HideTarget.
	Queue<GameObject> hitTargets = new Queue<GameObject>();
	Queue<GameObject> shown = new Queue<GameObject>();
	public static int towerHit;
	public GameObject Laser;
	// Use this for initialization
	void Start () {
		// Static fields outlive the scene, so the flag is reset each time this starts.
		towerHit = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Enemy")
		{
			obj.gameObject.GetComponent<Invector.CharacterController.vCharacter>().currentHealth = 0;
			obj.gameObject.transform.GetChild(1).GetChild(obj.gameObject.transform.GetChild(1).childCount-1).gameObject.SetActive(true);
			print(obj.gameObject.transform.GetChild(1).GetChild(obj.gameObject.transform.GetChild(1).childCount-1).gameObject.name);
		
		}
		if(obj.gameObject.name == "Container Door")
		{
			obj.enabled = false;
			Invoke("ShowEffect",3);
			hitTargets.Enqueue(obj.gameObject);
			Laser.SetActive(false);
		}
		if(obj.gameObject.name == "Tower")
		{
			obj.enabled = false;
			Invoke("ShowEffect",3);
			hitTargets.Enqueue(obj.gameObject);
			towerHit = 1;
		}
	}
	void ShowEffect()
	{
		// The delays are fixed, so calls arrive in hit order and the oldest queued target is the
		// one due.
		GameObject target = hitTargets.Dequeue();
		target.transform.GetChild(0).gameObject.SetActive(true);
		shown.Enqueue(target);
		Invoke("HideTarget",2);
	}
	void HideTarget()
	{
		shown.Dequeue().SetActive(false);
	}
}
