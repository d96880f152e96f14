/*
 * Runs the in-level flow of pause, fail and complete panels, level unlocks, score rewards and
 * interstitial ads. Failed and Complete stop the timer and chain delayed Invoke calls that end in
 * a panel and then ShowAd. Progress is kept in PlayerPrefs. The static returnTo outlives the load
 * of Menu: it is 1 after Next, 2 after Home, and set back to 0 in Awake.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using admob;

public class GameStat : MonoBehaviour {

    public GameObject Pause_Panel,Fail_Panel,Complete_Panel;
    public GameObject completeScene;
    public GameObject[] Scenes;
    public timerScript TimeScr;
    public static int returnTo;
    public bool Ads;


    void Awake()
    {
        // Time.timeScale is global and Paused sets it to 0, so without this a scene loaded from
        // the pause panel would start frozen.
        Time.timeScale = 1;
        returnTo = 0;
    }


	void Start () 
    {
      
        Ads = false;

	}
	
	
	void Update () {    
	}

    //  Pause Panel...
    public void Paused()
    {
        Time.timeScale = 0;
        Pause_Panel.SetActive(true);
        ShowAd();
    }

    public void Resume()
    {
        Time.timeScale = 1;
        Pause_Panel.SetActive(false);
    }

    // Fail_Panel..
    public void Failed()
    { 
        Invoke("ShowFailPanel", 3f);
        TimeScr.enabled = false ;
    }

    //  Complete_Panel..
    public void Complete()
    {
        TimeScr.enabled = false;
        
        // The cutscene appears after 4s, ShowCompletePanel shows the panel 5s later and the ad
        // follows 1s after that, 10s in all.
        Invoke("ShowCompleteScene", 4f);

        // Unlocks only when the newest level is played: with unlockLevels 3, levelName "4" raises
        // it to 4, while replaying "2" leaves it unchanged.
        if (PlayerPrefs.GetString("levelName") == (PlayerPrefs.GetInt("unlockLevels") + 1).ToString())
        {
            PlayerPrefs.SetInt("unlockLevels", PlayerPrefs.GetInt("unlockLevels") + 1);
        }

        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 100);
        PlayerPrefs.SetInt("ScoreGems", PlayerPrefs.GetInt("ScoreGems") + 100);

    }

    // Next Level...
    public void Next()
    {
        Application.LoadLevel("Menu");
        returnTo = 1;
    }


    // MainMenu Used In Both Pause And Win Panel..
    public void Home()
    {
        Application.LoadLevel("Menu");
        returnTo = 2;
    }
    public void replay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    void ShowCompleteScene()
    {
        completeScene.SetActive(true);
        // levelName is numbered from 1, so "4" shows Scenes[3].
        int i = int.Parse(PlayerPrefs.GetString("levelName"));
        Scenes[i-1].SetActive(true);
        Invoke("ShowCompletePanel", 5f);
    }
    void ShowFailPanel()
    {
       Fail_Panel.SetActive(true);
       Invoke("ShowAd", 1f);
    }

    void ShowCompletePanel()
    {
        completeScene.SetActive(false);
        Complete_Panel.SetActive(true);
        Invoke("ShowAd", 1f);
    }

    //Showing Ads
    void ShowAd()
    {
        // Any nonzero ADSUNLOCK turns ads off. Networks are tried in order, and Ads is set even
        // when none was ready, so only the first call per load does anything.
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (!Ads)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.fetch();
                    HZInterstitialAd.show();
                }
                else if (Admob.Instance().isInterstitialReady())
                {
                    Admob.Instance().showInterstitial();
                    Admob.Instance().loadInterstitial();
                }

                Ads = true;
            }
       }
    }
}
