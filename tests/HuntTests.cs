/*
 * Drives the hunt levels through the Game base class's host. Each test loads a level scene, then
 * steps frames or runs script commands such as wait, send, set, button and click in order. It then
 * asserts on animator parameters, component fields, drawn GUI calls, logged output and saved
 * PlayerPrefs. The Scorpion and Health accessors look their objects up on every use. Follow pins
 * the scorpion to a moving object frame by frame, standing in for a player steering after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests : Game {
	/// <summary>
	/// Resolved by name on every access, so no reference outlives a Load that replaces the scene.
	/// </summary>
	static GameObject Scorpion { get { return Host.Find("Scorpion"); } }

	/// <summary>
	/// Fetched from GUI_Health each time; tests write CurHealth through it to set up a state and
	/// read it back after frames run.
	/// </summary>
	static health Health { get { return Get<health>("GUI_Health"); } }

	// Keeps the scorpion on the object for the given time, as a player steering after it would.
	static void Follow(string name, float seconds) {
		// One Host.Step counts as a sixtieth of a second, so 0.1 seconds gives 6 frames and 1.7
		// seconds gives 102. The int counter is compared against a float bound, so a fractional
		// product counts up to the next whole frame.
		for (int frame = 0; frame < seconds * 60; frame++) {
			// The target's position is re-read every frame because it may move between steps.
			Vector3 p = Host.Find(name).transform.position;
			// Only x and y are copied, so the scorpion stays on the z = 0 plane whatever depth the
			// target has.
			Scorpion.transform.position = new Vector3(p.x, p.y, 0);
			Host.Step();
		}
	}

	static GameObject[] Paths(int level) {
		// Matches active and inactive objects alike. The trailing underscore in the prefix keeps
		// level 1 from also matching WPGroup1_10_ and similar names.
		return Host.Objects.Where(go => go.name.StartsWith("WPGroup1_" + level + "_")).ToArray();
	}

	[Theory]
	[InlineData(3)]
	[InlineData(27)]
	public void OneRandomWormPathWalksAndTheLevelIsKnown(int level) {
		Load("Scorp_Map1_" + level);
		// Assert.Single with a predicate fails on zero or several active paths and returns the one
		// match.
		GameObject path = Assert.Single(Paths(level), go => go.activeSelf);
		// Three paths exist in total, so two of them sit inactive after Load.
		Assert.Equal(3, Paths(level).Length);
		Assert.Equal(level, Get<SceneManager>("SceneManager").GetCurLevel());
		Run("wait 1.2");
		// Transform enumerates its children non-generically, so Cast yields the waypoints in
		// hierarchy order.
		Transform[] wps = path.transform.Cast<Transform>().ToArray();
		Vector3 worm = Host.Find("Worm(Clone)").transform.position;
		// z is zeroed so the distance to the waypoint is measured in the xy plane only.
		worm.z = 0;
		Assert.InRange((worm - wps[1].position).magnitude, 0, 0.5f);
		// Placing the scorpion at (1, -1) lets the controller record that point, and
		// posInSight[0].x must read 1 to two decimals.
		Scorpion.transform.position = new Vector3(1, -1, 0);
		Run("wait 0.1");
		Assert.Equal(1, Get<GameController>("GameController").posInSight[0].x, 2);
	}

	[Fact]
	public void AWormGoneOpensAnUnusedPathAndItsOwnPathGoes() {
		Load("Scorp_Map1_5");
		GameObject used = Paths(5).Single(go => go.activeSelf);
		// EndDeath is sent by name the way an animation event would call it. The used path object
		// is then destroyed, which Unity's overloaded == reports as null, and another path becomes
		// active.
		Run("wait 0.1", "send Worm(Clone) EndDeath", "wait 0.1");
		Assert.True(used == null);
		Assert.Single(Paths(5), go => go.activeSelf);
		Assert.NotNull(Host.Find("Worm(Clone)"));
		// Two more worms gone leave no level 5 path objects at all.
		Run("wait 0.1", "send Worm(Clone) EndDeath", "wait 0.1", "send Worm(Clone) EndDeath", "wait 0.1");
		Assert.Empty(Paths(5));
	}

	[Fact]
	public void AfterAPathOpensTheWormsGoneAreCountedAnew() {
		Load("Scorp_Map1_5");
		GameController controller = Get<GameController>("GameController");
		// With the threshold at 2, two decreaseWorm calls open a second path. A third call opens
		// no further one, so the count restarts after each opening.
		controller.WormLeftWhenNewLease = 2;
		controller.decreaseWorm(1);
		controller.decreaseWorm(1);
		Assert.Equal(2, Paths(5).Count(go => go.activeSelf));
		controller.decreaseWorm(1);
		Assert.Equal(2, Paths(5).Count(go => go.activeSelf));
	}

	[Fact]
	public void AWormStruckInTimeDiesAndItsScoreHeals() {
		Load("Scorp_Map1_1");
		// Speed 0 holds the worm still so Follow keeps the scorpion over it.
		Run("wait 0.5", "set Worm(Clone) WormController.speed 0");
		// 0.1 seconds on the worm falls inside the strike window, so meet is set and a Jump kills
		// it.
		Follow("Worm(Clone)", 0.1f);
		Assert.True(Param("Worm(Clone)", "meet"));
		Run("button Jump", "wait 0.1");
		Assert.True(Param("Scorpion", "attack"));
		Assert.True(Param("Worm(Clone)", "death"));
		Assert.True(Param("Scorpion", "energy_up"));
		// Health is lowered first so the heal from addScore shows, taking 95 up to 100.
		Health.CurHealth = 95;
		Run("send Worm(Clone) EndDeath", "wait 0.1", "send ScorePlus(Clone) addScore");
		Assert.Equal(100, Health.CurHealth);
		// removeOBj destroys the ScorePlus clone and EndEnergyUp clears energy_up, both sent as
		// animation events.
		Run("send ScorePlus(Clone) removeOBj", "send Scorpion EndEnergyUp", "wait 0.1");
		Assert.Null(Host.Find("ScorePlus(Clone)"));
		Assert.False(Param("Scorpion", "energy_up"));
		// Output holds the logged text, so no Exception in it means no handler threw during the
		// sequence.
		Assert.DoesNotContain("Exception", Output);
	}

	[Fact]
	public void AWormStruckTooLateEscapesAndLeavesAMiss() {
		Load("Scorp_Map1_1");
		Run("wait 0.5", "set Worm(Clone) WormController.speed 0");
		// 1.7 seconds on the worm is past the strike window. The Jump makes it escape, its
		// collider becomes a trigger, and EndEscape then leaves a Miss.
		Follow("Worm(Clone)", 1.7f);
		Run("button Jump", "wait 0.1");
		Assert.True(Param("Worm(Clone)", "escape"));
		Assert.False(Param("Worm(Clone)", "death"));
		Assert.True(Get<PolygonCollider2D>("Worm(Clone)").isTrigger);
		Run("send Worm(Clone) EndEscape", "wait 0.1");
		Assert.NotNull(Host.Find("Miss(Clone)"));
	}

	[Fact]
	public void TheAttackCooldownHolds() {
		Load("Scorp_Map1_1");
		Run("wait 0.5", "button Jump");
		Assert.True(Param("Scorpion", "attack"));
		// The trigger is reset by hand so a second attack can be seen. A Jump right after is
		// refused by the cooldown, while one 0.3 seconds later goes through.
		Get<Animator>("Scorpion").ResetTrigger("attack");
		Run("button Jump");
		Assert.False(Param("Scorpion", "attack"));
		Run("wait 0.3", "button Jump");
		Assert.True(Param("Scorpion", "attack"));
	}

	[Fact]
	public void ALadyBugIsPushedAndStruckInTimeDiesOrTooLateFliesAway() {
		Load("Scorp_Map1_1");
		Run("wait 0.5");
		// A nonzero x velocity half a second in shows the ladybug is being pushed sideways.
		Assert.NotEqual(0, Get<Rigidbody2D>("LadyBug(Clone)").velocity.x);
		Follow("LadyBug(Clone)", 0.2f);
		Run("button Jump");
		Follow("LadyBug(Clone)", 0.1f);
		Assert.True(Param("LadyBug(Clone)", "die"));
		// Stepping away and then following for 1.7 seconds is too late, so the ladybug flies away
		// and its circle collider turns into a trigger.
		Scorpion.transform.position = new Vector3(0, 0, 0);
		Run("wait 0.1");
		Follow("LadyBug(Clone)", 1.7f);
		Assert.True(Param("LadyBug(Clone)", "fly_away"));
		Assert.True(Get<CircleCollider2D>("LadyBug(Clone)").isTrigger);
	}

	[Theory]
	[InlineData("Snake_side_t", 0)]
	[InlineData("Snake_side_l", 3)]
	public void TheSnakeBitesAfterAWhileOnItsSide(string side, int direct) {
		Load("Scorp_Map1_1");
		Run("wait 1");
		// 0.9 seconds on a side is not enough, but 1.2 seconds in total brings the bite.
		Follow(side, 0.9f);
		Assert.False(Param("Snake", "attack"));
		Follow(side, 0.3f);
		Assert.True(Param("Snake", "attack"));
		Assert.Equal(direct, Get<Animator>("Snake").GetInteger("direct"));
		// The bite pushes the scorpion down, with a negative y velocity, spawns a Bite and leaves
		// health between 77 and 79.
		Assert.True(Get<Rigidbody2D>("Scorpion").velocity.y < 0);
		Assert.NotNull(Host.Find("Bite(Clone)"));
		Assert.InRange(Health.CurHealth, 77, 79);
	}

	[Fact]
	public void WithNoHealthLeftTheLoseScreenPlays() {
		Load("Scorp_Map1_1");
		Run("wait 1");
		// With only 15 health left, a snake bite from Snake_side_b is expected to empty it and
		// start the lose screen.
		Health.CurHealth = 15;
		Follow("Snake_side_b", 1.2f);
		Assert.True(Param("LoseAnim", "lose_play"));
	}

	[Fact]
	public void TheSpiderAttacksFacingTheScorpionAndLeavesAWeb() {
		Load("Scorp_Map1_1");
		Run("wait 0.1");
		Vector3 spider = Host.Find("Spider(Clone)").transform.position;
		// Standing 0.6 units right of the spider is within its reach. Its rotated up vector then
		// points along +x, toward the scorpion, and each attack costs 15 health: 85, then 70.
		Scorpion.transform.position = spider + new Vector3(0.6f, 0, 0);
		Run("wait 0.05");
		Assert.True(Param("Spider(Clone)", "attack"));
		Assert.Equal(1, (Host.Find("Spider(Clone)").transform.rotation * Vector3.up).x, 1);
		Assert.NotNull(Host.Find("Web(Clone)"));
		Assert.Equal(85, Health.CurHealth);
		Scorpion.transform.position = new Vector3(0, 0, 0);
		Run("wait 0.1");
		// The trigger is reset after stepping away so that returning must set it again.
		Get<Animator>("Spider(Clone)").ResetTrigger("attack");
		Follow("Spider(Clone)", 0.05f);
		Assert.True(Param("Spider(Clone)", "attack"));
		Assert.Equal(70, Health.CurHealth);
	}

	[Fact]
	public void AWebSlowsTheJoystickUntilLeftOrForAWhile() {
		Load("Scorp_Map1_1");
		Run("wait 0.1");
		Follow("Spider(Clone)", 0.05f);
		Follow("Web(Clone)", 0.1f);
		// Standing in the web cuts the joystick speed x to 0.2, and leaving restores 2. Staying on
		// the web for 3.2 seconds also ends at 2, so the slow lasts only a while.
		Assert.Equal(0.2f, Get<EasyJoystick>("Move_Turn_Joystick").speed.x, 3);
		Scorpion.transform.position = new Vector3(0, 0, 0);
		Run("wait 0.1");
		Assert.Equal(2, Get<EasyJoystick>("Move_Turn_Joystick").speed.x);
		Follow("Web(Clone)", 3.2f);
		Assert.Equal(2, Get<EasyJoystick>("Move_Turn_Joystick").speed.x);
	}

	[Fact]
	public void EnemiesUnderASightMaskAreInSightUntilItLeaves() {
		Load("Scorp_Map1_1");
		Run("wait 0.1");
		// NameToLayer turns the layer names into the indices that GameObject.layer holds.
		int inSight = LayerMask.NameToLayer("enemy_insight"), outSight = LayerMask.NameToLayer("enemy_outsight");
		// At (-6, 1.6) the scorpion's sight covers the snake; back at the origin it drops out of
		// sight again.
		Scorpion.transform.position = new Vector3(-6, 1.6f, 0);
		Run("wait 0.1");
		Assert.Equal(inSight, Host.Find("Snake").layer);
		Scorpion.transform.position = new Vector3(0, 0, 0);
		Run("wait 0.1");
		Assert.Equal(outSight, Host.Find("Snake").layer);
		// Moving the InsightMask onto the ladybug puts it in sight after one step, and 0.1 seconds
		// later it is out of sight again.
		Host.Find("InsightMask").transform.position = Host.Find("LadyBug(Clone)").transform.position;
		Host.Step();
		Assert.Equal(inSight, Host.Find("LadyBug(Clone)").layer);
		Run("wait 0.1");
		Assert.Equal(outSight, Host.Find("LadyBug(Clone)").layer);
		// A single firefly particle set on the spider also brings it into sight after three steps.
		Host.Find("Fireflies").GetComponent<ParticleSystem>().SetParticles(new[] { new ParticleSystem.Particle { position = Host.Find("Spider(Clone)").transform.position } }, 1);
		Host.Step(3);
		Assert.Equal(inSight, Host.Find("Spider(Clone)").layer);
	}

	[Fact]
	public void TheFogFollowsTheScorpionAndTheFireflies() {
		Load("Scorp_Map1_1");
		Scorpion.transform.position = new Vector3(2, 1, 0);
		Run("wait 0.1");
		Material fog = Get<Renderer>("FogOfWarPlane").material, black = Get<Renderer>("FogOfWarPlaneBlack").material;
		// The scorpion's x of 2 is pushed into _Player1_Pos, while _Player2_Pos and the black
		// plane's _Player3_Pos hold -1 and 8.5 here.
		Assert.Equal(2, fog.GetVector("_Player1_Pos").x, 3);
		Assert.Equal(-1, fog.GetVector("_Player2_Pos").x, 3);
		Assert.Equal(8.5f, black.GetVector("_Player3_Pos").x, 3);
		GameObject[] masks = Host.Objects.Where(go => go.name == "FireflyMask(Clone)").ToArray();
		// Two FireflyMask clones exist with radii 1.5 and 1 in scene order, and the first sits at
		// y -4.5.
		Assert.Equal(new[] { 1.5f, 1f }, masks.Select(m => m.GetComponent<CircleCollider2D>().radius));
		Assert.Equal(-4.5f, masks[0].transform.position.y);
		// Three default particles, more than there are mask clones, must run without throwing.
		Get<ParticleSystem>("Fireflies").SetParticles(new ParticleSystem.Particle[3], 3);
		Run("wait 0.1");
		Assert.DoesNotContain("Exception", Output);
	}

	[Fact]
	public void TheHealthBarIsDrawnToScaleAndDrainsOncePerSecondWithinItsRange() {
		// A 1600 wide screen gives a 400 wide bar, so 49 of 100 health fills 400 * 49 / 100 = 196.
		Load("Scorp_Map1_1", width: 1600);
		Health.CurHealth = 50;
		// After 1.1 seconds, one drain tick has taken 50 to 49.
		Run("wait 1.1");
		Assert.Equal(new[] { "Box (x:20, y:10, width:400, height:20) \"\"", "DrawTexture (x:20, y:10, width:196, height:20) ", "Box (x:20, y:13, width:400, height:20) \"49/100\"" }, Host.Drawn);
		// Out-of-range values are clamped on the next step: 150 goes to 100 and -5 to 0.
		Health.CurHealth = 150;
		Host.Step();
		Assert.Equal(100, Health.CurHealth);
		Health.CurHealth = -5;
		Host.Step();
		Assert.Equal(0, Health.CurHealth);
	}

	[Fact]
	public void TheHuntTimerCountsDownAndLosesAtZero() {
		Load("Scorp_Map1_1");
		Run("wait 1.1");
		// The lose screen is absent at 101.1 seconds and shown by 123.1, bracketing the
		// countdown's end.
		Assert.Equal("01:59", Text("TimeCnt"));
		Run("wait 100");
		Assert.False(Param("LoseAnim", "lose_play"));
		Run("wait 22");
		Assert.True(Param("LoseAnim", "lose_play"));
	}

	[Theory]
	[InlineData(4, 4, "WinAnim", "win_play", 5)]
	[InlineData(3, 4, "WinAnim", "win_no_unlock", 4)]
	[InlineData(40, 40, "CongratAnim", "show", 40)]
	public void ReachingTheExitWithFullHealthWins(int level, int unlocked, string screen, string trigger, int unlockedAfter) {
		PlayerPrefs.SetInt("LevelUnlock", unlocked);
		Load("Scorp_Map1_" + level);
		// (9, 5) is the exit spot; EndAnim sent to WinAnim then picks the screen.
		Scorpion.transform.position = new Vector3(9, 5, 0);
		Run("wait 0.05", "send WinAnim EndAnim");
		Assert.True(Param(screen, trigger));
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelUnlock"));
	}

	[Fact]
	public void WithoutFullHealthTheExitDoesNothing() {
		Load("Scorp_Map1_1");
		// 90 is short of full health, so reaching the exit is ignored.
		Health.CurHealth = 90;
		Scorpion.transform.position = new Vector3(9, 5, 0);
		Run("wait 0.05");
		Assert.False(Param("WinAnim", "win_play"));
	}

	[Fact]
	public void TheLoseScreenPlaysOnce() {
		Load("Scorp_Map1_1");
		Run("send LoseAnim failCall");
		Assert.True(Param("LoseAnim", "lose_play"));
		// With the trigger reset, a second failCall sets nothing.
		Get<Animator>("LoseAnim").ResetTrigger("lose_play");
		Run("send LoseAnim failCall");
		Assert.False(Param("LoseAnim", "lose_play"));
	}

	[Fact]
	public void ThePauseMenuStopsTimeAndResumes() {
		Load("Scorp_Map1_1");
		Run("wait 1.1", "key Escape");
		Assert.True(Param("PauseAnim", "pause"));
		// While paused, two seconds pass without the timer or the health drain moving (01:59 and
		// 99), and the joystick stays disabled. Resume restores it, and the next second ticks to
		// 01:58.
		Run("send PauseAnim EndPauseAnim", "send PauseAnim DisableJoyStick", "wait 2");
		Assert.Equal("01:59", Text("TimeCnt"));
		Assert.Equal(99, Health.CurHealth);
		Assert.False(Get<EasyJoystick>("Move_Turn_Joystick").enable);
		Run("click Resume", "wait 1");
		Assert.True(Param("PauseAnim", "unpause"));
		Assert.True(Get<EasyJoystick>("Move_Turn_Joystick").enable);
		Assert.Equal("01:58", Text("TimeCnt"));
		// Home then Quit_no shows and dismisses the quit prompt; Quit_yes loads Scorp_Cave.
		Run("click Home", "click Quit_no");
		Assert.True(Param("PauseAnim", "quit"));
		Assert.True(Param("PauseAnim", "unquit"));
		Run("click Quit_yes");
		Assert.Equal("Scorp_Cave", Application.loadedLevelName);
	}

	[Fact]
	public void TheMinimapPausesAndKeysAAndSWorkAsWritten() {
		Load("Scorp_Map1_1");
		// S re-enables the joystick that DisableJoyStick turned off, A sets pause on WinAnim
		// rather than PauseAnim, and clicking the minimap frame pauses.
		Run("send PauseAnim DisableJoyStick", "key S");
		Assert.True(Get<EasyJoystick>("Move_Turn_Joystick").enable);
		Run("key A");
		Assert.True(Param("WinAnim", "pause"));
		Run("click Minimap_frame");
		Assert.True(Param("PauseAnim", "pause"));
	}

	[Fact]
	public void BackShowsTheInterstitialOnAndroidAndGoesToTheCave() {
		Load("Scorp_Map1_1", RuntimePlatform.Android);
		Run("click Back");
		// On Android, Back logs the interstitial being shown before the cave loads.
		Assert.Contains("AdMob interstitial: shown", Output);
		Assert.Equal("Scorp_Cave", Application.loadedLevelName);
	}

	[Fact]
	public void ShareDoesNothingOfflineAndOnlinePostsTheLevelUnlocked() {
		PlayerPrefs.SetInt("LevelUnlock", 6);
		Load("Scorp_Map1_2");
		Run("click shareBtn");
		Assert.DoesNotContain("FB:", Output);
		// Offline nothing is posted. After two online clicks FB reports logged in, and the caption
		// carries the stored LevelUnlock of 6 even though level 2 is loaded.
		Online();
		Run("click shareBtn", "click shareBtn");
		Assert.True(FB.IsLoggedIn);
		Assert.Contains("caption I unlocked 6 in", Output);
	}

	[Fact]
	public void TheCameraEasesAfterTheScorpionAndStopsAtABorder() {
		Load("Scorp_Map1_1");
		// The camera is tilted first to show that following straightens it to z 0. After 5 seconds
		// the left border holds it between -11 and -10.4, with y at the scorpion's 3 and z kept at
		// -10.
		Host.Find("Main Camera").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 30));
		Scorpion.transform.position = new Vector3(-30, 3, 0);
		Run("wait 0.1");
		Transform camera = Host.Find("Main Camera").transform;
		Assert.InRange(camera.position.x, -30, -1);
		Assert.Equal(0, camera.rotation.eulerAngles.z);
		Run("wait 5");
		Assert.True(Get<BorderCollided>("Main Camera").triggerL);
		Assert.InRange(camera.position.x, -11, -10.4f);
		Assert.Equal(3, camera.position.y, 1);
		Assert.Equal(-10, camera.position.z);
	}

	[Fact]
	public void TheJoystickAndButtonAKeepToTheScreensSides() {
		Load("Scorp_Map1_1", width: 1000);
		Run("wait 0.05");
		// At width 1000 the joystick sits at x -4 and ButtonA at x 4, mirrored on the screen's
		// sides.
		Assert.Equal(-4, Host.Find("Move_Turn_Joystick").transform.position.x, 3);
		Assert.Equal(4, Host.Find("ButtonA").transform.position.x, 3);
	}

	[Fact]
	public void TheExitButtonLeadsToTheStartMenu() {
		Load("Scorp_Map1_1");
		Run("click ExitBtn");
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheCameraClearsOnlyTheFirstFrameUnlessToldNot() {
		Load("Scorp_Map1_1");
		// A normal start leaves clearFlags at Depth after the first frame. Reloading and setting
		// NoClearAfterStart before a frame passes keeps SolidColor.
		Assert.Equal(CameraClearFlags.Depth, Get<Camera>("Main Camera").clearFlags);
		Host.Load("Scorp_Map1_1");
		Run("set Main Camera AutoClearRT.NoClearAfterStart true", "wait 0.05");
		Assert.Equal(CameraClearFlags.SolidColor, Get<Camera>("Main Camera").clearFlags);
	}

	[Fact]
	public void TheScorpionsSoundsPlayTheirClips() {
		Load("Scorp_Map1_1");
		Run("send Scorpion PlayAttackSnd", "send Scorpion PlayMoveSnd", "send Scorpion PlayDieSnd");
		// The attack and die clips log a play position, the attack one at the origin; move is
		// checked by clip name only.
		Assert.Contains("AudioSource plays attack at (0.00, 0.00, 0.00)", Output);
		Assert.Contains("AudioSource plays move", Output);
		Assert.Contains("AudioSource plays die at", Output);
	}

	[Fact]
	public void AFasterWormAFlyingWormAndAWalkingScorpion() {
		Load("Scorp_Map1_1");
		Run("wait 0.1", "send Worm(Clone) IncSpeed");
		// IncSpeed takes the worm's speed to 120. With speed 0 and flyAwaySpeed 1, a single step
		// still moves it 0.08 units.
		Assert.Equal(120, Get<WormController>("Worm(Clone)").speed);
		Run("set Worm(Clone) WormController.speed 0", "set Worm(Clone) WormController.flyAwaySpeed 1");
		Transform worm = Host.Find("Worm(Clone)").transform;
		Vector3 start = worm.position;
		Host.Step();
		Assert.Equal(0.08f, (worm.position - start).magnitude, 3);
		// Setting isMoved directly sets the move parameter within 0.05 seconds.
		Run("set Scorpion ScorpMove.isMoved true", "wait 0.05");
		Assert.True(Param("Scorpion", "move"));
	}

	[Fact]
	public void OnAndroidButtonAStrikesByTouchWhereItShowsAfterTheCameraMoved() {
		Load("Scorp_Map1_1", RuntimePlatform.Android);
		// After the scorpion moves to (-4, 4) and the camera has two seconds to follow, a touch at
		// screen point (700, 60), where ButtonA then shows, still attacks.
		Run("move Scorpion -4 4", "wait 2", "click 700 60");
		Assert.True(Param("Scorpion", "attack"));
		Assert.DoesNotContain("Exception", Output);
	}
}
