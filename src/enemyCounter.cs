/*
 * Tracks how many enemies remain in the current level and reports completion to statScript. Start
 * reads the level name stored in PlayerPrefs and sets the starting count; each enemy death calls
 * EnemyDead to lower it and refresh the on-screen text. When the count reaches zero, Update calls
 * Complete once, with extra conditions for levels "16" and "18".
 */
using UnityEngine;
using Chronos;
using UnityEngine.SceneManagement;
using Cinemachine;
using UnityEngine.UI;
using Invector.CharacterController;


public class enemyCounter : MonoBehaviour
{
	public int totalEnemies;
	public bool flag;
	public GameStat statScript;
	public Text remainingEnemies;
	public int b;
	public GameObject LaserButton;
	void Start ()
	{
		flag = false;
		b = 0;
		// Level names not listed here leave totalEnemies at its Inspector value.
		if(PlayerPrefs.GetString("levelName") == "1")
		{
			totalEnemies = 2;
			
		}
		if(PlayerPrefs.GetString("levelName") == "2")
		{
			totalEnemies = 1;
		}
		if(PlayerPrefs.GetString("levelName") == "3")
		{
			totalEnemies = 2;
		}
		if(PlayerPrefs.GetString("levelName") == "4")
		{
			totalEnemies = 5;
		}
		if(PlayerPrefs.GetString("levelName") == "5")
		{
			totalEnemies = 2;
		}
		if(PlayerPrefs.GetString("levelName") == "6")
		{
			totalEnemies = 1;
		}
		if(PlayerPrefs.GetString("levelName") == "7")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "8")
		{
			totalEnemies = 2;
		}
		if(PlayerPrefs.GetString("levelName") == "9")
		{
			totalEnemies = 3;
		}
		if(PlayerPrefs.GetString("levelName") == "10")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "11")
		{
			totalEnemies = 5;
		}
		if(PlayerPrefs.GetString("levelName") == "12")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "13")
		{
			totalEnemies = 1;
		}
		if(PlayerPrefs.GetString("levelName") == "14")
		{
			totalEnemies = 3;
		}
		if(PlayerPrefs.GetString("levelName") == "15")
		{
			totalEnemies = 3;
		}
		if(PlayerPrefs.GetString("levelName") == "16")
		{
			totalEnemies = 3;
		}
		if(PlayerPrefs.GetString("levelName") == "17")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "18")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "18")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "19")
		{
			totalEnemies = 4;
		}
		if(PlayerPrefs.GetString("levelName") == "20")
		{
			totalEnemies = 1;
		}
		if(PlayerPrefs.GetString("levelName") == "21")
		{
			totalEnemies = 3;
		}
		if(PlayerPrefs.GetString("levelName") == "22")
		{
			totalEnemies = 3;
		}
		// flag stays true until Complete is called, so Update calls it only once.
		flag = true;

		
	}

	/// <summary>
	/// Wired to each enemy's death: one fewer remains.
	/// </summary>
	public void EnemyDead()
	{
		// There is no lower bound: extra calls take the count below zero, where Update's equality
		// test no longer matches.
		totalEnemies--;
		remainingEnemies.text = totalEnemies.ToString();
	}

	// Update is called once per frame
	void Update ()
	{
		if(totalEnemies == 0 && flag)
		{
			print(PlayerPrefs.GetString("levelName"));
			// Level 16 also needs Level16Cube.reached to be nonzero before completing.
			if(PlayerPrefs.GetString("levelName") == "16")
			{
					print("complete 16");
				if(Level16Cube.reached != 0){
					print("Completed");
					statScript.Complete();
					flag = false;
				}
			}
			else if(PlayerPrefs.GetString("levelName") == "18")
			{
				// The laser button stays shown while waiting for the tower hit that
				// killEnemyByMagic records in towerHit.
				LaserButton.SetActive(true);
					print("complete 18");
				if(killEnemyByMagic.towerHit != 0){
					print("Completed");
					statScript.Complete();
					flag = false;
				}
			}
			else if(PlayerPrefs.GetString("levelName") != "4")
			{
				print("Completed");
				statScript.Complete();
				flag = false;
			}
				
				

			
		}
	}
}
