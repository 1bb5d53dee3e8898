/*
 * Sets up a stage scene. Start prepares the ad networks and the banner, shows only the car and
 * stage picked in the menu, and then plays a timed intro with its own camera and lights. The
 * public methods are UI handlers for pausing, resuming, restarting, moving on, going to the menu
 * and rating. Pause swaps the default banner for native banners named Native2 and Native3, and
 * Resume and Restart remove those banners again by name.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using System.Collections;

public class GameManager : MonoBehaviour {

	public GameObject StartUpLights;
	public GameObject GamePanal;
	public GameObject PausePanal;
	public GameObject CompletePanal;
	public GameObject FailPanal;
	public GameObject MainCamera;
	public GameObject StartUpCamera;
	public GameObject RateUsPanel;
	/// <summary>
	/// This field is static, so the value set in Next survives loading the next scene.
	/// </summary>
	public static int CheckNext;

	//StagesList . . .
	public GameObject  Stage1;
	public GameObject Stage2;
	public GameObject Stage3;
	public GameObject Stage4;
	public GameObject Stage5;
	public GameObject Stage6;
	public GameObject Stage7;
	public GameObject Stage8;
	public GameObject Stage9;
	public GameObject Stage10;
	public GameObject Stage11;
	public GameObject Stage12;
	public GameObject Stage13;
	public GameObject Stage14;
	public GameObject Stage15;
	
	//CArs List . . .
	public GameObject  Car1;
	public GameObject Car2;
	public GameObject Car3;
	public static int CheckPause = 0;

	// Use this for initialization
	void Start () {
	
		admob.Admob.Instance().removeNativeBanner ("Native2");
		admob.Admob.Instance().removeNativeBanner ("Native3");
		admob.Admob.Instance().removeNativeBanner ("Native4");
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch();
		
		AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		admob.Admob.Instance().loadInterstitial();
		
		// Every car is hidden first so that only the one matching the menu choice is shown. A
		// value other than 1 to 3 leaves all three hidden.
		Car1.SetActive (false);
		Car2.SetActive (false);
		Car3.SetActive (false);

		if (MenuManager.CheckCarSelection == 1) 
		{
			Car1.SetActive(true);
		}

		if (MenuManager.CheckCarSelection == 2) 
		{
			Car2.SetActive(true);
		}

		if (MenuManager.CheckCarSelection == 3) 
		{
			Car3.SetActive(true);
		}

		GamePanal.SetActive (true);
		PausePanal.SetActive (false);
		CompletePanal.SetActive (false);
		FailPanal.SetActive (false);

		// Stages follow the same pattern: all fifteen are hidden, then only the one equal to
		// MenuManager.CheckStage is shown. A value outside 1 to 15 leaves no stage active.
		Stage1.SetActive (false);
		Stage2.SetActive (false);
		Stage3.SetActive (false);
		Stage4.SetActive (false);
		Stage5.SetActive (false);
		Stage6.SetActive (false);
		Stage7.SetActive (false);
		Stage8.SetActive (false);
		Stage9.SetActive (false);
		Stage10.SetActive (false);
		Stage11.SetActive (false);
		Stage12.SetActive (false);
		Stage13.SetActive (false);
		Stage14.SetActive (false);
		Stage15.SetActive (false);

		if (MenuManager.CheckStage == 1) 
		{
			Stage1.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 2) 
		{
			Stage2.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 3) 
		{
			Stage3.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 4) 
		{
			Stage4.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 5) 
		{
			Stage5.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 6) 
		{
			Stage6.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 7) 
		{
			Stage7.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 8) 
		{
			Stage8.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 9) 
		{
			Stage9.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 10) 
		{
			Stage10.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 11) 
		{
			Stage11.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 12) 
		{
			Stage12.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 13) 
		{
			Stage13.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 14) 
		{
			Stage14.SetActive(true);
			
		}
		if (MenuManager.CheckStage == 15) 
		{
			Stage15.SetActive(true);
			
		}
		// The game panel turned on above is hidden again for the intro. SwitchOffStartUpLights
		// brings it back.
		GamePanal.SetActive (false);
		StartUpLights.SetActive (true);
		MainCamera.SetActive (false);
		StartUpCamera.SetActive (true);
		StartCoroutine (SwitchOffStartUpLights ());
	}

	//IEnumerator To disable the Start Up Camera and Lights . . .

	IEnumerator SwitchOffStartUpLights ()

	{

		// Timeline from Start: the main camera takes over at 3 seconds, the game panel appears at
		// 6.5 seconds, and the startup lights go off at 33 seconds.
		yield return new WaitForSeconds (3);
		MainCamera.SetActive (true);
		StartUpCamera.SetActive (false);
		yield return new WaitForSeconds (3.5f);
		GamePanal.SetActive (true);
		yield return new WaitForSeconds (26.5f);
		StartUpLights.SetActive (false);
	}


	public void Pause()
	{

		// Shows at most one full-screen ad, trying the networks in this order. If none is ready,
		// the pause goes on without an ad.
		if (Advertisement.IsReady ()) 
		{
			Advertisement.Show();
		}else if (AppLovin.IsPreloadedInterstitialVideo()) 
		{
			AppLovin.ShowInterstitial();
			AppLovin.PreloadInterstitial();	
		}else if (HZInterstitialAd.isAvailable ()) 
		{
			HZInterstitialAd.show();
		}else if(HZVideoAd.isAvailable())
		{
			HZVideoAd.show();	
		}

		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_ID_1", "Native2");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 132), admob.AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_ID_2", "Native3");

		GamePanal.SetActive (false);
		PausePanal.SetActive (true);
		CheckPause = 1;
		// The slowdown is left to DoSlow, so the game keeps running at full speed for the first
		// second after the pause panel appears.
		StartCoroutine (DoSlow ());
		
		

	}

	IEnumerator DoSlow ()
	{
		yield return new WaitForSeconds(1);
		// 0.02 runs the game at 1/50 speed rather than stopping it. A Resume within the second has
		// hidden the pause panel, and then the speed is left alone.
		if (PausePanal.activeSelf)
			Time.timeScale = 0.02f;

	}

	public void Resume()
	{

		admob.Admob.Instance().removeNativeBanner ("Native2");
		admob.Admob.Instance().removeNativeBanner ("Native3");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");

		GamePanal.SetActive (true);
		PausePanal.SetActive (false);
		// Resume restores full speed. A DoSlow that is still waiting finds the pause panel hidden.
		Time.timeScale = 1f;
	}

	public void Restart()
	{
		admob.Admob.Instance().removeNativeBanner ("Native2");
		admob.Admob.Instance().removeNativeBanner ("Native3");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");

		// Speed is reset before loading because timeScale is global and carries over into the
		// reloaded scene.
		Time.timeScale = 1f;
		Application.LoadLevel (2);
		GamePanal.SetActive (true);
		PausePanal.SetActive (false);
		CompletePanal.SetActive (false);
		FailPanal.SetActive (false);
	}

	public void Next()
	{
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.showAd ();
		// Set before the load so that it is already set when the next scene starts.
		CheckNext = 1;
		Time.timeScale = 1f;
		
		Application.LoadLevel (1);
	}

	public void MainMenu()
	{
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.showAd ();
		Application.LoadLevel (1);
		Time.timeScale = 1f;

	}

	public void RateUsOff()
	{
		RateUsPanel.SetActive (false);
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
		// The flag goes into PlayerPrefs, so it persists between sessions. RateUsOff stores
		// nothing.
		PlayerPrefs.SetInt("Rated", 1);
		
	}
}
