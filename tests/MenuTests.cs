/*
 * Drives the menu through host commands and checks what it shows and saves. Most tests use the
 * host that the base constructor started, while some set PlayerPrefs first and call Host.Start
 * again. One test runs the built program as a separate process, twice in one temp folder, to check
 * that quitting saves prefs to a file that the next run reads.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
	/// <summary>
	/// A mission counts as open only if its button is interactable and its lock overlay is
	/// inactive, and index 0 holds Mission1.
	/// </summary>
	static bool[] Missions()
	{
		return Enumerable.Range(1, 4).Select(i => Get<Button>("Mission" + i).interactable && !On("Mission" + i + "Lock")).ToArray();
	}

	[Fact]
	public void MenuOpens()
	{
		PlayerPrefs.SetInt("unlockLevels", 11);
		PlayerPrefs.SetFloat("Energy", 0.4f);
		PlayerPrefs.SetInt("Score", 700);
		PlayerPrefs.SetInt("ScoreGems", 30);
		// Starting again means the host starts with these prefs in place rather than the cleared
		// ones.
		Host.Start();
		// The banner is expected between 0.9 and 1.1 seconds, and the loading canvas should be
		// gone by 3.1 seconds.
		Do("wait 0.9");
		Assert.DoesNotContain("banner", Said);
		Do("wait 0.2");
		Assert.Contains("AdMob: showing a Banner banner at BOTTOM_LEFT", Said);
		Assert.True(On("LoadingCanvas"));
		Do("wait 2");
		Assert.False(On("LoadingCanvas"));
		Assert.Equal("50%", Text("LevelPercentageText"));
		// Across the tests the bar shows saved energy plus 0.2: here 0.4 gives 0.6, and in
		// BuyEnergy 0 gives 0.2 and 0.2 gives 0.4.
		Assert.Equal(0.6f, Get<Image>("EnergyBar").fillAmount, 3);
		Assert.True(On("Arrow1") && On("MenuCanvas") && !On("LevelCanvas"));
		Assert.Equal(("USER", "700", "30"), (Text("PlayerName"), Text("MenuCoins"), Text("MenuGems")));
		Assert.Equal(new[] { true, true, false, false }, Missions());
	}

	/// <summary>
	/// From -1 unlocked no mission opens, from 5 one opens, from 11 two open (as in MenuOpens),
	/// from 12 three, and from 18 all four.
	/// </summary>
	[Theory]
	[InlineData(-1, 0)]
	[InlineData(5, 1)]
	[InlineData(12, 3)]
	[InlineData(18, 4)]
	public void MissionsOpenEverySixLevels(int unlocked, int open)
	{
		PlayerPrefs.SetInt("unlockLevels", unlocked);
		Host.Start();
		Assert.Equal(Enumerable.Range(1, 4).Select(i => i <= open), Missions());
	}

	[Fact]
	public void ChangePlayerName()
	{
		Do("click MenuScript.ChangePlayerNameOn");
		Assert.True(On("GettingUserNameScreen") && On("Arrow2") && !On("Arrow1"));
		// Saving the first name also stores Install as 1.
		Do("type input Ann Lee", "click MenuScript.ChangePlayerNameOff");
		Assert.Equal(("Ann Lee", "Ann Lee", 1), (Text("PlayerName"), PlayerPrefs.GetString("PlayerName"), PlayerPrefs.GetInt("Install")));
		Assert.False(On("GettingUserNameScreen") || On("Arrow2"));
		Do("click MenuScript.ChangePlayerNameOn");
		Assert.False(On("Arrow2"));
		// An empty name is saved as empty, while the label falls back to USER.
		Do("type input", "click MenuScript.ChangePlayerNameOff");
		Assert.Equal(("USER", ""), (Text("PlayerName"), PlayerPrefs.GetString("PlayerName")));
	}

	[Fact]
	public void MoveBetweenScreens()
	{
		// Each entry is the click, the object it should show and the one it should hide, checked
		// after every click, so each step starts from the screen the previous step left.
		foreach (var (click, shown, hidden) in new[] { ("Play", "MissionCanvas", "MenuCanvas"), ("MissionHome", "MenuCanvas", "MissionCanvas"),
			("Play", "MissionCanvas", "MenuCanvas"), ("GoBackToMenuFromMissionSelection", "MenuCanvas", "MissionCanvas"),
			("Play", "MissionCanvas", "MenuCanvas"), ("SelectMission Mission3", "LevelCanvas", "MissionCanvas"), ("LevelSelectionHome", "MenuCanvas", "LevelCanvas"),
			("TeamOn", "TeamCanvas", "MenuCanvas"), ("TeamOff", "MenuCanvas", "TeamCanvas"), ("TeamOn", "TeamCanvas", "MenuCanvas"), ("TeamHome", "MenuCanvas", "TeamCanvas"),
			("StoreOn", "StorePanel", "Character"), ("StoreOff", "Character", "StorePanel"), ("SettingsOn", "SettingsPanel", "Character"),
			("SettingsOff", "Character", "SettingsPanel"), ("QuitOn", "QuitPanel", "Character"), ("QuitOff", "Character", "QuitPanel") })
		{
			Do("click MenuScript." + click);
			Assert.True(On(shown) && !On(hidden), click);
		}
		Assert.Equal("Mission3", PlayerPrefs.GetString("Mission"));
	}

	/// <summary>Runs the program itself in a folder of its own, with the lines as its input.</summary>
	static string RunHost(string folder, string input)
	{
		// The temp folder is the working directory, which is where the test later finds
		// PlayerPrefs.txt.
		var start = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using var host = Process.Start(start);
		host.StandardInput.Write(input);
		// Closing input marks its end, and reading all output before WaitForExit keeps the child
		// from blocking on a full output pipe.
		host.StandardInput.Close();
		var output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return output;
	}

	[Fact]
	public void QuitEndsAndKeepsProgress()
	{
		var folder = Directory.CreateTempSubdirectory().FullName;
		var first = RunHost(folder, "click MenuScript.ChangePlayerNameOn\ntype input Ann\nclick MenuScript.ChangePlayerNameOff\nclick MenuScript.QuitYes\nshow\n");
		Assert.DoesNotContain("quality", first);
		Assert.Contains("PlayerName = \"Ann\"", File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")));
		// Splitting on newlines makes Contains match whole output lines, and the second run should
		// show the saved name without listing Arrow1.
		var second = RunHost(folder, "show\n").Split('\n');
		Assert.Contains("PlayerName: \"Ann\"", second);
		Assert.DoesNotContain("Arrow1", second);
	}

	[Fact]
	public void Settings()
	{
		Do("click MenuScript.SettingsOn");
		foreach (var tab in new[] { "Graphics", "Info", "Sound" })
		{
			Do("click MenuScript." + tab + "SettingsOn");
			foreach (var other in new[] { "Sound", "Graphics", "Info" })
			{
				Assert.Equal(other == tab, Get<Image>(other + "ButtonPurple").enabled);
				Assert.Equal(other != tab, Get<Image>(other + "ButtonBlue").enabled);
			}
		}
		// Volume moves in steps of 0.1 from 1: one sound minus gives 0.9, two music minus give the
		// menu source 0.8, and two sound plus stop at 1.
		Do("click MenuScript.SoundMinusButtonWork", "click MenuScript.MusicMinusButtonWork", "click MenuScript.MusicMinusButtonWork");
		Assert.Equal(0.9f, AudioListener.volume, 3);
		Assert.Equal(0.8f, Get<AudioSource>("MenuScript").volume, 3);
		Do("click MenuScript.SoundPlusButtonWork", "click MenuScript.SoundPlusButtonWork");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(4, GameObject.all.Count(o => o.name == "dingSound(Clone)"));
	}

	/// <summary>From an empty bar, which takes no more minus, to a full one, which takes no more plus.</summary>
	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 3)]
	[InlineData(3, 5)]
	public void QualityFollowsTheGraphicsBar(int steps, int quality)
	{
		// Three minus clicks empty the bar, and then zero plus clicks give quality 0, one gives 3,
		// and three, which fill the bar, give 5.
		Do("click MenuScript.GraphicsMinusButtonWork", "click MenuScript.GraphicsMinusButtonWork", "click MenuScript.GraphicsMinusButtonWork");
		for (var i = 0; i < steps; i++)
		{
			Do("click MenuScript.GraphicsPlusButtonWork");
		}
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
	}

	[Theory]
	[InlineData(500, true)]
	[InlineData(499, false)]
	public void BuyEnergy(int coins, bool bought)
	{
		// 500 coins is exactly enough: buying spends all 500 and saves 0.2 energy, while 499 opens
		// the failure panel and keeps the coins.
		PlayerPrefs.SetInt("Score", coins);
		Do("click MenuScript.IncreaseEnergy");
		Assert.True(On("IncreaseEnergyPanel") && !On("Character"));
		Do("click MenuScript.CongratsMessage");
		Assert.Equal((bought ? 0 : coins, bought ? 0.2f : 0f, bought, !bought), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetFloat("Energy"), On("CongratsPanel"), On("FailurePanel")));
		Assert.Equal(bought ? 0.4f : 0.2f, Get<Image>("EnergyBar").fillAmount, 3);
		Do("click MenuScript.IncreaseCancel");
		Assert.True(On("Character") && !On("IncreaseEnergyPanel") && !On("CongratsPanel") && !On("FailurePanel"));
	}

	[Fact]
	public void SlapTheGreenMan()
	{
		Do("click MenuScript.GetHit");
		Assert.True(Get<Animator>("GreenMan").bools["Hit"] && !Get<Button>("SlapButton").interactable && On("HitSound"));
		// The hit state, the disabled button and the sound last past 1.4 seconds and are reset by
		// 1.6 seconds.
		Do("wait 1.4");
		Assert.True(On("HitSound"));
		Do("wait 0.2");
		Assert.True(!Get<Animator>("GreenMan").bools["Hit"] && Get<Button>("SlapButton").interactable && !On("HitSound"));
	}

	[Fact]
	public void RateUsAndMoreGames()
	{
		Do("click MenuScript.RateUs", "click MenuScript.MoreGames");
		Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.superhero.street.fight", Said);
		Assert.Contains("Opening https://play.google.com/store/apps/developer?id=ExampleStudio", Said);
	}

	[Fact]
	public void ChooseLevel()
	{
		Do("click MenuScript.Play", "click MenuScript.SelectMission Mission2", "click MenuScript.SelectLevel 7");
		// Level 7 is saved as the string "7", and scene index 1 is loaded.
		Assert.Equal(("7", 1), (PlayerPrefs.GetString("levelName"), Application.loadedLevel));
		Assert.True(On("FlashFight"));
	}
}
