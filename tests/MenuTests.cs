/*
 * Opens the menu through the host and checks what it shows: coins, stage locks from PlayerPrefs,
 * the stored car with its arrows and four stat bars, and which panels and ad slots are active.
 * Buttons fire as host commands, with waits so timed effects finish, after Player has reset the
 * shared state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Player {
	/// <summary>
	/// Compares each bar's fill to two decimal places, in the order speed, handling, brake, nitro.
	/// </summary>
	static void AssertBars (float speed, float handling, float brake, float nitro) {
		Assert.Equal (speed, Script<Image> ("SpeedLimit").fillAmount, 2);
		Assert.Equal (handling, Script<Image> ("HandlingLimit").fillAmount, 2);
		Assert.Equal (brake, Script<Image> ("BrakeLimit").fillAmount, 2);
		Assert.Equal (nitro, Script<Image> ("NitroLimit").fillAmount, 2);
	}

	/// <summary>
	/// Only the stored car's model shows, e.g. car 2 with Next3 and Back1; car 1 has no Back arrow
	/// and car 3 no Next arrow.
	/// </summary>
	[Theory]
	[InlineData (1, "Car1 Next2", "Car2 Car3 Next3 Back1 Back2", 0.30f, 0.20f, 0.35f, 0.55f)]
	[InlineData (2, "Car2 Next3 Back1", "Car1 Car3 Next2 Back2", 0.40f, 0.50f, 0.30f, 0.30f)]
	[InlineData (3, "Car3 Back2", "Car1 Car2 Next2 Next3 Back1", 0.55f, 0.40f, 0.45f, 0.45f)]
	public void OpeningShowsCoinsLocksAndTheStoredCar (int car, string shown, string hidden, float speed, float handling, float brake, float nitro) {
		PlayerPrefs.SetInt ("Coins", 700);
		// L2 and L9 unlock stages 2 and 9, so Lock2 and Lock9 are the only locks hidden.
		PlayerPrefs.SetInt ("L2", 1);
		PlayerPrefs.SetInt ("L9", 1);
		MenuManager.CheckCarSelection = car;
		Menu ();

		Assert.Equal ("700", Script<Text> ("TotalCoins").text);
		AssertShown ("Lock3 Lock4 Lock5 Lock6 Lock7 Lock8 Lock10 Lock11 Lock12 Lock13 Lock14 Lock15", "Lock2 Lock9");
		AssertShown (shown, hidden);
		AssertBars (speed, handling, brake, nitro);
		AssertShown ("GamePanal", "StagesPanal CarSelectionPanal LoadingPanal VideoNot AllCars");
	}

	[Fact]
	public void AfterTheGamesNextTheMenuOpensOnCarSelectionOnce () {
		Game (1);
		// Next shows a StartApp ad and loads scene 1, which opens on car selection with the
		// defaultBanner and Native1 slots.
		Assert.Contains ("Ad: StartApp shown", Run ("GameManager.Next", "wait 0.02"));
		Assert.Equal (1, Engine.Scene);
		AssertShown ("CarSelectionPanal AllCars", "GamePanal");
		Assert.Equal ("defaultBanner Native1", Slots ());

		// A later load of scene 1 without Next opens on GamePanal again.
		Application.LoadLevel (1);
		Run ("wait 0.04");
		AssertShown ("GamePanal", "CarSelectionPanal AllCars");
	}

	[Fact]
	public void ArrowsShowOneCarWithItsNeighboursArrowsAndRefillTheBars () {
		Menu ();
		// Half a second after each arrow gives the bars time to refill.
		Run ("MenuManager.Next2Function", "wait 0.5");
		AssertShown ("Car2 Next3 Back1", "Car1 Car3 Next2 Back2");
		Assert.Equal (0.40f, Script<Image> ("SpeedLimit").fillAmount, 2);

		Run ("MenuManager.Next3Function", "wait 0.5");
		AssertShown ("Car3 Back2", "Car1 Car2 Next2 Next3 Back1");
		Assert.Equal (3, MenuManager.CheckCarSelection);
		Assert.Equal (0.55f, Script<Image> ("SpeedLimit").fillAmount, 2);

		// The Back2 arrow calls Next2Function.
		Run ("MenuManager.Next2Function", "wait 0.5", "MenuManager.Back1Function", "wait 0.5");
		AssertShown ("Car1 Next2", "Car2 Car3 Next3 Back1 Back2");
		Assert.Equal (1, MenuManager.CheckCarSelection);
		Assert.Equal (0.30f, Script<Image> ("SpeedLimit").fillAmount, 2);
	}

	[Fact]
	public void PanelsSwapWithTheirAdSlots () {
		Menu ();
		// With the slots cleared, each list below holds only what the swaps add, and each swap
		// drops the slots of the panel it hides.
		admob.Admob.Instance ().Slots.Clear ();
		Run ("MenuManager.PlayButton");
		AssertShown ("CarSelectionPanal AllCars", "GamePanal");
		Assert.Equal ("defaultBanner Native1", Slots ());

		Run ("MenuManager.StagesPanalShow");
		AssertShown ("StagesPanal", "CarSelectionPanal AllCars");
		Assert.Equal ("Native2 Native3", Slots ());

		Run ("MenuManager.BackToCarSelection");
		AssertShown ("CarSelectionPanal AllCars", "StagesPanal GamePanal");
		Assert.Equal ("defaultBanner Native1", Slots ());

		Run ("MenuManager.Back");
		AssertShown ("GamePanal", "CarSelectionPanal StagesPanal AllCars");
		Assert.Equal ("Native2 Native3", Slots ());
	}

	[Fact]
	public void StageButtonStartsItsStageUnlessLocked () {
		PlayerPrefs.SetInt ("L3", 1);
		Menu ();
		// Only L3 is set, so Stage2 reports itself locked and the scene stays at 1.
		Assert.Contains ("Stage2 is locked", Run ("MenuManager.Stage2"));
		Assert.Equal (1, Engine.Scene);

		// The stage button first shows the loading panel with Native4; 0.04 seconds later scene 2
		// shows only the chosen stage's object.
		Script<MenuManager> ("MenuManager").Stage3 ();
		AssertShown ("LoadingPanal");
		Assert.Equal ("Native4", Slots ());
		Assert.Equal (3, MenuManager.CheckStage);
		Run ("wait 0.04");
		Assert.Equal (2, Engine.Scene);
		AssertShown ("Stage3", "Stage1 Stage2 Stage4 Stage15");
	}

	[Fact]
	public void FreeCoinsPaysForAHeyzapThenAUnityVideoElseSaysNoVideo () {
		PlayerPrefs.SetInt ("Coins", 100);
		Menu ();
		// Each video adds 5000 coins: 100 becomes 5100, then 10100, and the label follows.
		Assert.Contains ("Ad: Heyzap video shown", Run ("MenuManager.FreeCoins"));
		Assert.Equal ("5100", Script<Text> ("TotalCoins").text);
		Assert.Contains ("Ad: Unity Ads video shown", Run ("MenuManager.FreeCoins"));
		Assert.Equal (10100, PlayerPrefs.GetInt ("Coins"));

		// A third call finds no video, so coins stay and VideoNot shows until videoNotFunction
		// hides it.
		Run ("MenuManager.FreeCoins");
		Assert.Equal (10100, PlayerPrefs.GetInt ("Coins"));
		AssertShown ("VideoNot");
		Run ("MenuManager.videoNotFunction");
		AssertShown ("", "VideoNot");
	}

	[Fact]
	public void RateUsOpensTheStoreAndSavesRated () {
		Menu ();
		Assert.Contains ("Application: open https://play.google.com/store/apps/details?id=com.example.stuntracing", Run ("MenuManager.RateUs"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
	}

	[Fact]
	public void EscapeQuits () {
		Menu ();
		Assert.False (Engine.Quit);
		Run ("key Escape");
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void TurntableTurnsAllCarsHalfASecondAfterItIsShown () {
		Menu ();
		// Still at 0 degrees 0.4 seconds after PlayButton, at 30 by 1.5 seconds, which fits 30
		// degrees a second from the half-second mark.
		Run ("MenuManager.PlayButton", "wait 0.4");
		Assert.Equal (0f, Host.Find ("AllCars").transform.rotation.eulerAngles.y, 1);
		Run ("wait 1.1");
		Assert.Equal (30f, Host.Find ("AllCars").transform.rotation.eulerAngles.y, 1);
		// Once the stages panel replaces car selection, the turntable stops.
		Run ("MenuManager.StagesPanalShow", "wait 1");
		Assert.Equal (30f, Host.Find ("AllCars").transform.rotation.eulerAngles.y, 1);
	}
}
