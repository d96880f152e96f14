/*
 * Trigger that kills any Enemy-tagged collider it touches by zeroing its vCharacter health and
 * enabling the last child under its second child.
 */
using UnityEngine;

public class killEnemyByMagicFlash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Enemy")
		{
			obj.gameObject.GetComponent<Invector.CharacterController.vCharacter>().currentHealth = 0;
			// Needs the enemy to have at least two children, the second with at least one child.
			obj.gameObject.transform.GetChild(1).GetChild(obj.gameObject.transform.GetChild(1).childCount-1).gameObject.SetActive(true);
			print(obj.gameObject.transform.GetChild(1).GetChild(obj.gameObject.transform.GetChild(1).childCount-1).gameObject.name);
		
		}
	}
}
