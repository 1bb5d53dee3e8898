using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;
using Xunit;

public class GameTests : Player {
	static readonly Dictionary<string, (Action load, Action show)> Networks = new Dictionary<string, (Action, Action)> {
		["Unity Ads video"] = (() => Advertisement.Initialize ("test"), Advertisement.Show),
		["AppLovin interstitial"] = (AppLovin.PreloadInterstitial, AppLovin.ShowInterstitial),
		["AdMob interstitial"] = (admob.Admob.Instance ().loadInterstitial, admob.Admob.Instance ().showInterstitial),
		["Heyzap interstitial"] = (HZInterstitialAd.fetch, HZInterstitialAd.show),
		["Heyzap video"] = (HZVideoAd.fetch, HZVideoAd.show),
	};

	/// <summary>Leaves an ad ready at those networks alone.</summary>
	static void Ready (IEnumerable<string> names) {
		foreach (var network in Networks) {
			network.Value.show ();
			if (names.Contains (network.Key))
				network.Value.load ();
		}
	}

	static string[] AdsShown (string output) {
		// One match per line, as . stops at a line break: "Ad: Heyzap video shown" gives "Heyzap
		// video", in the order printed.
		return Regex.Matches (output, "Ad: (.*) shown").Select (m => m.Groups[1].Value).ToArray ();
	}

