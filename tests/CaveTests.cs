/*
 * Plays the Scorp_Cave scene through the Game base class and checks its day and night count,
 * skips, level choice, screens, ads and sharing. Each test seeds PlayerPrefs first, because Load
 * starts the scene and runs one step at once, so values must be in place before it. Run then feeds
 * Player lines such as clicks, key presses and waits. The asserts read TextMesh texts, Animator
 * parameters, active objects, saved prefs, the loaded level name and the captured console output.
 * The Game constructor clears PlayerPrefs before every test, so no state carries over between
 * them.
 */
using System;
using UnityEngine;
using Xunit;

public class CaveTests : Game {
	// By day: a count saved at the last quit, and no time away since.
	static void Day(float timeCnt) {
		PlayerPrefs.SetFloat("TimeCnt", timeCnt);
		PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
	}

	// At night: a count that had run out at the last quit.
	static void Night() {
		Day(0);
	}

	static bool Active(string name) {
		return Host.Find(name).activeSelf;
	}

	[Fact]
	public void WithNoSavedCountItIsDayWithTheFullCountAndNoSkipIsGiven() {
		PlayerPrefs.SetInt("SkipCount", 2);
		Load("Scorp_Cave");
		Assert.True(Active("WaitBtn"));
		Assert.False(Active("HuntBtn"));
		// The full count is 240. The lower bound allows for the step that Load runs having already
		// taken a fraction of a second off.
		Assert.InRange(Get<dayCnt>("DayCnt").timeCnt, 239.9f, 240);
		// With no TimeCnt saved, the seeded SkipCount of 2 is expected to show unchanged.
		Assert.Equal("2", Text("SkipCnt"));
	}

