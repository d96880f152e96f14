using System.Linq;
using admob;
using Heyzap;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameTests : HostTest
{
	static int Score
	{
		get { return PlayerPrefs.GetInt("Score"); }
	}

	static void Kill(int enemies)
	{
		for (var i = 1; i <= enemies; i++)
		{
			Do("touch killEnemyByMagic Enemy" + i);
		}
	}

	/// <summary>
	/// The map canvas appears between 0.9 and 1.1 s. Gravity is -9.8 only for level 7.
	/// </summary>
	[Theory]
	[InlineData(6, "SuperFly SuperFight SuperButtons FlyingAssets", 0f)]
	[InlineData(7, "FlashFight FightingAssets FlashButtons", -9.8f)]
	[InlineData(18, "GreenLanternFly GreenLanternFight GreenLanternButtons FlyingAssets", 0f)]
	[InlineData(19, "BatmanFly BatmanFight FlyingAssets", 0f)]
	public void LevelSetUp(int level, string hero, float gravity)
	{
		Level(level);
		Do("wait 0.9");
		Assert.False(On("mapCanvas"));
		Do("wait 0.2");
		var sets = "SuperFly SuperFight SuperButtons FlashFight FightingAssets FlashButtons GreenLanternFly GreenLanternFight GreenLanternButtons BatmanFly BatmanFight FlyingAssets";
		// Sorting both sides checks that exactly the hero's sets are active.
		Assert.Equal(hero.Split(' ').OrderBy(n => n), sets.Split(' ').Where(On).OrderBy(n => n));
		Assert.Equal(gravity, Physics.gravity.y);
		Assert.True(On("mapCanvas"));
	}

	[Theory]
	[InlineData(14, false, true)]
	[InlineData(9, true, false)]
	[InlineData(4, true, true)]
	public void MagicButtonsByLevel(int level, bool magic, bool theOneInNine)
	{
		Level(level);
		// Magic buttons stay on until at least 1.9 s. By 2.1 s the level has decided.
		Do("wait 1.9");
		Assert.True(On("magicButtons"));
		Do("wait 0.2");
		Assert.Equal((magic, theOneInNine), (On("magicButtons"), On("OffMagicButtonOnRespectedLevel")));
	}

	[Fact]
	public void WinByDefeatingEnemies()
	{
		Level(1);
		Do("touch killEnemyByMagic Enemy1");
		Assert.True(On("Enemy1Death"));
		// Touching a dead enemy again does not count it twice, so one enemy remains and the score
		// stays at 0.
		Do("touch killEnemyByMagic Enemy1");
		Assert.Equal(("1", 0), (Text("remainingEnemies"), Score));
		Do("touch killEnemyByMagicFlash Enemy2");
		Assert.Contains("Completed", Said);
		// Clearing level 1 unlocks level 1 and gives 100 coins and 100 gems.
		Assert.Equal(("0", 1, 100, 100), (Text("remainingEnemies"), PlayerPrefs.GetInt("unlockLevels"), Score, PlayerPrefs.GetInt("ScoreGems")));
		Assert.False(Get<timerScript>("timerScript").enabled);
		// The completion scene appears between 3.9 and 4.1 s. The panel follows between 4.8 and
		// 5.0 s later.
		Do("wait 3.9");
		Assert.False(On("Scene1"));
		Do("wait 0.2");
		Assert.True(On("Scene1") && On("completeScene"));
		Do("wait 4.8");
		Assert.False(On("Complete_Panel"));
		Do("wait 0.2");
		Assert.True(On("Complete_Panel") && !On("completeScene"));
	}

	/// <summary>Level 2, replayed or played ahead, unlocks nothing.</summary>
	[Theory]
	[InlineData(5, 5)]
	[InlineData(0, 0)]
	public void OnlyTheNextLevelUnlocks(int unlocked, int after)
	{
		PlayerPrefs.SetInt("unlockLevels", unlocked);
		Level(2);
		Kill(1);
		Assert.Equal((after, 100), (PlayerPrefs.GetInt("unlockLevels"), Score));
	}

	[Fact]
	public void Level16NeedsTheCube()
	{
		Level(16);
		Kill(3);
		Do("wait 1");
		Assert.Equal(0, Score);
		Do("touch Level16Cube Player");
		Assert.Equal(100, Score);
		Assert.False(Get<BoxCollider>("Level16Cube").enabled);
	}

	[Fact]
	public void Level18NeedsTheTowerLasered()
	{
		Level(18);
		Kill(4);
		Do("touch killEnemyByMagic Container Door", "wait 1");
		Assert.True(On("LaserButton"));
		Assert.Equal(0, Score);
		Do("touch killEnemyByMagic Tower");
		Assert.Equal(100, Score);
		Do("wait 3.1");
		Assert.True(On("Tower Effect") && On("Container Door Effect"));
		Do("wait 2");
		Assert.False(On("Tower") || On("Container Door"));
	}

	[Fact]
	public void Level4CompletesAfterTwoDefuses()
	{
		Level(4);
		Kill(5);
		Do("wait 1", "click OnCutSceneOnDiffuse.OnScene");
		Assert.True(On("CutScene") && !On("BombButton"));
		Do("wait 8");
		Assert.True(!On("CutScene") && !On("bomb1") && On("bomb2"));
		Do("click OnCutSceneOnDiffuse.OnScene", "wait 9.9");
		Assert.Equal(0, Score);
		Assert.False(On("bomb2"));
		Do("wait 0.2");
		Assert.Equal(100, Score);
	}

	[Fact]
	public void PauseFailNextHomeReplay()
	{
		Level(1);
		Do("click GameStat.Paused", "wait 2");
		// Frames still run while the time scale is 0.
		Assert.True(Time.timeScale == 0 && On("Pause_Panel") && !On("mapCanvas"));
		Do("click GameStat.Resume");
		Assert.True(Time.timeScale == 1 && !On("Pause_Panel"));
		Do("click GameStat.Failed");
		Assert.False(Get<timerScript>("timerScript").enabled);
		// The failure panel appears between 2.9 and 3.1 s after the failure.
		Do("wait 2.9");
		Assert.False(On("Fail_Panel"));
		Do("wait 0.2");
		Assert.True(On("Fail_Panel"));
		Do("click GameStat.replay");
		Assert.True(Application.loadedLevel == 1 && !On("Fail_Panel") && Get<timerScript>("timerScript").enabled);
		Do("click GameStat.Next");
		Assert.True(On("LevelCanvas") && !On("MenuCanvas"));
		Level(1);
		Do("click GameStat.Home");
		Assert.True(On("MenuCanvas") && !On("LevelCanvas"));
	}

	/// <summary>Tried in turn at the pause, and not again at the failure of the same load.</summary>
	[Theory]
	[InlineData(true, true, true, "Unity Ads: showing an ad")]
	[InlineData(false, true, true, "Heyzap: showing an interstitial")]
	[InlineData(false, false, true, "AdMob: showing an interstitial")]
	public void OneAdALevelLoad(bool unity, bool heyzap, bool admob, string shown)
	{
		(Advertisement.ready, HZInterstitialAd.ready, Admob.ready) = (unity, heyzap, admob);
		Level(1);
		Do("click GameStat.Paused", "click GameStat.Resume", "click GameStat.Failed", "wait 4.1");
		// Exactly one ad line is written across the pause and the failure.
		Assert.Equal(new[] { shown }, Said.Split('\n').Where(l => l.EndsWith("an ad") || l.EndsWith("interstitial")));
	}

	[Fact]
	public void FlashPowers()
	{
		Level(7);
		Do("wait 0.1");
		var motor = Get<vThirdPersonMotor>("FlashFight");
		// Running speed switches between 3 and 30. The lightning effect is on from about 0.6 s to
		// about 2.5 s after the magic.
		Assert.True(motor.freeRunningSpeed == 3 && !On("FlashRunEffect"));
		Do("click Flash.RunFast");
		Assert.True(motor.freeRunningSpeed == 30 && On("FlashRunEffect"));
		Do("click Flash.RunSlow", "click Flash.FlashMagic");
		Assert.True(motor.freeRunningSpeed == 3 && !On("FlashRunEffect") && Get<Animator>("FlashFight").bools["FlashMagic"]);
		Do("wait 0.4");
		Assert.False(On("FlashLightingEffect"));
		Do("wait 0.2");
		Assert.True(On("FlashLightingEffect"));
		Do("wait 0.5");
		Assert.False(Get<Animator>("FlashFight").bools["FlashMagic"]);
		Do("wait 1.3");
		Assert.True(On("FlashLightingEffect"));
		Do("wait 0.2");
		Assert.False(On("FlashLightingEffect"));
	}

	[Fact]
	public void GreenLanternPowers()
	{
		Level(13);
		Do("wait 0.1", "click GreenLantern.MagicOn");
		Assert.True(Get<Animator>("GreenLanternFight").bools["Magic"] && On("GreenLaserEffect"));
		Do("click GreenLantern.MagicOff");
		Assert.False(Get<Animator>("GreenLanternFight").bools["Magic"] || On("GreenLaserEffect"));
		Do("click OnFlyModeGreen.GreenFlyModeOn");
		Assert.True(On("GreenFly") && !On("FightingAssets"));
		Do("click OnFlyModeGreen.GreenFlyModeOff");
		Assert.True(!On("GreenFly") && On("FightingAssets"));
	}

	[Fact]
	public void TakeOff()
	{
		Level(1);
		Do("wait 0.9");
		Assert.Equal(0, Get<Rigidbody>("FlyCompleteCharacter").velocity.y);
		Do("wait 0.2");
		Assert.Equal(10, Get<Rigidbody>("FlyCompleteCharacter").velocity.y);
	}

	[Fact]
	public void LevelTriggers()
	{
		Level(19);
		Do("touch EnemyFalse Enemy1");
		Assert.False(On("EnemyTrue"));
		Do("touch EnemyFalse Player");
		Assert.True(On("EnemyTrue") && !On("EnemyFalse"));
		Do("touch OnLight Player");
		Assert.True(On("OnLightButton") && Get<MapMarker>("OnLight") == null);
		Do("touch BatmanFlyWorks Arab");
		Assert.Contains("Ho Gaya hai Kam Detection Wala", Said);
		Do("touch killEnemyByMagic Container Door", "wait 3.1");
		Assert.True(!On("Laser") && On("Container Door Effect"));
		Do("wait 2");
		Assert.False(On("Container Door"));
	}

	[Fact]
	public void CutSceneAndFade()
	{
		Level(6);
		Do("wait 1");
		Assert.True(On("fadeImage"));
		Assert.Equal(0.4f, Get<Image>("fadeImage").color.a, 2);
		Do("wait 3.9");
		Assert.True(On("camera2") && !On("Scene1") && !On("aimImage") && !On("fadeImage"));
		Do("wait 0.2");
		Assert.True(!On("camera2") && On("Scene1") && On("aimImage"));
	}

	[Fact]
	public void MoveFollowAndMinimap()
	{
		Level(1);
		// Moving 1.5 s sideways, then 1 s forward, ends at x 10 with yaw 90. The follow camera and
		// the minimap keep the heights 5 and 50 set in the build.
		Do("axis Horizontal 1", "wait 1.5", "axis Horizontal 0", "axis Vertical 1", "wait 1");
		foreach (var (name, height) in new[] { ("Player", 0f), ("FollowCharacter", 5f), ("miniCameraScript", 50f) })
		{
			var moved = Host.Find(name).transform;
			Assert.Equal(10f, moved.position.x, 3);
			Assert.Equal(height, moved.position.y, 3);
			Assert.Equal(0f, moved.position.z, 3);
			Assert.Equal(90f, moved.eulerAngles.y, 3);
		}
		Assert.Equal("MiniMapTexture (x:57.6, y:54, width:345.6, height:302.4)", string.Join(" ", Graphics.drawn.Select(d => d.texture.name + " " + d.rect)));
	}
}