	[Fact]
	public void OpeningShowsTheChosenCarAndStageThenPlaysTheIntro () {
		MenuManager.CheckCarSelection = 2;
		Menu ();
		// The button's own frame ends with the queued scene load; wait 0.02 then runs one frame of
		// the new scene, whose scripts get their Start and Update.
		Run ("MenuManager.Stage1", "wait 0.02");
		Assert.Equal ("defaultBanner", Slots ());
		AssertShown ("Car2 Stage1", "Car1 Car3 Stage2 Stage15");
		Assert.Equal (new[] { false, true, false, false, false }, new[] { "Car1", "Car2", "Car3", "Car4", "Car5" }.Select (c => Script<RCC_CarControllerV3> (c).enabled));
		Assert.Same (Host.Find ("Car2").transform, Script<RCC_Camera> ("MainCam").playerCar);
		Assert.False (RCC_Settings.Instance.useSteeringWheelForSteering);

		AssertShown ("StartUpCamera StartUpLights", "MainCamera GamePanal");
		Run ("wait 2.9");
		AssertShown ("StartUpCamera", "MainCamera");
		Run ("wait 0.2");
		AssertShown ("MainCamera", "StartUpCamera GamePanal");
		Run ("wait 3.4");
		AssertShown ("GamePanal StartUpLights");
		// 33 s of game time after the first checks: 2.9 + 0.2 + 3.4 + 26.5.
		Run ("wait 26.5");
		AssertShown ("", "StartUpLights");

		Run ("GameManager.Restart", "wait 0.02");
		Assert.True (RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void SteeringToggleAlternatesWheelAndNone () {
		Game (1);
		Run ("ChangeControl.StearingOnOff");
		Assert.True (RCC_Settings.Instance.useSteeringWheelForSteering);
		Run ("ChangeControl.StearingOnOff");
		Assert.False (RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False (RCC_Settings.Instance.useAccelerometerForSteering);
	}

	[Fact]
	public void PauseSlowsTheGameAfterASecondAndResumeRestoresIt () {
		Game (1);
		Run ("wait 7", "GameManager.Pause");
		Assert.Equal ("Native2 Native3", Slots ());
		AssertShown ("PausePanal", "GamePanal");
		Assert.Equal ("PuaseAnim", Script<Animator> ("PausePanal").state);
		Assert.Equal (1f, Time.timeScale);
		Run ("wait 1");
		// One second after Pause, the time scale has dropped from 1 to 0.02.
		Assert.Equal (0.02f, Time.timeScale);

		Run ("GameManager.Resume");
		Assert.Equal ("defaultBanner", Slots ());
		AssertShown ("GamePanal", "PausePanal");
		Assert.Equal (1f, Time.timeScale);

		// A Resume within the second keeps full speed.
		Run ("GameManager.Pause", "wait 0.5", "GameManager.Resume", "wait 1");
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsAtFullSpeedAndMainMenuOpensTheMainPanel () {
		Game (1);
		// Restart's own frame performs the queued reload, and wait 0.02 gives the fresh scene its
		// first frame before the checks.
		Run ("CarColliderScript.OnTriggerEnter GameOver", "GameManager.Restart", "wait 0.02");
		Assert.Equal (2, Engine.Scene);
		Assert.Equal (1f, Time.timeScale);
		AssertShown ("", "FailPanal");

		Assert.Contains ("Ad: StartApp shown", Run ("GameManager.MainMenu", "wait 0.02"));
		Assert.Equal (1, Engine.Scene);
		AssertShown ("GamePanal", "CarSelectionPanal");
	}

	[Fact]
	public void HelicoptersFlyFifteenSecondsAndStillHeliRisesForOne () {
		Game (1);
		Run ("CarColliderScript.OnTriggerEnter HeliCopterActivator");
		AssertShown ("HelilCopter HelilCopter1 HelilCopter2");
		// 14.9 s and then 0.2 s more place the checks on either side of 15 s.
		Run ("wait 14.9");
		AssertShown ("HelilCopter HelilCopter1 HelilCopter2");
		Run ("wait 0.2");
		AssertShown ("", "HelilCopter HelilCopter1 HelilCopter2");
		foreach (var heli in new[] { "HelilCopter", "HelilCopter1", "HelilCopter2" })
			Assert.Equal (-120f, Host.Find (heli).transform.position.z, 0);

		Run ("CarColliderScript.OnTriggerEnter StillHeli", "wait 2");
		Assert.Equal (4f, Host.Find ("StillHeli").transform.position.y, 0);
	}

	[Fact]
	public void GameOverShowsTheFailPanelAndSlowsTheGame () {
		Game (1);
		var output = Run ("wait 7", "CarColliderScript.OnTriggerEnter GameOver");
		Assert.Equal (new[] { "Heyzap interstitial" }, AdsShown (output));
		Assert.Equal ("Native2 Native3", Slots ());
		AssertShown ("FailPanal", "GamePanal");
		Assert.Equal (0.02f, Time.timeScale);
	}

	[Fact]
	public void DrumStopperHidesTheDrum () {
		Game (1);
		Run ("CarColliderScript.OnCollisionEnter DrumStoper1");
		AssertShown ("", "DrumStoper");
	}

	[Fact]
	public void StageClearPaysUnlocksAndPlaysTheEnd () {
		Game (1);
		var output = Run ("wait 7", "StageClear.OnTriggerEnter Player");
		Assert.Equal (new[] { "Unity Ads video" }, AdsShown (output));
		Assert.Equal ("Native2 Native3", Slots ());
		Assert.Equal (12000, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal ("12000", Script<Text> ("Reward").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("L2"));

		// A second trigger by the car pays nothing and shows no ad.
		Assert.Empty (AdsShown (Run ("StageClear.OnTriggerEnter Player", "wait 0.2")));
		Assert.Equal (12000, PlayerPrefs.GetInt ("Coins"));
		Assert.All (new[] { "Car1", "Car2", "Car3" }, car => Assert.True (Script<Rigidbody> (car).isKinematic));
		Assert.Equal (new Vector3 (200, 200, 200), Host.Find ("EndLight").transform.position);
		AssertShown ("SecondaryCamera SecondaryCamera2 SecondaryCamera3 Atishbazi Atishbazi2 Atishbazi3", "MainCamera GamePanal RateUsPanel CompletePanal");

		Run ("wait 2.8");
		AssertShown ("", "CompletePanal");
		Run ("wait 0.2");
		AssertShown ("CompletePanal");
		Assert.Equal ("PanalPop", Script<Animator> ("CompletePanal").state);
	}

	[Fact]
	public void EachStagePaysItsRewardUnlocksTheNextAndAsksForARating () {
		// Indexed by stage - 1: stage 3 pays 25000, so Coins goes from 1000 to 26000.
		int[] rewards = { 12000, 18000, 25000, 26000, 27000, 28000, 29000, 30000, 30000, 35000, 40000, 45000, 50000, 55000, 60000 };
		int[] prompted = { 3, 5, 7, 9, 11, 13, 14, 15 };
		for (int stage = 1; stage <= 15; stage++) {
			// A clean slate per stage, so the keys left are Coins and the next stage's unlock,
			// with no unlock after stage 15.
			PlayerPrefs.Values.Clear ();
			PlayerPrefs.SetInt ("Coins", 1000);
			Game (stage);
			Run ("StageClear.OnTriggerEnter Player");
			Assert.Equal (1000 + rewards[stage - 1], PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (rewards[stage - 1].ToString (), Script<Text> ("Reward").text);
			Assert.Equal (stage < 15 ? new[] { "Coins", "L" + (stage + 1) } : new[] { "Coins" }, PlayerPrefs.Values.Keys.Where (k => k != "Rated"));
			Assert.Equal (prompted.Contains (stage), Shown ("RateUsPanel"));
		}

		// With Rated set, stage 3, which otherwise prompts, leaves the rating panel hidden.
		PlayerPrefs.SetInt ("Rated", 1);
		Game (3);
		Run ("StageClear.OnTriggerEnter Player");
		AssertShown ("", "RateUsPanel");
	}

	[Fact]
	public void RatingPanelCanBeClosedOrRated () {
		Game (3);
		Run ("StageClear.OnTriggerEnter Player", "GameManager.RateUsOff");
		AssertShown ("", "RateUsPanel");
		Assert.Contains ("Application: open https://play.google.com/store/apps/details?id=com.example.app", Run ("GameManager.RateUs"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
	}

	[Fact]
	public void PauseGameOverAndStageClearShowTheFirstReadyAdInTheirOrder () {
		var orders = new Dictionary<string, string[]> {
			["GameManager.Pause"] = new[] { "Unity Ads video", "AppLovin interstitial", "Heyzap interstitial", "Heyzap video" },
			["CarColliderScript.OnTriggerEnter GameOver"] = new[] { "Heyzap interstitial", "Heyzap video", "Unity Ads video", "AppLovin interstitial" },
			["StageClear.OnTriggerEnter Player"] = new[] { "Unity Ads video", "AppLovin interstitial", "AdMob interstitial", "Heyzap interstitial", "Heyzap video" },
		};
		// A fresh game each time, as the finish clears a stage only once.
		foreach (var order in orders) {
			// Readying the network at first and every later one must show just the one at first:
			// for Pause with first 2, Heyzap interstitial and Heyzap video are ready and Heyzap
			// interstitial shows.
			for (int first = 0; first < order.Value.Length; first++) {
				Game (1);
				Ready (order.Value.Skip (first));
				Assert.Equal (new[] { order.Value[first] }, AdsShown (Run (order.Key)));
			}
			Game (1);
			// With no network ready, no ad line appears at all.
			Ready (new string[0]);
			Assert.Empty (AdsShown (Run (order.Key)));
		}
	}

	[Fact]
	public void OnlyThePlayerClearsTheStageOrOpensTheDoor () {
		Game (1);
		var output = Run ("StageClear.OnTriggerEnter Enemy", "DoorOpener.OnTriggerEnter Enemy", "wait 4");
		Assert.Empty (AdsShown (output));
		Assert.Empty (PlayerPrefs.Values);
		AssertShown ("", "SecondaryCamera CompletePanal");
		// Null means Play was never called on the door's Animator.
		Assert.Null (Script<Animator> ("DoorOpener").state);
	}

	[Fact]
	public void DoorOpensForThePlayer () {
		Game (1);
		Run ("DoorOpener.OnTriggerEnter Player");
		Assert.Equal ("DoorOpening", Script<Animator> ("DoorOpener").state);
	}

	[Fact]
	public void RearCameraFacesItsTarget () {
		Game (1);
		var rear = Host.Find ("RearLookAt").transform;
		Run ("move target 0 0 5", "wait 0.02");
		// Precision 3: forward's z must round to 1.000, facing along +z toward the target moved to
		// (0, 0, 5).
		Assert.Equal (1f, rear.TransformDirection (Vector3.forward).z, 3);
		Run ("move target 5 0 0", "wait 0.02");
		Assert.Equal (1f, rear.TransformDirection (Vector3.forward).x, 3);
	}

	[Fact]
	public void GizmoDrawsARayAndATurnedScaledCube () {
		Game (1);
		var gizmo = Script<GizmoObject> ("GizmoObject");
		gizmo.GColor = new Color (1, 0, 0, 1);
		gizmo.GSize = 2;
		// A quarter turn about y in these left-handed axes takes x to -z and z to x, so size 2
		// gives the cube edges (0, 0, -2), (0, 2, 0) and (2, 0, 0).
		gizmo.transform.rotation = Quaternion.Euler (0, 90, 0);
		var output = Run ("move GizmoObject 1 2 3", "GizmoObject.OnDrawGizmos");
		Assert.Contains ("Gizmos: ray from (1, 2, 3) along (0.5, 0, 0) in RGBA(1, 0, 0, 1)", output);
		Assert.Contains ("Gizmos: cube at (1, 2, 3) with edges (0, 0, -2) (0, 2, 0) (2, 0, 0) in RGBA(1, 0, 0, 1)", output);
	}
}
