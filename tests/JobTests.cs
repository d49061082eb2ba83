/*
 * Each test drives the game only through Player.Command lines, the same text a player types, then
 * checks the result through GameObject.Find, PlayerPrefs, Application.loadedLevel and the captured
 * console text. Start, Menu and Drive build on each other: Menu adds the title's wait to Start,
 * and Drive adds picking a level from the menu. A wait of s seconds runs round(s × 30) frames, so
 * every timing below is in thirtieths of a second.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs, run as a player types them; the engine's state is static, so each test starts the game anew
public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test searches only the text written during
	/// its own run.
	/// </summary>
	StringWriter output = new StringWriter();

	void Start(bool android = false)
	{
		// Output is redirected before Begin so the lines logged while the first scene starts are
		// captured too.
		Console.SetOut(output);
		Player.Begin(android);
	}

	static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Command(command);
	}

	// The 3D menu is up after the title's two seconds
	void Menu(bool android = false)
	{
		Start(android);
		// 2.1 seconds is 63 frames, just past the title's 60.
		Do("wait 2.1");
	}

	void Drive(int level, bool android = false)
	{
		Menu(android);
		// Set before Play so that the level clicked next is unlocked when the selection screen is
		// built.
		PlayerPrefs.SetInt("levels", level);
		Do("click Play", "click Level" + level, "click Select");
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static string TextOf(string name) => Find(name).GetComponent<Text>().text;
	static Vector3 PlaceOf(string name) => Find(name).transform.position;

	[Fact]
	public void StartShowsTitleThenMenuWithAds()
	{
		Start(true);
		Do("wait 1");
		Assert.NotNull(Find("Title"));
		Assert.Null(Find("Play"));
		Do("wait 1.1");
		Assert.Null(Find("Title"));
		Assert.NotNull(Find("Play"));
		Assert.True(Find("Garage").GetComponent<Image>().color.r < 1);
		Assert.Contains("AdmobAd.LoadBannerAd", output.ToString());
		Assert.Contains("AdsTest.InitializeChartboost", output.ToString());
		Assert.Contains("AdsTest.displayunityads", output.ToString());
		// Back reaches scene 0 only after the 0.5-second wait of 15 frames; the menu returns
		// without the title, and the return shows a Colony ad.
		Do("click Garage", "click Back", "wait 0.5");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Null(Find("Title"));
		Assert.NotNull(Find("Play"));
		Assert.Contains("AdsTest.DisplayColonyAds", output.ToString());
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		Menu();
		Do("click Play");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitDialogHoldsOffMenuAndQuits()
	{
		Menu();
		Do("click exit", "click Play", "click MoreApps");
		Assert.NotNull(Find("ExitDialoge"));
		Assert.Equal(0, Application.loadedLevel);
		// The dialog holds off the clicks behind it, so neither Play's scene change nor MoreApps'
		// store link happens.
		Assert.DoesNotContain("OpenURL", output.ToString());
		Do("click No");
		Assert.Null(Find("ExitDialoge"));
		Assert.False(Engine.quit);
		Do("click Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MoreAppsAndRateUsOpenStoreLinks()
	{
		Menu();
		Do("click MoreApps", "click Rate us");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", output.ToString());
		Assert.Contains("OpenURL market://details?id=com.example.offroad.winter.tourist.bus", output.ToString());
	}

	[Fact]
	public void GarageOpensGarage()
	{
		Menu();
		Do("click Garage");
		Assert.Equal(12, Application.loadedLevel);
	}

	[Fact]
	public void LockedLevelLoadsNothingUnlockedOneLoads()
	{
		Menu();
		Do("click Play");
		// Level 1 starts unlocked and level 2 locked, so Level2 then Select stays on scene 1,
		// while Level1 loads scene 2: level N loads scene N + 1.
		Assert.Null(Find("Lock1"));
		Assert.NotNull(Find("Lock2"));
		Do("click Level2", "click Select");
		Assert.Equal(1, Application.loadedLevel);
		Do("click Level1", "click Select");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LeftAndRightSlideScreensAndBackReturns()
	{
		Menu();
		Do("click Play", "click Left", "wait 1");
		// The two screens sit 800 apart, and one second is enough for the slide to end on exact
		// values.
		Assert.Equal(0, PlaceOf("Screen2").x);
		Assert.Equal(-800, PlaceOf("Screen1").x);
		Assert.Null(Find("Left"));
		Do("click Right", "wait 1");
		Assert.Equal(0, PlaceOf("Screen1").x);
		Assert.Equal(800, PlaceOf("Screen2").x);
		Do("click Back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BrowsingBusesShowsPriceSpecsLockAndMovesCamera()
	{
		Menu();
		Do("click Garage");
		Assert.Equal("0", TextOf("Price"));
		Do("click Right", "wait 1");
		Assert.Equal(": 20000", TextOf("Price"));
		Assert.Null(Find("Specs1"));
		Assert.NotNull(Find("Specs2"));
		Assert.NotNull(Find("Locked"));
		Assert.True(Find("Buy").GetComponent<Button>().interactable);
		// Compared to one decimal place only.
		Assert.Equal(10, PlaceOf("Main Camera").x, 1);
		Do("click Left");
		Assert.Null(Find("Locked"));
		Assert.False(Find("Buy").GetComponent<Button>().interactable);
	}

	[Fact]
	public void BuyNeedsMoreCashThanThePrice()
	{
		Menu();
		PlayerPrefs.SetInt("Score", 8000);
		Do("click Garage", "click Right", "click Buy");
		// Cash of 8000 is short of the second bus's 20000, so nothing is bought; the third bus
		// then leaves 1000, so it costs 7000, and buying it also makes it the chosen bus.
		Assert.NotNull(Find("Locked"));
		Assert.Equal("8000", TextOf("Cash"));
		Do("click Right", "click Buy");
		Assert.Null(Find("Locked"));
		Assert.Equal("1000", TextOf("Cash"));
		Assert.Equal("Bus3", PlayerPrefs.GetString("Carname"));
	}

	[Fact]
	public void SelectReturnsWithUnlockedBusOnlyAndBackWaits()
	{
		Menu();
		Do("click Garage", "click Right", "click Select");
		// A locked bus can't be taken out of the garage, so the scene stays 12.
		Assert.Equal(12, Application.loadedLevel);
		Do("click Left", "click Select");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("Bus1", PlayerPrefs.GetString("Carname"));
		Do("click Garage", "click Back");
		Assert.Equal(12, Application.loadedLevel);
		// Back from the garage waits 0.5 s, 15 frames, before scene 0 loads.
		Do("wait 0.5");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void UpgradePanelSlidesAndUpgradeNeedsCash()
	{
		Menu();
		PlayerPrefs.SetInt("Score", 1500);
		Do("click Garage", "click Upgrades", "wait 1");
		Assert.Equal(10, PlaceOf("UpgradePanel").y);
		Do("click Upgrade", "click Upgrade");
		Assert.Equal("500", TextOf("Cash"));
		Do("click Close", "wait 1");
		Assert.Equal(474, PlaceOf("UpgradePanel").y);
	}

	[Fact]
	public void LevelStartsWithChosenBusFollowedAndTimed()
	{
		Menu(true);
		PlayerPrefs.SetString("Carname", "Bus2");
		Do("click Play", "click Level1", "click Select");
		Assert.Null(Find("Bus1"));
		Assert.NotNull(Find("Bus2"));
		Assert.Contains("AdsTest.ShowLeadboltAudioAD", output.ToString());
		Do("down Race", "wait 2");
		// Two seconds of game time give Timer's floored count of 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Seconds"));
		Assert.True(PlaceOf("Main Camera").z > 10);
	}

	[Fact]
	public void RaceGearSteerAndHandBrakeDriveTheBus()
	{
		Drive(1);
		Do("down Race", "wait 1");
		float z = PlaceOf("Bus1").z;
		Assert.True(z > 15);
		Do("up Race", "click Gear");
		Assert.Equal("Reverse", Find("Gear").GetComponent<Image>().sprite.name);
		Do("down Race", "wait 1");
		Assert.True(PlaceOf("Bus1").z < z - 15);
		z = PlaceOf("Bus1").z;
		Do("down HandBrake", "wait 1");
		// The stub car skips its whole Update under the hand brake, so z is exactly unchanged.
		Assert.Equal(z, PlaceOf("Bus1").z);
		Do("up HandBrake", "down Left", "wait 1");
		Assert.True(Find("Bus1").transform.rotation.eulerAngles.y < 0);
		Do("up Left");
		// Releasing the steer control sets steerInput back to zero.
		Assert.Equal(0, Find("Bus1").GetComponent<CarControllerV2>().steerInput);
		Do("wait 50");    //about 1060 units driven in all
		Assert.Equal("1KM", TextOf("Milage"));
	}

	[Fact]
	public void LightsButtonSwapsBusAndSceneLights()
	{
		Drive(1);
		Do("click Headlights");
		Assert.True(Find("Headlight").GetComponent<Light>().enabled);
		Assert.Null(Find("Lights"));
		Do("click Headlights");
		Assert.False(Find("Headlight").GetComponent<Light>().enabled);
		Assert.NotNull(Find("Lights"));
	}

	[Fact]
	public void PauseStopsTimeTimerAndRotation()
	{
		Drive(1);
		Do("click Pause");
		float angle = Find("Windmill").transform.rotation.eulerAngles.y;
		int seconds = PlayerPrefs.GetInt("Seconds");
		Do("wait 2");
		Assert.NotNull(Find("PauseDialog"));
		Assert.Null(Find("Controls"));
		// Rotation turns a fixed degree every frame without scaling by time, so the unchanged
		// angle shows that its Pause(true) was called, not just that timeScale was set to 0.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(angle, Find("Windmill").transform.rotation.eulerAngles.y);
		Assert.Equal(seconds, PlayerPrefs.GetInt("Seconds"));
		Do("click Resume", "wait 2");
		Assert.Null(Find("PauseDialog"));
		Assert.NotNull(Find("Controls"));
		Assert.True(Find("Windmill").transform.rotation.eulerAngles.y > angle);
		Assert.True(PlayerPrefs.GetInt("Seconds") > seconds);
	}

	[Fact]
	public void ReachingObjectiveShowsCompletedAndNextPanels()
	{
		Drive(1);
		// 2.8 s of driving brings the bus within parking's 5-unit range of the first objective;
		// the completed panel shows at once, and the next one shows after 1.1 s more.
		Do("down Race", "wait 2.8", "up Race");
		Assert.Equal("Objective1", Find("CompletedObjective").GetComponent<Image>().sprite.name);
		Assert.Null(Find("NextObjective"));
		Do("wait 1.1");
		Assert.Equal(110, PlaceOf("CompletedObjective").y);
		Assert.Equal("Objective2", Find("NextObjective").GetComponent<Image>().sprite.name);
		Do("wait 3");
		Assert.Null(Find("CompletedObjective"));
		Assert.Null(Find("NextObjective"));
	}

	[Fact]
	public void LastObjectiveCompletesMission()
	{
		Drive(1);
		Do("down Race", "wait 6");
		Assert.NotNull(Find("GameOverDialog"));
		Assert.Equal("1000", TextOf("Score"));
		Assert.Equal("5 Sec", TextOf("Time"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.NotNull(Find("Next"));
		Assert.Null(Find("CompletedObjective"));
		float z = PlaceOf("Bus1").z;
		// Waiting past the level's 60 seconds checks that a later time-out neither moves the bus
		// nor replaces the success dialog.
		Do("wait 60");
		Assert.Equal(z, PlaceOf("Bus1").z);
		Assert.NotNull(Find("Next"));
	}

	[Fact]
	public void LastLevelHasNoNextAndLaterScoresAddUp()
	{
		Menu();
		PlayerPrefs.SetInt("Score", 1000);
		PlayerPrefs.SetInt("levels", 10);
		Do("click Play", "click Level10", "click Select", "down Race", "wait 6");
		// Level10 loads scene 11 and, as the last level, offers no Next; the 1000 set beforehand
		// remains part of the 11999 shown.
		Assert.Equal(11, Application.loadedLevel);
		Assert.Equal("11999", TextOf("Score"));
		Assert.Null(Find("Next"));
	}

	[Fact]
	public void TimeRunningOutFailsMission()
	{
		Drive(1);
		// 60.1 s is 1803 frames, just past the level's 60-second limit, so Timer reports failure
		// with code 2.
		Do("wait 60.1");
		Assert.NotNull(Find("GameOverDialog"));
		Assert.Equal("Failed", Find("GameOverImage").GetComponent<Image>().sprite.name);
		Assert.Equal("60 Sec", TextOf("Time"));
		Assert.Null(Find("Next"));
		Assert.Null(Find("Main Camera").GetComponent<SmoothFollow>());
	}

	[Fact]
	public void RestartNextAndMainMenuLoadTheirScenesWithAds()
	{
		Drive(1, true);
		Do("click Pause", "click Restart");
		// Restart from the pause dialog reloads scene 2 for level 1 and sets timeScale back to 1.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("AdsTest.ShowLeadboltIntertestial", output.ToString());
		// Cleared so that the interstitial line checked next comes from finishing the level, not
		// from the restart.
		output.GetStringBuilder().Clear();
		Do("down Race", "wait 6");
		Assert.Contains("AdmobAd.LoadInterstitialAd", output.ToString());
		Do("click Next");
		// Next after level 1 loads scene 3, the scene of level 2.
		Assert.Equal(3, Application.loadedLevel);
		Do("click Pause", "click Main menu");
		Assert.Equal(0, Application.loadedLevel);
	}
}