	[Fact]
	public void ByDayTheCountIsShownAndSavedThenTurnsToNight() {
		Day(100);
		Load("Scorp_Cave");
		Assert.True(Active("WaitBtn"));
		Assert.False(Active("HuntBtn"));
		// Clearing the prefs here means the asserts below see only what the next step writes, not
		// what Day seeded.
		PlayerPrefs.DeleteAll();
		Get<dayCnt>("DayCnt").timeCnt = 65;
		Host.Step();
		// A count just under 65 after one step is expected to read 01:04, that is 64 whole seconds
		// shown as one minute and four seconds.
		Assert.Equal("01:04", Text("DayCnt"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsDay"));
		Assert.True(PlayerPrefs.HasKey("sysString"));
		Assert.InRange(PlayerPrefs.GetFloat("TimeCnt"), 64, 65);
		Get<dayCnt>("DayCnt").timeCnt = 0;
		Host.Step();
		Assert.True(Active("HuntBtn"));
		Assert.False(Active("WaitBtn"));
		Assert.True(Param("BG", "transNight"));
	}

	[Fact]
	public void AtNightEachRunOutOfTheCountAddsASkip() {
		PlayerPrefs.SetInt("SkipCount", 2);
		Night();
		Load("Scorp_Cave");
		// Loading with a run-out count adds one skip, taking 2 to 3. Running out again in play
		// adds another, giving 4.
		Assert.Equal("3", Text("SkipCnt"));
		Get<dayCnt>("DayCnt").timeCnt = 0;
		Host.Step();
		Assert.Equal("4", Text("SkipCnt"));
	}

	[Fact]
	public void TimeAwayComesOffTheCountAndEachDayLengthAddsASkip() {
		PlayerPrefs.SetInt("SkipCount", 1);
		PlayerPrefs.SetFloat("TimeCnt", 200);
		// The game was quit 600 seconds ago with 200 left. 200 - 600 = -400, and adding two day
		// lengths of 240 gives 80. Those two day lengths add two skips, taking 1 to 3, and it is
		// still day.
		PlayerPrefs.SetString("sysString", DateTime.Now.AddSeconds(-600).ToBinary().ToString());
		Load("Scorp_Cave");
		Assert.Equal("3", Text("SkipCnt"));
		Assert.InRange(Get<dayCnt>("DayCnt").timeCnt, 79.9f, 80);
		Assert.True(Active("WaitBtn"));
	}

	[Fact]
	public void QuittingFromTheQuitScreenSavesTheCount() {
		Day(100);
		Load("Scorp_Cave");
		Run("click QuitBtnPos", "click HitZoneQuitYes");
		Assert.True(Host.Quitted);
		Assert.InRange(PlayerPrefs.GetFloat("TimeCnt"), 99, 100);
	}

	[Fact]
	public void ASkipByDaySpendsOneAndTurnsToNightButNotAtNight() {
		Day(100);
		Load("Scorp_Cave");
		Run("click SkipBtnPos");
		// With no SkipCount saved, a skip by day is expected to show 4 and save 4. The second
		// click, now at night, leaves it at 4.
		Assert.Equal("4", Text("SkipCnt"));
		Assert.Equal(4, PlayerPrefs.GetInt("SkipCount"));
		Assert.True(Active("HuntBtn"));
		Run("click SkipBtnPos");
		Assert.Equal("4", Text("SkipCnt"));
	}

	[Fact]
	public void WithNoSkipLeftThePromptShowsAndOfflineNothingChanges() {
		PlayerPrefs.SetInt("SkipCount", 0);
		Day(100);
		Load("Scorp_Cave");
		// With no skips left, the prompt trigger is expected to be set as soon as the scene loads.
		Assert.True(Param("GetFreeTxt", "get_free_trigger"));
		Run("click SkipBtnPos");
		Assert.Equal("0", Text("SkipCnt"));
		Assert.True(Active("WaitBtn"));
		Assert.DoesNotContain("AdColony", Output);
	}

	[Fact]
	public void OnlineTheRewardedVideoAddsOneSkipAndHidesThePrompt() {
		Online();
		PlayerPrefs.SetInt("SkipCount", 0);
		Day(100);
		Load("Scorp_Cave");
		Run("click SkipBtnPos");
		// Here the reward for the video raises the count from 0 to 1.
		Assert.Contains("AdColony: showed a V4VC video", Output);
		Assert.Equal("1", Text("SkipCnt"));
		Assert.False(Param("GetFreeTxt", "get_free_trigger"));
		Assert.True(Active("WaitBtn"));
	}

	[Fact]
	public void SkipMessagesAddOneUpToTheMaximumAndSpendOne() {
		Day(100);
		Load("Scorp_Cave");
		Run("send Scorpion onSkipInc");
		Assert.Equal("5", Text("SkipCnt"));
		Run("send Scorpion onSkipDec");
		Assert.Equal("4", Text("SkipCnt"));
	}

	[Fact]
	public void TheLevelShownStepsBetweenOneAndTheHighestUnlocked() {
		PlayerPrefs.SetInt("LevelUnlock", 3);
		Load("Scorp_Cave");
		// With LevelUnlock 3, the shown level starts at the highest unlocked out of 40, and the
		// next level to unlock reads 4/40.
		Assert.Equal("3/40", Text("ScoreShow"));
		Assert.False(Active("NextBtn"));
		Assert.Equal("4/40", Text("UnlockScore"));
		Run("click PreviousBtn", "click PreviousBtn");
		Assert.Equal("1/40", Text("ScoreShow"));
		Assert.False(Active("PreviousBtn"));
		Assert.True(Active("NextBtn"));
		Run("click NextBtn", "click NextBtn");
		Assert.Equal("3/40", Text("ScoreShow"));
		Assert.False(Active("NextBtn"));
	}

	[Fact]
	public void HuntingAtNightHidesTheBannerLoadsTheLevelShownAndSavesTheDay() {
		PlayerPrefs.SetInt("LevelUnlock", 3);
		Night();
		Load("Scorp_Cave");
		Assert.Contains("AdMob banner: shown", Output);
		// One Previous click from level 3 shows level 2, so the level expected to load is
		// Scorp_Map1_2. Level 2 is the shown level, not the highest unlocked.
		Run("click PreviousBtn", "click HuntBtn");
		Assert.Contains("AdMob banner: hidden", Output);
		Assert.Equal("Scorp_Map1_2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("IsDay"));
		Assert.Equal(240, PlayerPrefs.GetFloat("TimeCnt"));
		Assert.True(PlayerPrefs.HasKey("LastTime") && PlayerPrefs.HasKey("DateTime"));
	}

	[Fact]
	public void ReachingTheWayOutGoesHunting() {
		Load("Scorp_Cave");
		// With no LevelUnlock saved, the shown level is 1, so reaching the way out is expected to
		// load Scorp_Map1_1.
		Run("move Scorpion 3 -2", "wait 0.1");
		Assert.Equal("Scorp_Map1_1", Application.loadedLevelName);
		Assert.DoesNotContain("collide exit", Output);
	}

	[Fact]
	public void ByDayTheHuntButtonCannotBeClicked() {
		Day(100);
		Load("Scorp_Cave");
		Run("click HuntBtn");
		Assert.Equal("Scorp_Cave", Application.loadedLevelName);
	}

	[Fact]
	public void HelpAboutAndQuitScreensOpenAndClose() {
		Load("Scorp_Cave");
		Run("click HelpBtnPos");
		Assert.True(Param("HelpScreenPos", "show"));
		Assert.False(Param("AboutScreenPos", "show"));
		Run("click HitZoneHelpScreen", "click AboutBtnPos");
		Assert.True(Param("HelpScreenPos", "hide"));
		Assert.True(Param("AboutScreenPos", "show"));
		Run("click HitZoneAboutScreen", "key Escape");
		Assert.True(Param("AboutScreenPos", "hide"));
		Assert.True(Param("QuitScreenPos", "show"));
		Run("click HitZoneQuitNo");
		Assert.True(Param("QuitScreenPos", "hide"));
		Assert.False(Host.Quitted);
	}

	[Fact]
	public void ShareDoesNothingOfflineAndOnlineLogsInThenPosts() {
		Load("Scorp_Cave");
		Run("click FBLoginBtnPos");
		Assert.DoesNotContain("FB:", Output);
		Online();
		Run("click FBLoginBtnPos", "click FBLoginBtnPos");
		Assert.True(FB.IsLoggedIn);
		Assert.Contains("FB: feed posted: link http://play.google.com/store/apps/details?id=com.home.BlindKnight", Output);
	}

	[Fact]
	public void TheHuntButtonAnimatesOnPressAndEveryRelease() {
		Night();
		Load("Scorp_Cave");
		Animator button = Get<Animator>("HuntBtn");
		// A click away from the button is expected to set only release. A click on the button sets
		// press as well, and release stays set.
		Run("click 0 0");
		Assert.False(button.GetBool("press"));
		Assert.True(button.GetBool("release"));
		Run("click HuntBtn");
		Assert.True(button.GetBool("press"));
		Assert.True(button.GetBool("release"));
	}

	[Fact]
	public void OnAndroidTheCaveWorksByTouchOnceFacebookIsReady() {
		Night();
		// The platform is passed through Load to Host.Setup before the scene starts. On Android,
		// OutOfCave is expected to be enabled and the Help and Hunt clicks still to work.
		Load("Scorp_Cave", RuntimePlatform.Android);
		Assert.True(Get<OutOfCave>("Scorpion").enabled);
		Run("click HelpBtnPos");
		Assert.True(Param("HelpScreenPos", "show"));
		Run("click HuntBtn");
		Assert.Equal("Scorp_Map1_1", Application.loadedLevelName);
	}
}
