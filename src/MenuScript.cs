/*
 * Drives the main menu scene: button handlers swap canvases and panels and play a click sound,
 * while Update re-reads the settings bars and PlayerPrefs every frame. The sound, music and
 * graphics bars are plain fill images. Their handlers only change fillAmount, and Update turns
 * those values into listener volume, music volume and quality level. Saved progress in PlayerPrefs
 * ("unlockLevels", "Score", "ScoreGems", "Energy", "Install") decides which mission buttons open,
 * the progress percentage, the shown currencies and the first-run hint arrows. Choosing a mission
 * and then a level stores the pressed buttons' names and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;

public class MenuScript : MonoBehaviour {

	public GameObject MenuCanvas,MissionCanvas,LevelCanvas,GreenMan,TeamCanvas,SlapButton,HitSound,buttonSound,StorePanel,LoadingCanvas,SettingsPanel;
	public GameObject SoundButtonPurple,SoundButtonBlue,GraphicsButtonPurple,GraphicsButtonBlue,InfoButtonPurple,InfoButtonBlue;
	public GameObject QuitPanel,SoundPanel,GraphicsPanel,InfoPanel,SoundBar,MusicBar,GraphicsBar,dingSound;
	public GameObject GettingUserNameScreen;
	public InputField input;
	public Text PlayerName;
	public GameObject Character;
	public Text MenuCoins,MissionCoins,StageCoins,TeamCoins;
	public Text MenuGems,MissionGems,StageGems,TeamGems;
	public GameObject Arrow1,Arrow2;
	public GameObject LevelPercentageImage;
	public Text LevelPercentageText;
	public GameObject IncreaseEnergyPanel,CongratsPanel,FailurePanel;
	public GameObject EnergyBar;

	void Start () 
	{
		// Both calls are delayed: the banner request comes after 1 second, and the loading screen
		// is lifted, with the progress percentage filled in, after 3 seconds.
		Invoke ("SmallBanner" , 1f);
		Invoke ("LoadingOff" , 3f);

		// The bar shows stored energy plus 0.2, so with no saved energy (GetFloat returns 0) it
		// starts at 0.2. CongratsMessage later adds to both this bar and the stored value.
		EnergyBar.GetComponent<Image>().fillAmount = (PlayerPrefs.GetFloat ("Energy") + 0.2f);
		
		// A missing Install key reads as 0, so the name-entry hint arrow appears until
		// ChangePlayerNameOff sets it to 1.
		if(PlayerPrefs.GetInt ("Install") == 0)
		{
			Arrow1.SetActive(true);
		}

		// GameStat.returnTo picks the starting canvas: 0 or 2 opens the main menu and 1 opens the
		// level canvas. Any other value leaves both as they are in the scene.
		if (GameStat.returnTo == 0 || GameStat.returnTo == 2) {
			MenuCanvas.SetActive (true);
		} else if(GameStat.returnTo == 1) {
			LevelCanvas.SetActive (true);
		}
		// The Invoke delays above run on scaled time, so they fire only once the time scale is 1.
		Time.timeScale = 1;

		// An empty or missing saved name is shown as USER.
		if(PlayerPrefs.GetString("PlayerName") == string.Empty)
		{
			PlayerName.text = "USER";
		}
		else
		{
			PlayerName.text = PlayerPrefs.GetString("PlayerName");
		}

		// Each range opens a growing run of mission buttons, children 1 to 4 of MissionCanvas, by
		// making them interactable and hiding their second child. Values 0–5 open one, 6–11 open
		// two, 12–17 open three, and 18 or more open all four. For example, unlockLevels 7 enables
		// children 1 and 2. A negative value matches no range and opens none.
		if(PlayerPrefs.GetInt ("unlockLevels") >= 0 && PlayerPrefs.GetInt ("unlockLevels") < 6)
		{
			MissionCanvas.transform.GetChild (1).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (1).GetChild (1).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt ("unlockLevels") >= 6 && PlayerPrefs.GetInt ("unlockLevels") < 12)
		{
			MissionCanvas.transform.GetChild (1).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (2).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (1).GetChild (1).gameObject.SetActive(false);
			MissionCanvas.transform.GetChild (2).GetChild (1).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt ("unlockLevels") >= 12 && PlayerPrefs.GetInt ("unlockLevels") < 18)
		{
			MissionCanvas.transform.GetChild (1).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (2).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (3).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (1).GetChild (1).gameObject.SetActive(false);
			MissionCanvas.transform.GetChild (2).GetChild (1).gameObject.SetActive(false);
			MissionCanvas.transform.GetChild (3).GetChild (1).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt ("unlockLevels") >= 18)
		{
			MissionCanvas.transform.GetChild (1).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (2).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (3).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (4).gameObject.GetComponent<Button> ().interactable = true;
			MissionCanvas.transform.GetChild (1).GetChild (1).gameObject.SetActive(false);
			MissionCanvas.transform.GetChild (2).GetChild (1).gameObject.SetActive(false);
			MissionCanvas.transform.GetChild (3).GetChild (1).gameObject.SetActive(false);
			MissionCanvas.transform.GetChild (4).GetChild (1).gameObject.SetActive(false);
		}
	}
	

	void Update () 
	{

		// The SettingsOn handlers activate one panel and deactivate the other two. Here each tab
		// button shows its purple image while its panel is active and its blue image otherwise.
		if(SoundPanel.activeInHierarchy == true)
		{
			SoundButtonPurple.GetComponent<Image> ().enabled = true;
			SoundButtonBlue.GetComponent<Image> ().enabled = false;
		}
		else
		{
			SoundButtonPurple.GetComponent<Image> ().enabled = false;
			SoundButtonBlue.GetComponent<Image> ().enabled = true;
		}
		if(GraphicsPanel.activeInHierarchy == true)
		{
			GraphicsButtonPurple.GetComponent<Image> ().enabled = true;
			GraphicsButtonBlue.GetComponent<Image> ().enabled = false;
		}
		else
		{
			GraphicsButtonPurple.GetComponent<Image> ().enabled = false;
			GraphicsButtonBlue.GetComponent<Image> ().enabled = true;
		}
		if(InfoPanel.activeInHierarchy == true)
		{
			InfoButtonPurple.GetComponent<Image> ().enabled = true;
			InfoButtonBlue.GetComponent<Image> ().enabled = false;
		}
		else
		{
			InfoButtonPurple.GetComponent<Image> ().enabled = false;
			InfoButtonBlue.GetComponent<Image> ().enabled = true;
		}

		// The graphics bar moves in 0.5 steps, which gives three positions: below 0.5 maps to
		// quality level 0, from 0.5 up to 1 maps to level 3, and 1 maps to level 5.
		if(GraphicsBar.GetComponent<Image> ().fillAmount < 0.5f)
		{
			QualitySettings.SetQualityLevel (0);
		}
		if(GraphicsBar.GetComponent<Image> ().fillAmount >= 0.5f && GraphicsBar.GetComponent<Image> ().fillAmount < 1f)
		{
			QualitySettings.SetQualityLevel (3);
		}
		if(GraphicsBar.GetComponent<Image> ().fillAmount >= 1f)
		{
			QualitySettings.SetQualityLevel (5);
		}

		// Sound bar fill drives the global listener volume, and music bar fill drives only this
		// object's AudioSource.
		AudioListener.volume = SoundBar.GetComponent<Image> ().fillAmount;
		gameObject.GetComponent<AudioSource> ().volume = MusicBar.GetComponent<Image> ().fillAmount;

		// These are rewritten every frame, so a spend in CongratsMessage shows on all four screens
		// right away.
		MenuCoins.text = PlayerPrefs.GetInt ("Score").ToString();
		MissionCoins.text = PlayerPrefs.GetInt ("Score").ToString();
		StageCoins.text = PlayerPrefs.GetInt ("Score").ToString();
		TeamCoins.text = PlayerPrefs.GetInt ("Score").ToString();

		MenuGems.text = PlayerPrefs.GetInt ("ScoreGems").ToString();
		MissionGems.text = PlayerPrefs.GetInt ("ScoreGems").ToString();
		StageGems.text = PlayerPrefs.GetInt ("ScoreGems").ToString();
		TeamGems.text = PlayerPrefs.GetInt ("ScoreGems").ToString();

	}

	public void Play()
	{
		// Each click sound is a new instance of the buttonSound object.
		Instantiate (buttonSound);
		MenuCanvas.SetActive (false);
		MissionCanvas.SetActive (true);
	}

	public void ChangePlayerNameOn()
	{
		Instantiate (buttonSound);
		GettingUserNameScreen.SetActive (true);
		Arrow1.SetActive(false);
		if(PlayerPrefs.GetInt ("Install") == 0)
		{
			Arrow2.SetActive (true);
		}
	}

	public void ChangePlayerNameOff()
	{
		Instantiate (buttonSound);
		// The typed text is saved as it is, even when empty; only the shown label falls back to
		// USER.
		PlayerName.text = input.text;
		PlayerPrefs.SetString("PlayerName",PlayerName.text );
		if(PlayerPrefs.GetString("PlayerName") == string.Empty)
		{
			PlayerName.text = "USER";
		}
		GettingUserNameScreen.SetActive (false);
		Arrow2.SetActive (false);
		// Marks the first run done, so Start and ChangePlayerNameOn stop showing the hint arrows.
		PlayerPrefs.SetInt ("Install", 1);
	}

	public void MissionHome()
	{
		Instantiate (buttonSound);
		MenuCanvas.SetActive (true);
		MissionCanvas.SetActive (false);
	}

	public void TeamHome()
	{
		TeamCanvas.SetActive (false);
		MenuCanvas.SetActive (true);
	}

	public void LevelSelectionHome()
	{
		Instantiate (buttonSound);
		MenuCanvas.SetActive (true);
		LevelCanvas.SetActive (false);
	}

	public void TeamOn()
	{
		Instantiate (buttonSound);
		TeamCanvas.SetActive (true);
		MenuCanvas.SetActive (false);
	}

	public void TeamOff()
	{
		Instantiate (buttonSound);
		TeamCanvas.SetActive (false);
		MenuCanvas.SetActive (true);

	}

	public void StoreOn()
	{
		StorePanel.SetActive (true);
		Instantiate (buttonSound);
		Character.SetActive (false);
	}

	public void StoreOff()
	{
		StorePanel.SetActive (false);
		Instantiate (buttonSound);
		Character.SetActive (true);
	}

	public void IncreaseEnergy()
	{
		Character.SetActive (false);
		Instantiate (buttonSound);
		IncreaseEnergyPanel.SetActive (true);
	}

	/// <summary>
	/// Buying energy costs 500 coins. With Score 620 the balance becomes 120, and both the bar and
	/// the stored Energy rise by 0.2. With Score 499 only the failure panel opens and nothing is
	/// charged.
	/// </summary>
	public void CongratsMessage()
	{
		Instantiate (buttonSound);
		if (PlayerPrefs.GetInt ("Score") >= 500)
		{
			CongratsPanel.SetActive (true);
			PlayerPrefs.SetInt ("Score", (PlayerPrefs.GetInt ("Score") - 500));
			EnergyBar.GetComponent<Image> ().fillAmount+= 0.2f;

			PlayerPrefs.SetFloat ("Energy", (PlayerPrefs.GetFloat ("Energy") + 0.2f));
		}
		else
		{
			FailurePanel.SetActive (true);
		}
	}

	/// <summary>
	/// Closes the energy dialog and whichever result panel CongratsMessage opened.
	/// </summary>
	public void IncreaseCancel()
	{
		Instantiate (buttonSound);
		IncreaseEnergyPanel.SetActive (false);
		Character.SetActive (true);
		FailurePanel.SetActive (false);
		CongratsPanel.SetActive (false);
	}

	public void GetHit()
	{
		// The slap button stays disabled for 1.5 seconds while the hit animation and sound play,
		// and SlapOff undoes all three changes.
		GreenMan.GetComponent<Animator> ().SetBool ("Hit" , true);
		SlapButton.GetComponent<Button> ().interactable = false;
		Invoke ("SlapOff" , 1.5f);
		HitSound.SetActive (true);
	}

	void SlapOff()
	{
		GreenMan.GetComponent<Animator> ().SetBool ("Hit" , false);
		SlapButton.GetComponent<Button> ().interactable = true;
		HitSound.SetActive (false);
	}

	public void QuitOn()
	{
		Instantiate (buttonSound);
		QuitPanel.SetActive (true);
		Character.SetActive (false);
	}

	public void QuitOff()
	{
		Instantiate (buttonSound);
		QuitPanel.SetActive (false);
		Character.SetActive (true);
	}

	public void QuitYes()
	{
		Application.Quit ();
	}

	public void SettingsOn()
	{
		Instantiate (buttonSound);
		SettingsPanel.SetActive (true);
		Character.SetActive (false);
	}

	public void SettingsOff()
	{
		Instantiate (buttonSound);
		SettingsPanel.SetActive (false);
		Character.SetActive (true);
	}

	public void SoundSettingsOn()
	{
		Instantiate (buttonSound);
		SoundPanel.SetActive (true);
		GraphicsPanel.SetActive (false);
		InfoPanel.SetActive (false);
	}

	public void GraphicsSettingsOn()
	{
		Instantiate (buttonSound);
		GraphicsPanel.SetActive (true);
		SoundPanel.SetActive (false);
		InfoPanel.SetActive (false);
	}

	public void InfoSettingsOn()
	{
		Instantiate (buttonSound);
		InfoPanel.SetActive (true);
		GraphicsPanel.SetActive (false);
		SoundPanel.SetActive (false);
	}

	/// <summary>
	/// Each press moves the bar by 0.1 and plays a ding only while the bar is below 1. Update
	/// applies the new value on the next frame.
	/// </summary>
	public void SoundPlusButtonWork()
	{
		if(SoundBar.GetComponent<Image> ().fillAmount < 1f)
		{
          SoundBar.GetComponent<Image> ().fillAmount += 0.1f;
		  Instantiate (dingSound);
		}
	}

	public void SoundMinusButtonWork()
	{
		if(SoundBar.GetComponent<Image> ().fillAmount > 0f)
		{
		  SoundBar.GetComponent<Image> ().fillAmount -= 0.1f;
		  Instantiate (dingSound);
		}
	}

	public void MusicPlusButtonWork()
	{
		if(MusicBar.GetComponent<Image> ().fillAmount < 1f)
		{
			MusicBar.GetComponent<Image> ().fillAmount += 0.1f;
			Instantiate (dingSound);
		}
	}

	public void MusicMinusButtonWork()
	{
		if(MusicBar.GetComponent<Image> ().fillAmount > 0f)
		{
			MusicBar.GetComponent<Image> ().fillAmount -= 0.1f;
			Instantiate (dingSound);
		}
	}

	/// <summary>
	/// Steps of 0.5 give the three positions that Update maps to quality levels, and unlike the
	/// volume bars no sound is played here.
	/// </summary>
	public void GraphicsPlusButtonWork()
	{
		if(GraphicsBar.GetComponent<Image> ().fillAmount < 1f)
		{
			GraphicsBar.GetComponent<Image> ().fillAmount += 0.5f;
		}
	}

	public void GraphicsMinusButtonWork()
	{
		if(GraphicsBar.GetComponent<Image> ().fillAmount > 0f)
		{
			GraphicsBar.GetComponent<Image> ().fillAmount -= 0.5f;
		}
	}

	public void SelectMission()
	{
		Instantiate (buttonSound);
		// The object name of the button that raised this click is saved as the mission.
		PlayerPrefs.SetString ("Mission", EventSystem.current.currentSelectedGameObject.name);
		MissionCanvas.SetActive (false);
		LevelCanvas.SetActive (true);
	}

	public void SelectLevel()
	{
		Instantiate (buttonSound);
		// The level buttons are named "1" to "22", and that name is stored as the level.
		PlayerPrefs.SetString ("levelName", EventSystem.current.currentSelectedGameObject.name);
		// Scripts in the Game scene read levelName back with int.Parse, so a button name that is
		// not a whole number fails there.
		Application.LoadLevel ("Game");
	}

	public void GoBackToMenuFromMissionSelection()
	{
		Instantiate (buttonSound);
		MenuCanvas.SetActive (true);
		MissionCanvas.SetActive (false);
	}

	void LoadingOff()
	{

		// Progress is unlocked levels out of 22. For example, unlockLevels 11 gives fill 0.5 and
		// the text 50%, while 7 gives about 0.318, which rounds to 32%.
		LevelPercentageImage.GetComponent<Image> ().fillAmount = (PlayerPrefs.GetInt ("unlockLevels") / 22f);
		LevelPercentageText.text = (Mathf.RoundToInt (LevelPercentageImage.GetComponent<Image> ().fillAmount * 100f) ).ToString() + "%";
		LoadingCanvas.SetActive (false);
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superhero.street.fight");
	}
	
	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}

	void SmallBanner()
	{
		// The banner shows only while ADSUNLOCK is 0, which includes a key that was never set.
		if(PlayerPrefs.GetInt("ADSUNLOCK") == 0)
		{
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		}
	}

	/// <summary>
	/// Uses the same ad check as SmallBanner, but places a medium rectangle at the middle left.
	/// </summary>
	void MediumBanner()
	{
		if(PlayerPrefs.GetInt("ADSUNLOCK") == 0)
		{
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
		}
	}
}
