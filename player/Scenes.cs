/*
 * Builds each scene in code, one method per scene, and registers builders for the cave, the start
 * menu and forty levels, so a name such as "Scorp_Map1_7" loads level 7. Obj makes a named object
 * with a tag, optional parent and local position. Add attaches a component and runs an optional
 * setter on it, Circle adds a CircleCollider2D, and Path hangs "wp" children on an object.
 * Host.Load runs a builder with Awake and OnEnable held back, so every object exists and every
 * cross reference is set before any script runs. Objects made by Host.Prefab stay out of the scene
 * as templates that scripts are handed in fields.
 */
using System;
using UnityEngine;

// The project's settings and its three scenes, built in code with what the scripts look up or are
// handed in a field (shared/SCENES.md), registered with Host so that Application.LoadLevel reaches
// them.
public static class Scenes {
	public static void Register() {
		// The three names are appended from index 8 on, becoming layers 8, 9 and 10, so fog.layer
		// = 8 below means "FogOfWar". "Jump" is the one virtual button.
		Host.Settings(new[] { "FogOfWar", "enemy_insight", "enemy_outsight" }, "Jump");
		Host.Scenes["Scorp_Cave"] = Cave;
		Host.Scenes["StartMenu"] = StartMenu;
		for (int n = 1; n <= 40; n++) {
			// A C# for loop shares one variable across iterations. Without this copy every builder
			// would see n after the loop, which is 41.
			int level = n;
			Host.Scenes["Scorp_Map1_" + n] = () => Level(level);
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null) {
		// The position is local, so for a child x and y are offsets from the parent; z is always
		// 0.
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new() {
		// The setter runs right after AddComponent and, during a build, before any Awake, so the
		// values it sets are in place when the script first runs.
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static CircleCollider2D Circle(GameObject go, float radius = 0.5f, bool trigger = false) {
		return Add<CircleCollider2D>(go, c => { c.radius = radius; c.isTrigger = trigger; });
	}

	static GameObject MainCamera() {
		// Camera.main looks for this tag. z -10 puts the camera in front of the z 0 plane, so
		// WorldToScreenPoint gives objects a depth of 10.
		GameObject camera = Obj("Main Camera", 0, 0, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		Add<Camera>(camera);
		return camera;
	}

	// Waypoints: children named "wp" at these offsets.
	static void Path(GameObject go, params float[] xy) {
		// Numbers are read in x, y pairs; three pairs make three waypoints.
		for (int i = 0; i < xy.Length; i += 2) {
			Obj("wp", xy[i], xy[i + 1], parent: go);
		}
	}

	static void Cave() {
		MainCamera();
		GameObject sceneManager = Obj("SceneManager", 0, 0, "SceneManager");
		GameObject scorpion = Obj("Scorpion", -3, -2), borderWin = Obj("border_win", 3, -2);
		GameObject scoreShow = Obj("ScoreShow", -2, 2.3f), previous = Obj("PreviousBtn", -3, 1.8f), next = Obj("NextBtn", -1, 1.8f);
		GameObject unlockScore = Obj("UnlockScore"), skipCnt = Obj("SkipCnt"), getFree = Obj("GetFreeTxt"), dayCnt = Obj("DayCnt"), bg = Obj("BG");
		GameObject hunt = Obj("HuntBtn", 1, 1.8f);
		Obj("WaitBtn");
		string[] zones = { "SkipBtnPos", "FBLoginBtnPos", "HelpBtnPos", "AboutBtnPos", "QuitBtnPos", "HitZoneHelpScreen", "HitZoneAboutScreen", "HitZoneQuitNo", "HitZoneQuitYes" };
		// Indexes 3 to 11 lay the nine zones on a grid four wide, with x = -3 + 2*(i%4) and y =
		// 1.8 - 1.2*(i/4). Starting at 3 puts SkipBtnPos at (3, 1.8), after PreviousBtn, NextBtn
		// and HuntBtn at x -3, -1 and 1. Index 4 gives FBLoginBtnPos at (-3, 0.6), and index 11
		// gives HitZoneQuitYes at (3, -0.6).
		for (int i = 3; i < 12; i++) {
			Circle(Obj(zones[i - 3], -3 + 2 * (i % 4), 1.8f - 1.2f * (i / 4)));
		}
		foreach (string screen in new[] { "HelpScreenPos", "AboutScreenPos", "QuitScreenPos" }) {
			Add<Animator>(Obj(screen));
		}
		Add<AdColonyScript>(Obj("AdColony"));
		Add<AdmobVNTIS>(Obj("AdmobVNTISObject"));

		// Components are attached only after every object exists, so setters can refer to any of
		// them.
		Add<SceneManager>(sceneManager);
		Add<OutOfCave>(scorpion, o => { o.sceneManager = sceneManager; o.NumbersOfMap = 10; });
		Circle(scorpion);
		Add<Rigidbody2D>(scorpion);
		Circle(borderWin, trigger: true);
		Add<ScoreShow>(scoreShow, s => { s.PrevBtn = previous; s.NextBtn = next; });
		Add<TextMesh>(scoreShow);
		Circle(previous);
		Circle(next);
		Add<UnlockScore>(unlockScore);
		Add<TextMesh>(unlockScore);
		Add<SkipCnt>(skipCnt, s => s.MaxSkipTimes = 5);
		Add<TextMesh>(skipCnt);
		Add<Animator>(getFree);
		Add<dayCnt>(dayCnt, d => { d.BG = bg; d.totalDayTime = 240; d.totalNightTime = 240; });
		Add<TextMesh>(dayCnt);
		Add<Animator>(bg);
		Circle(hunt);
		Add<Animator>(hunt);
		Add<BtnScript>(hunt);
	}

	static void Level(int n) {
		GameObject camera = MainCamera();
		Add<BorderCollided>(camera);
		Add<AutoClearRT>(camera);
		Circle(camera, trigger: true);
		// Large circles whose near edges are the level's edges, x -11 to 11, y -7 to 7.
		Circle(Obj("border_left_trig", -61, 0), 50, true);
		Circle(Obj("border_right_trig", 61, 0), 50, true);
		Circle(Obj("border_top_trig", 0, 57), 50, true);
		Circle(Obj("border_bot_l_trig", 0, -57), 50, true);
		GameObject sceneManager = Obj("SceneManager", 0, 0, "SceneManager"), gameController = Obj("GameController", 0, 0, "GameController");
		// The group names carry the level number, so level 7 makes "WPGroup1_7_1" to
		// "WPGroup1_7_3". There are three groups, and GameController.WayPointNum is set to 3
		// below.
		var groups = new[] { Obj("WPGroup1_" + n + "_1", -7, 3.5f), Obj("WPGroup1_" + n + "_2", 0, 4.5f), Obj("WPGroup1_" + n + "_3", 7, 3.5f) };
		// These templates are outside the scene list, so Host.Find and "list" never see them and
		// they get no Awake or Update.
		GameObject worm = Host.Prefab("Worm"), scorePlus = Host.Prefab("ScorePlus"), miss = Host.Prefab("Miss"), bite = Host.Prefab("Bite"), web = Host.Prefab("Web");
		GameObject scorpion = Obj("Scorpion", 0, 0, "scorpion"), insightMask = Obj("InsightMask", 0, 0, "insight_mask"), guiHealth = Obj("GUI_Health", 0, 0, "GUI_Health");
		GameObject fog = Obj("FogOfWarPlane"), fogBlack = Obj("FogOfWarPlaneBlack"), fireflies = Obj("Fireflies"), fireflyMask = Host.Prefab("FireflyMask");
		GameObject ladyBugPath = Obj("LadyBugPath", -6, -3.5f), ladyBug = Host.Prefab("LadyBug"), spiderPath = Obj("SpiderPath", 5, -3.5f), spider = Host.Prefab("Spider");
		GameObject snake = Obj("Snake", -6, 0);
		string[] sides = { "Snake_side_t", "Snake_side_b", "Snake_side_l", "Snake_side_r" };
		float[] sideX = { 0, 0, -0.7f, 0.7f }, sideY = { 0.7f, -0.7f, 0, 0 };
		// Four "Snake"-tagged trigger children sit 0.7 above, below, left and right of the snake's
		// centre.
		for (int i = 0; i < 4; i++) {
			Circle(Obj(sides[i], sideX[i], sideY[i], "Snake", snake), 0.3f, true);
		}
		GameObject timeCnt = Obj("TimeCnt");
		foreach (string result in new[] { "WinAnim", "LoseAnim", "PauseAnim" }) {
			GameObject screen = Obj(result);
			Add<ResultScreen>(screen);
			Add<Animator>(screen);
		}
		Add<Animator>(Obj("CongratAnim"));
		string[] buttons = { "Resume", "Home", "Quit_yes", "Quit_no", "Minimap_frame", "shareBtn", "Back" };
		for (int i = 0; i < buttons.Length; i++) {
			// Seven buttons are children of the camera at local x -3 to 3 and y 2, so they move
			// with it.
			Circle(Obj(buttons[i], i - 3, 2, parent: camera), 0.4f);
		}
		GameObject joystick = Obj("Move_Turn_Joystick", -3, -1.8f, parent: camera), buttonA = Obj("ButtonA", 3, -1.8f, parent: camera), exit = Obj("ExitBtn", -2, -1.8f, parent: camera);
		Circle(Obj("border_win", 9, 5), trigger: true);
		Add<AdmobVNTIS_Interstitial>(Obj("AdmobVNTISInterstitialObject"));
		Add<AdmobMIRETRA_Interstitial>(Obj("AdmobMIRETRAInterstitialObject"));

		Add<SceneManager>(sceneManager);
		Add<GameController>(gameController, g => { g.WayPointNum = 3; g.WormLeftWhenNewLease = 1; });
		foreach (GameObject group in groups) {
			// Each group gets the same offsets from its own position. WPGroup1_n_1 at (-7, 3.5)
			// gets waypoints at (-8, 4), (-6, 4) and (-6, 2.5).
			Path(group, -1, 0.5f, 1, 0.5f, 1, -1);
			Add<AI_WayPointScript>(group, a => { a.NPC = worm; a.wpGroup = group; });
			Add<Grid>(group);
			Add<LineRenderer>(group);
		}
		worm.tag = "Worm";
		Add<WormController>(worm, w => { w.ScoreObj = scorePlus; w.MissObj = miss; w.speed = 30; });
		Add<Animator>(worm);
		Add<PolygonCollider2D>(worm);
		Add<PlusScore>(scorePlus, p => p.Score = 10);
		Add<RemoveObj>(scorePlus);
		Add<Animator>(scorePlus);
		Add<RemoveObj>(miss);
		Add<RemoveObj>(bite);
		web.tag = "Web";
		Circle(web, trigger: true);
		Add<RemoveObj>(web);
		Add<ScorpMove>(scorpion, s => {
			s.FogOfWarPlane = fog.transform;
			s.GUI_Health = guiHealth;
			s.BiteAnim = bite;
			s.ScorePlus1 = scorePlus;
			s.TIME_ATK_COOLDOWN = 0.3f;
			s.TIME_ATK_WORM = 1.5f;
			s.TIME_ATK_LB = 1.5f;
			s.TIME_RUN_SNAKE = 1;
			s.TIME_RELOAD = 2;
			s.TIME_ONWEB = 3;
			s.TIME_SNAKE_RECOVER = 1;
			s.EatWorm_pt = 10;
			s.EatLB_pt = 10;
			s.SnakeBite_pt = -20;
			s.SpiderBite_pt = -15;
		});
		Add<Animator>(scorpion);
		Add<Rigidbody2D>(scorpion, r => r.drag = 5);
		// A trigger, so that its contacts with worms, lady bugs and the exit reach ScorpMove.
		Circle(scorpion, trigger: true);
		Add<CameraFollow>(scorpion, c => c.cameraFollow = camera);
		// This clip also becomes Scorp_Snd.move, so the source starts out holding the move sound.
		// The clip names are what AudioSource prints when it plays.
		AudioSource sound = Add<AudioSource>(scorpion, a => a.clip = new AudioClip { name = "move" });
		Add<Scorp_Snd>(scorpion, s => { s.attack = new AudioClip { name = "attack" }; s.move = sound.clip; s.die = new AudioClip { name = "die" }; s.sound = sound; });
		Add<FogOfWarPlayer>(scorpion, f => { f.FogOfWarPlane = fog.transform; f.Number = 1; });
		Add<InsightMaskFollow>(insightMask, i => i.scorp = scorpion.transform);
		Circle(insightMask, 1.5f, true);
		Add<health>(guiHealth, h => { h.MaxHealth = 100; h.CurHealth = 100; h.isTimeBar = true; h.posX = 10; h.posY = 10; h.HealthBarHeight = 20; });
		// Layer 8 is "FogOfWar", as registered by Register.
		fog.layer = 8;
		// The radii are kept in the material's values, which Material.ToString lists when "show"
		// prints the Renderer.
		Add<Renderer>(fog, r => { r.material.SetFloat("_FogRadius1", 1.5f); r.material.SetFloat("_FogRadius2", 1); r.material.SetFloat("_FogRadius3", 1); });
		Add<MeshCollider>(fog);
		Add<Renderer>(fogBlack);
		// Two fireflies are placed at (-1, -4.5) and (8.5, 0); the ParticleSystem keeps them where
		// they are.
		Add<ParticleSystem>(fireflies).SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(-1, -4.5f, 0) }, new ParticleSystem.Particle { position = new Vector3(8.5f, 0, 0) } }, 2);
		Add<FireflyFog>(fireflies, f => { f.FogOfWarPlane = fog.transform; f.FogOfWarPlaneBlack = fogBlack.transform; f.InsightMask = fireflyMask; });
		fireflyMask.tag = "insight_mask";
		fireflyMask.transform.position = new Vector3(3, -5.5f, 0);
		Circle(fireflyMask, trigger: true);
		Path(ladyBugPath, -1, 0.5f, 1, 0.5f, 1, -1);
		Add<AI_WayPoint>(ladyBugPath, a => { a.NPC = ladyBug; a.wpGroup = ladyBugPath; a.patrolSpeed = 5; });
		ladyBug.tag = "LadyBug";
		Add<Animator>(ladyBug);
		Circle(ladyBug);
		Add<Rigidbody2D>(ladyBug, r => r.drag = 5);
		Add<InsightCheckController>(ladyBug);
		Path(spiderPath, -1, 0, 1, 0, 1, -1);
		Add<AI_WayPointScript>(spiderPath, a => { a.NPC = spider; a.wpGroup = spiderPath; a.PingPongWay = true; a.pauseDuration = 1; });
		Add<SpiderController>(spider, s => { s.spider_web = web; s.speed = 20; });
		Add<Animator>(spider);
		Circle(spider, trigger: true);
		Add<Animator>(snake);
		Add<SnakeController>(snake);
		Circle(snake, trigger: true);
		Add<TimeController>(timeCnt, t => t.MaxTimeCnt = 120);
		Add<TextMesh>(timeCnt);
		Add<EasyJoystick>(joystick, j => j.speed = new Vector2(2, 2));
		Add<ScreenAlign>(joystick, s => s.alignHori = ScreenAlign.AlignHorizone.Left);
		Add<Animator>(buttonA);
		Circle(buttonA, 0.4f);
		Add<ScreenAlign>(buttonA, s => s.alignHori = ScreenAlign.AlignHorizone.Right);
		Add<EasyButton>(exit);
		Add<ExitButton>(exit);
		Circle(exit, 0.4f);
	}

	static void StartMenu() {
		MainCamera();
		GameObject clock = Obj("Clock", 0, 1.5f), bg = Obj("BG");
		Obj("HuntBtn");
		Obj("WaitBtn");
		GameObject path = Obj("ScorpPath", 0, 0.5f), scorpion = Obj("MenuScorpion", -2, 0.5f);
		Add<Bullet>(Obj("Bullet"));
		Add<AdmobVNTIS>(Obj("AdmobVNTISObject"));
		Add<AdmobVNTIS_Interstitial>(Obj("AdmobVNTISInterstitialObject"));
		GameObject show = Obj("ShowBannerBtn", -2.5f, -1.5f);
		Add<clickToShowBanner>(show);
		Add<GUIText>(show);
		Circle(show, 0.4f);
		// Circle returns the collider, and its gameObject is used to attach the click script
		// without a variable.
		Circle(Obj("HideBannerBtn", -1.5f, -1.5f), 0.4f).gameObject.AddComponent<clickToHideBanner>();
		Circle(Obj("MarginBtn", -0.5f, -1.5f), 0.4f).gameObject.AddComponent<clickToShowMargin>();
		Circle(Obj("MarginAlignBtn", 0.5f, -1.5f), 0.4f).gameObject.AddComponent<clickToShowMarginAndThenAlign>();
		Circle(Obj("RulesBtn", 1.5f, -1.5f), 0.4f).gameObject.AddComponent<clickToShowRules>();
		Circle(Obj("InterstitialBtn", 2.5f, -1.5f), 0.4f).gameObject.AddComponent<clicktoloadinterstitial>();

		// Day and night last 10 s each on the menu clock, against 240 in the cave.
		Add<timecycle>(clock, t => { t.BG = bg; t.totalDayTime = 10; t.totalNightTime = 10; });
		Add<Animator>(bg);
		// ScorpPath sits at (0, 0.5), so its waypoints are at (-2, 0.5), (0, 1.5) and (2, 0.5).
		// MenuScorpion starts on the first of them.
		Path(path, -2, 0, 0, 1, 2, 0);
		Add<AIWPScorpion>(path, a => { a.NPC = scorpion; a.PingPongWay = true; a.pauseDuration = 1; });
		Add<Animator>(scorpion);
	}
}
