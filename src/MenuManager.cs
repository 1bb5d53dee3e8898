/*
 * Runs the main menu. It starts the ad networks, shows the saved coin total and the unlocked
 * stages from PlayerPrefs, and switches between the home, car selection and stage panels, swapping
 * the native ads and a banner at each switch. The chosen car is kept in the static
 * CheckCarSelection; the arrow handlers change it and restart four coroutines that fill the stat
 * bars toward per-car targets. A stage button stores its number in the static CheckStage before
 * loading scene 2, and StageClear later reads that number to pick the unlock and the reward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;

public class MenuManager : MonoBehaviour
{

	/// <summary>
	/// Static, so it keeps its value across the scene load; the Stage handlers set 1 to 15, and
	/// StageClear maps each value to a reward and an unlock key.
	/// </summary>
	public static int CheckStage;
	/// <summary>
	/// Static and starting at 1, so a reloaded menu shows the last car picked. The handlers here
	/// set 1 to 3, while the bar coroutines also hold targets for 4 and 5.
	/// </summary>
	public static int CheckCarSelection=1;
	
		
	public GameObject GamePanal;
	public GameObject StagesPanal;
	public GameObject LoadingPanal;
	public GameObject CarSelectionPanal;
	public GameObject VideoNot;


	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public GameObject Lock11;
	public GameObject Lock12;
	public GameObject Lock13;
	public GameObject Lock14;
	public GameObject Lock15;

	/// <summary>
	/// Start and the arrow handlers show only the arrows that fit the car on screen: car 1 gets
	/// Next2, car 2 gets Next3 and Back1, and car 3 gets Back2.
	/// </summary>
	public GameObject Next2;
	public GameObject Next3;
	public GameObject Back1;
	public GameObject Back2;

	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject AllCars;

	public Text TotalCoins;
	public Image SpeedLimit;
	public Image HandlingLimit;
	public Image BrakeLimit;
	public Image NitroLimit;

	public GameObject TwitterButton;
	public GameObject RateUsButton;
	public GameObject PlayBtn;

	private int CoinsCounter;


	void Start () 
	{
		// Starts and preloads the Unity Ads, Heyzap and AdMob networks, which FreeCoins and
		// LoadGameScene later use.
		Advertisement.Initialize("UNITY_ADS_GAME_ID");
		HeyzapAds.start("HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch ();

		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();

		TotalCoins.text = "" + PlayerPrefs.GetInt ("Coins");
		SpeedLimit.fillAmount = 0.00f;
		HandlingLimit.fillAmount = 0.00f;
		BrakeLimit.fillAmount = 0.00f;

		// Every arrow, car and the no-video notice are hidden first, so the block below only turns
		// on what belongs to the current car.
		Next2.SetActive (false);
		Next3.SetActive (false);
		Back1.SetActive (false);
		Back2.SetActive (false);

		Car1.SetActive (false); 
		Car2.SetActive (false); 
		Car3.SetActive (false); 
		VideoNot.SetActive (false);
		AllCars.SetActive (false);

		// Restores the car last picked; a value outside 1 to 3 leaves every car and arrow hidden.
		if (CheckCarSelection == 1) 
		{
			Car1.SetActive (true);
			Next2.SetActive (true);
			StartCoroutine (ShowSpeed ());
			StartCoroutine (ShowHandling ());
			StartCoroutine (ShowBrake ());
			StartCoroutine (ShowNitroLimit ());
		}
		if (CheckCarSelection == 2) 
		{
			Car2.SetActive (true);
			Next3.SetActive (true);
			Back1.SetActive (true);
			StartCoroutine (ShowSpeed ());
			StartCoroutine (ShowHandling ());
			StartCoroutine (ShowBrake ());
			StartCoroutine (ShowNitroLimit ());
		}	
		if (CheckCarSelection == 3) 
		{
			Car3.SetActive (true);
			Back2.SetActive (true);
			StartCoroutine (ShowSpeed ());
			StartCoroutine (ShowHandling ());
			StartCoroutine (ShowBrake ());
			StartCoroutine (ShowNitroLimit ());
		}	
		
		
		GamePanal.SetActive (true);
		StagesPanal.SetActive (false);
		CarSelectionPanal.SetActive (false);
		LoadingPanal.SetActive (false);
		

		// All stages start locked. Stage n is then unlocked when the key Ln holds 1, which
		// StageClear writes when stage n-1 is cleared; for example, clearing stage 3 sets L4 and
		// hides Lock4 on the next menu load.
		Lock2.SetActive (true);
		Lock3.SetActive (true);
		Lock4.SetActive (true);
		Lock5.SetActive (true);
		Lock6.SetActive (true);
		Lock7.SetActive (true);
		Lock8.SetActive (true);
		Lock9.SetActive (true);
		Lock10.SetActive (true);
		Lock11.SetActive (true);
		Lock12.SetActive (true);
		Lock13.SetActive (true);
		Lock14.SetActive (true);
		Lock15.SetActive (true);


		if (PlayerPrefs.GetInt("L2") == 1) {
			Lock2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L3") == 1) {
			Lock3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L4") == 1) {
			Lock4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L5") == 1) {
			Lock5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L6") == 1) {
			Lock6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L7") == 1) {
			Lock7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L8") == 1) {
			Lock8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L9") == 1) {
			Lock9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L10") == 1) {
			Lock10.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L11") == 1) {
			Lock11.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L12") == 1) {
			Lock12.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L13") == 1) {
			Lock13.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L14") == 1) {
			Lock14.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L15") == 1) {
			Lock15.SetActive (false);
		}

		// When GameManager.CheckNext is 1, the menu skips home and opens car selection with the
		// same ad swap as PlayButton. Setting it back to 0 makes the next menu load open on home
		// again.
		if (GameManager.CheckNext == 1) 
		{
			admob.Admob.Instance().removeNativeBanner("Native2");
			admob.Admob.Instance().removeNativeBanner("Native3");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native1");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
			GamePanal.SetActive (false);
			CarSelectionPanal.SetActive (true);
			AllCars.SetActive (true);
			GameManager.CheckNext = 0;
		}
		StartCoroutine (ShowButtonAnimation ());
	}//Start Method Here

	/// <summary>
	/// Slides the Twitter and rate buttons apart and the play button upward over 19 steps, with a
	/// 0.01 s wait between steps. Each step moves 385 times the frame time, so at 60 fps a step is
	/// about 6.4 units and the whole slide is about 122.
	/// </summary>
	IEnumerator ShowButtonAnimation()
	{
		print ("A");
		for(int i=0;i<=18;i++)
		{	
			print(i);
			TwitterButton.transform.Translate (385*Time.deltaTime, 0f, 0f);
			RateUsButton.transform.Translate (-385*Time.deltaTime, 0f, 0f);
			PlayBtn.transform.Translate (0f, 385*Time.deltaTime, 0f);
			yield return new WaitForSeconds(0.01f);
		}

	}

	/// <summary>
	/// Escape is the Android back key, so back quits the app from any panel. The coin text is
	/// re-read every frame so that a FreeCoins grant shows at once.
	/// </summary>
	void Update () 
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.Quit();		
		}
		TotalCoins.text = "" + PlayerPrefs.GetInt ("Coins");
	}//Update Method Here

	public void UnloackCar()
	{

	}

	/// <summary>
	/// Fills SpeedLimit from 0 in steps of 0.05 every 0.01 s, stopping at the largest step not
	/// above the current car's target. For car 1 (target 0.34), fills 0 through 0.30 are set and
	/// the loop ends at 0.35. A car outside 1 to 5 keeps a target of 0, so only 0 is set. The loop
	/// also ends once CheckCarSelection differs from the car captured at the start.
	/// </summary>
	IEnumerator ShowSpeed()
	{
		float Sn=0.00f;
		int Car=CheckCarSelection;
		if (CheckCarSelection == 1) 
		{
			Sn = 0.34f;
		}
		if (CheckCarSelection == 2) 
		{
			Sn = 0.44f;
		}
		if (CheckCarSelection == 3) 
		{
			Sn = 0.58f;
		}
		if (CheckCarSelection == 4) 
		{
			Sn = 0.70f;
		}
		if (CheckCarSelection == 5) 
		{
			Sn = 0.84f;
		}
		for(float i=0f;i<=Sn && Car==CheckCarSelection;)
		{
			SpeedLimit.fillAmount = i;
			yield return new WaitForSeconds(0.01f);
			i=i+0.05f;
		}
	}

	/// <summary>
	/// Same stepping as ShowSpeed with handling targets; car 2 targets 0.54, so its bar stops at
	/// 0.50.
	/// </summary>
	IEnumerator ShowHandling()
	{
		float Hn=0.00f;
		int Car=CheckCarSelection;
		if (CheckCarSelection == 1) 
		{
			Hn = 0.24f;
		}
		if (CheckCarSelection == 2) 
		{
			Hn = 0.54f;
		}
		if (CheckCarSelection == 3) 
		{
			Hn = 0.44f;
		}
		if (CheckCarSelection == 4) 
		{
			Hn = 0.64f;
		}
		if (CheckCarSelection == 5) 
		{
			Hn = 0.60f;
		}
		for(float i=0f;i<=Hn && Car==CheckCarSelection;)
		{
			HandlingLimit.fillAmount = i;
			yield return new WaitForSeconds(0.01f);
			i=i+0.05f;
		}
	}

	/// <summary>
	/// Same stepping as ShowSpeed with brake targets; among cars 1 to 3, car 3 has the highest,
	/// 0.50.
	/// </summary>
	IEnumerator ShowBrake()
	{
		float Bn=0.00f;
		int Car=CheckCarSelection;
		if (CheckCarSelection == 1) 	
		{
			Bn = 0.40f;
		}
		if (CheckCarSelection == 2) 
		{
			Bn = 0.35f;
		}
		if (CheckCarSelection == 3) 
		{
			Bn = 0.50f;
		}
		if (CheckCarSelection == 4) 
		{
			Bn = 0.60f;
		}
		if (CheckCarSelection == 5) 
		{
			Bn = 0.50f;
		}
		for(float i=0f;i<=Bn && Car==CheckCarSelection;)
		{
			BrakeLimit.fillAmount = i;
			yield return new WaitForSeconds(0.01f);
			i=i+0.05f;
		}
	}	
	/// <summary>
	/// Same stepping as ShowSpeed with nitro targets; car 1 targets 0.60 and car 2 only 0.35.
	/// </summary>
	IEnumerator ShowNitroLimit()
	{
		float Nn=0.00f;
		int Car=CheckCarSelection;
		if (CheckCarSelection == 1) 	
		{
			Nn = 0.60f;
		}
		if (CheckCarSelection == 2) 
		{
			Nn = 0.35f;
		}
		if (CheckCarSelection == 3) 
		{
			Nn = 0.50f;
		}
		if (CheckCarSelection == 4) 
		{
			Nn = 0.60f;
		}
		if (CheckCarSelection == 5) 
		{
			Nn = 0.90f;
		}
		for(float i=0f;i<=Nn && Car==CheckCarSelection;)
		{
			NitroLimit.fillAmount = i;
			yield return new WaitForSeconds(0.01f);
			i=i+0.05f;
		}
	}




	/// <summary>
	/// Each arrow handler shows one car and only the arrows that lead to a neighbouring car, then
	/// replays the bars. A bar started earlier for another car stops at its next step.
	/// </summary>
	public void Back1Function()
	{
		Next2.SetActive (true);
		Next3.SetActive (false);
		Back1.SetActive (false);
		Car2.SetActive (false); 
		Car1.SetActive (true);
		// CheckCarSelection must change before the coroutines start, because each one captures it
		// at its start, and the change is what ends the fills still running for the previous car.
		CheckCarSelection = 1;	
		StartCoroutine (ShowSpeed ());
		StartCoroutine (ShowHandling ());
		StartCoroutine (ShowBrake ());
		StartCoroutine (ShowNitroLimit ());
		
	}

	public void Next2Function()
	{
		Next2.SetActive (false);
		Next3.SetActive (true);
		Back1.SetActive (true);
		Back2.SetActive (false);
		Car2.SetActive (true); 
		Car1.SetActive (false);
		Car3.SetActive (false);
		CheckCarSelection = 2;
		StartCoroutine (ShowSpeed ());
		StartCoroutine (ShowHandling ());
		StartCoroutine (ShowBrake ());
		StartCoroutine (ShowNitroLimit ());
	}

	public void Next3Function()
	{
		Next3.SetActive (false);
		Back1.SetActive (false);
		Back2.SetActive (true);
		Car2.SetActive (false); 
		Car3.SetActive (true);
		CheckCarSelection = 3;
		StartCoroutine (ShowSpeed ());
		StartCoroutine (ShowHandling ());
		StartCoroutine (ShowBrake ());
		StartCoroutine (ShowNitroLimit ());
	}
	/// <summary>
	/// Leaves car selection for home and undoes PlayButton's ad swap: Native1 and defaultBanner go,
	/// and Native2 and Native3 return.
	/// </summary>
	public void Back()
	{
		admob.Admob.Instance().removeNativeBanner("Native1");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native2");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 132),admob.AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_LARGE_UNIT_ID", "Native3");	
		admob.Admob.Instance().removeBanner("defaultBanner");
		GamePanal.SetActive (true);
		StagesPanal.SetActive (false);
		CarSelectionPanal.SetActive (false);
		AllCars.SetActive (false);
	}

	/// <summary>
	/// Same ads and panels as PlayButton, but it also hides the stage panel.
	/// </summary>
	public void BackToCarSelection()
	{
		
		admob.Admob.Instance().removeNativeBanner("Native2");
		admob.Admob.Instance().removeNativeBanner("Native3");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native1");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		GamePanal.SetActive (false);
		CarSelectionPanal.SetActive (true);
		StagesPanal.SetActive (false);
		AllCars.SetActive (true);
	}

	/// <summary>
	/// Opens car selection from home: the home native ads Native2 and Native3 give way to the small
	/// Native1 and a standard banner under the key defaultBanner.
	/// </summary>
	public void PlayButton()
	{
		
		admob.Admob.Instance().removeNativeBanner("Native2");
		admob.Admob.Instance().removeNativeBanner("Native3");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native1");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT, 0, "defaultBanner"); 
		GamePanal.SetActive (false);
		CarSelectionPanal.SetActive (true);
		AllCars.SetActive (true);
	}

	/// <summary>
	/// Moves from car selection to stage selection with the home-style ads: Native1 and
	/// defaultBanner are removed, and Native2 and Native3 are shown.
	/// </summary>
	public void StagesPanalShow()
	{
		
		admob.Admob.Instance().removeNativeBanner("Native1");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native2");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 132),admob.AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_LARGE_UNIT_ID", "Native3");	
		admob.Admob.Instance().removeBanner("defaultBanner");
		CarSelectionPanal.SetActive (false);
		StagesPanal.SetActive (true);
		AllCars.SetActive (false);
	}

	/// <summary>
	/// Removes the menu native ads, shows the large Native4 loading ad and an interstitial, shows
	/// the loading panel, then loads scene index 2. CheckStage must already hold the chosen stage.
	/// </summary>
	void LoadGameScene()
	{
		admob.Admob.Instance().removeNativeBanner("Native1");
		admob.Admob.Instance().removeNativeBanner("Native2");
		admob.Admob.Instance().removeNativeBanner("Native3");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(480, 320),admob.AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_GAME_LOADING_UNIT_ID", "Native4");
		admob.Admob.Instance().showInterstitial();
		LoadingPanal.SetActive (true);
		Application.LoadLevel(2);
	}

	/// <summary>
	/// Stage1 to Stage15 differ only in the number stored in CheckStage before LoadGameScene.
	/// </summary>
	public void Stage1()
	{
		CheckStage = 1;
		LoadGameScene ();
	}

	public void Stage2()
	{
		CheckStage = 2;
		LoadGameScene ();
	}

	public void Stage3()
	{
		CheckStage = 3;
		LoadGameScene ();
	}

	public void Stage4()
	{
		CheckStage = 4;
		LoadGameScene ();
	}

	public void Stage5()
	{
		CheckStage = 5;
		LoadGameScene ();
	}

	public void Stage6()
	{
		CheckStage = 6;
		LoadGameScene ();
	}

	public void Stage7()
	{
		CheckStage = 7;
		LoadGameScene ();
	}

	public void Stage8()
	{
		CheckStage = 8;
		LoadGameScene ();
	}

	public void Stage9()
	{
		CheckStage = 9;
		LoadGameScene ();
	}

	public void Stage10()
	{
		CheckStage = 10;
		LoadGameScene ();
	}

	public void Stage11()
	{
		CheckStage = 11;
		LoadGameScene ();
	}

	public void Stage12()
	{
		CheckStage = 12;
		LoadGameScene ();
	}

	public void Stage13()
	{
		CheckStage = 13;
		LoadGameScene ();
	}

	public void Stage14()
	{
		CheckStage = 14;
		LoadGameScene ();
	}

	public void Stage15()
	{
		CheckStage = 15;
		LoadGameScene ();
	}

	/// <summary>
	/// Adds 5000 coins and plays a video from the first network with one ready, Heyzap before Unity
	/// Ads; the coins are saved before the ad is shown. With 1200 coins saved, the total becomes
	/// 6200. If neither network is ready, only the no-video notice appears, and videoNotFunction
	/// hides it.
	/// </summary>
	public void FreeCoins()
	{
		if (HZVideoAd.isAvailable()) {
			CoinsCounter = PlayerPrefs.GetInt ("Coins");
			CoinsCounter += 5000;
			PlayerPrefs.SetInt ("Coins", CoinsCounter);
			HZVideoAd.show ();
		}

		else if (Advertisement.IsReady())
		{
			CoinsCounter = PlayerPrefs.GetInt ("Coins");
			CoinsCounter += 5000;
			PlayerPrefs.SetInt ("Coins", CoinsCounter);
			Advertisement.Show();
		} else 
		{
			VideoNot.SetActive (true);
		}
		
	}

	public void videoNotFunction()
	{
		VideoNot.SetActive (false);
	}

	/// <summary>
	/// Opens the game's store page and sets Rated to 1, which keeps StageClear from showing its
	/// rate panel again.
	/// </summary>
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntracing");
		PlayerPrefs.SetInt ("Rated", 1);
	}
}
