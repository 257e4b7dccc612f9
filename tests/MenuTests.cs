/*
 * Exercises the start menu and a few other scenes through the same Game host. The subjects are the
 * day and night dial, the patrolling menu scorpion, a bullet's lifetime under zero time scale, the
 * AdMob buttons, a waypoint gizmo and the iOS Facebook loader. Each test loads a scene, advances
 * time with wait or Step, then reads transforms, animator parameters, logged output or component
 * fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void TheDialTurnsWithTheDayAndNightSwapsTheButtons() {
		Load("StartMenu");
		Assert.True(Host.Find("WaitBtn").activeSelf);
		// The clock reaches 90 degrees by 5.5 seconds and night by 11.5, swapping WaitBtn for
		// HuntBtn. It reaches 270 by 17 seconds, and day returns by 23.
		Run("wait 5.5");
		Assert.Equal(90, Host.Find("Clock").transform.rotation.eulerAngles.z, 1);
		Run("wait 6");
		Assert.True(Param("BG", "transNight"));
		Assert.True(Host.Find("HuntBtn").activeSelf);
		Assert.False(Host.Find("WaitBtn").activeSelf);
		Run("wait 5.5");
		Assert.Equal(270, Host.Find("Clock").transform.rotation.eulerAngles.z, 1);
		Run("wait 6");
		Assert.True(Param("BG", "transDay"));
		Assert.True(Host.Find("WaitBtn").activeSelf);
	}

	[Fact]
	public void TheMenuScorpionPatrolsPausesAndWalksBack() {
		Load("StartMenu");
		Transform scorpion = Host.Find("MenuScorpion").transform;
		// The scorpion holds at x -2, walks facing along (2, 1) to about 0 and stops, then goes on
		// to about 2. It walks back to about 0 with its up vector pointing toward negative x.
		Run("wait 0.9");
		Assert.Equal(-2, scorpion.position.x);
		Run("wait 0.6");
		Assert.True(Param("MenuScorpion", "move"));
		Assert.Equal(new Vector3(2, 1, 0).normalized.y, (scorpion.rotation * Vector3.up).y, 2);
		Run("wait 1.2");
		Assert.InRange(scorpion.position.x, -0.2f, 0);
		Assert.False(Param("MenuScorpion", "move"));
		Run("wait 2.5");
		Assert.InRange(scorpion.position.x, 1.8f, 2);
		Run("wait 2.8");
		Assert.InRange(scorpion.position.x, -0.2f, 0.2f);
		Assert.True((scorpion.rotation * Vector3.up).x < 0);
	}

	[Fact]
	public void TheBulletFliesForwardForTwoSecondsEvenWithTimeStopped() {
		Load("StartMenu");
		Run("wait 1");
		Assert.Equal(0.8f, Host.Find("Bullet").transform.position.z, 1);
		// Even with timeScale at 0 the bullet is gone after 1.1 more seconds, two seconds in all.
		Time.timeScale = 0;
		Run("wait 1.1");
		Assert.Null(Host.Find("Bullet"));
	}

	[Fact]
	public void TheAdMobButtonsCallTheBannerAndInterstitial() {
		Load("StartMenu");
		Run("click ShowBannerBtn", "click HideBannerBtn", "click MarginBtn", "click MarginAlignBtn", "click RulesBtn", "click InterstitialBtn");
		Assert.Equal("240 144", Host.Find("ShowBannerBtn").GetComponent<GUIText>().text);
		// Each click logs the banner state on a line starting with AdMob; the trimmed lines are
		// compared in order.
		string[] lines = Output.Split('\n').Where(l => l.StartsWith("AdMob")).Select(l => l.Trim()).ToArray();
		Assert.Equal(new[] {
			"AdMob banner: shown, margins 0 0, rules",
			"AdMob banner: hidden, margins 0 0, rules",
			"AdMob banner: hidden, margins 0.3 0.3, rules",
			"AdMob banner: hidden, margins 0.1 0, rules",
			"AdMob banner: hidden, margins 0.1 0, rules ALIGN_PARENT_BOTTOM",
			"AdMob banner: hidden, margins 0.1 0, rules ALIGN_PARENT_LEFT CENTER_VERTICAL",
			"AdMob interstitial: shown" }, lines);
	}

	[Fact]
	public void TheWaypointGizmoDrawsThePathInOrder() {
		Load("Scorp_Map1_4");
		GameObject path = Host.Objects.Single(go => go.name.StartsWith("WPGroup1_4_") && go.activeSelf);
		Run("send " + path.name + " OnDrawGizmos");
		// The gizmo's line must list the child waypoints' positions in hierarchy order.
		Assert.Equal(path.transform.Cast<Transform>().Select(wp => wp.position), path.GetComponent<LineRenderer>().positions);
	}

	[Fact]
	public void OnIOSTheFacebookLoaderHandsFBTheIOSFacebook() {
		Load("Scorp_Cave", RuntimePlatform.IPhonePlayer);
		// After one step, both the loader and IOSFacebook are on FacebookPlugin and the load is
		// logged.
		Host.Step();
		Assert.NotNull(Get<Facebook.IOSFacebookLoader>("FacebookPlugin"));
		Assert.NotNull(Get<Facebook.IOSFacebook>("FacebookPlugin"));
		Assert.Contains("FB: IOSFacebook loaded", Output);
	}
}
