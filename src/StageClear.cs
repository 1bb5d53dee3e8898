/*
 * Handles reaching the finish. The first Player-tagged collider to enter this trigger gets an
 * interstitial from the first ready ad network; it also unlocks the next stage, adds that stage's
 * coin reward, and may show the rate panel. 0.2 s later it freezes all three cars, moves the end
 * light away, and swaps the main camera for the secondary cameras and effects; 3 s after that it
 * shows the complete panel. The stage number comes from MenuManager.CheckStage, and the unlock
 * keys and coins are saved in PlayerPrefs, where MenuManager reads them to hide locks and show the
 * total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using Heyzap;
using UnityEngine.UI;
using admob;

public class StageClear : MonoBehaviour {
	/// <summary>
	/// Static flag set to 1 by PlayEndSequence.
	/// </summary>
	public static int CheckComplete=0;
	public GameObject Car1;
	public GameObject EndLight;
	public GameObject MainCamera;
	public GameObject SecondaryCamera;
	public GameObject Atishbazi;
	public GameObject SecondaryCamera2;
	public GameObject SecondaryCamera3;
	public GameObject Atishbazi2;
	public GameObject Atishbazi3;
	public GameObject Car2;
	public GameObject Car3;
	public Text Reward;
	public GameObject GamePanal;
	public GameObject CompletePanal;
	public GameObject RateUsPanel;
	private int CoinsCounter;
	/// <summary>
	/// False at load; once true, further trigger entries are ignored for the life of this object.
	/// </summary>
	private bool Cleared;


	/// <summary>
	/// Starts the ad networks used when the stage is cleared, including AppLovin with an
	/// interstitial preloaded, and keeps the end cameras, effects and rate panel hidden until the
	/// finish.
	/// </summary>
	void Start () 
	{
		Advertisement.Initialize("UNITY_ADS_GAME_ID_2");
		HeyzapAds.start("HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch ();

		AppLovin.SetSdkKey ("APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();

		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();

		SecondaryCamera.SetActive (false);
		Atishbazi.SetActive (false);
		SecondaryCamera2.SetActive (false);
		Atishbazi2.SetActive (false);
		SecondaryCamera3.SetActive (false);
		Atishbazi3.SetActive (false);
		RateUsPanel.SetActive (false);
		EndLight.SetActive (true);

	}//Unity Start Method HERE

	IEnumerator DelayEndSequence()
	{
		yield return new WaitForSeconds(0.2f);
		PlayEndSequence ();
	}
	/// <summary>
	/// Only the first trigger by a Player-tagged collider clears the stage and pays the reward.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag == "Player" && !Cleared) {
			Cleared = true;

			GamePanal.SetActive (false);
			// Swaps the gameplay banner for the native ads Native2 and Native3, placed left and
			// right the opposite way round from the menu.
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native2");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 132),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_LARGE_UNIT_ID", "Native3");	
			// Shows at most one full-screen ad, trying Unity Ads, AppLovin, AdMob, the Heyzap
			// interstitial and the Heyzap video in that order. After an AppLovin interstitial,
			// another one is preloaded; if none is ready, no ad is shown.
			if(Advertisement.IsReady())
				{
					Advertisement.Show();
				}
				else if(AppLovin.IsPreloadedInterstitialVideo())
				{
					AppLovin.ShowInterstitial();
					AppLovin.PreloadInterstitial();
				} else if(admob.Admob.Instance().isInterstitialReady())
				{
					admob.Admob.Instance().showInterstitial();
				}
				else if(HZInterstitialAd.isAvailable()){
					HZInterstitialAd.show ();
				}
				else if (HZVideoAd.isAvailable()) {
				HZVideoAd.show();
			}
			


			// Each stage n sets the unlock key L(n+1), adds its reward to the saved coins and
			// writes the reward into Reward. For example, stage 2 with 10000 coins saved sets L3
			// and stores 28000. Stages 3, 5, 7, 9, 11, 13, 14 and 15 also show the rate panel
			// unless Rated is 1. A CheckStage outside 1 to 15 pays nothing and leaves Reward
			// unchanged.
			if (MenuManager.CheckStage == 1) 
			{
				PlayerPrefs.SetInt ("L2", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 12000;
				Reward.text = "12000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}

			if (MenuManager.CheckStage == 2) 
			{
				PlayerPrefs.SetInt ("L3", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 18000;
				Reward.text = "18000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}

			if (MenuManager.CheckStage == 3) 
			{ 
				PlayerPrefs.SetInt ("L4", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 25000;
				Reward.text = "25000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}
			}

			if (MenuManager.CheckStage == 4) 
			{ 
				PlayerPrefs.SetInt ("L5", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 26000;
				Reward.text = "26000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}

			if (MenuManager.CheckStage == 5) 
			{ 
				PlayerPrefs.SetInt ("L6", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 27000;
				Reward.text = "27000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}
			}
			if (MenuManager.CheckStage == 6) 
			{ 
				PlayerPrefs.SetInt ("L7", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 28000;
				Reward.text = "28000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}
			if (MenuManager.CheckStage == 7) 
			{ 
				PlayerPrefs.SetInt ("L8", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 29000;
				Reward.text = "29000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}
			} 
			if (MenuManager.CheckStage == 8) 
			{ 
				PlayerPrefs.SetInt ("L9", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 30000;
				Reward.text = "30000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}

			if (MenuManager.CheckStage == 9) 
			{ 
				PlayerPrefs.SetInt ("L10", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 30000;
				Reward.text = "30000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}

			}

			if (MenuManager.CheckStage == 10) 
			{ 
				PlayerPrefs.SetInt ("L11", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 35000;
				Reward.text = "35000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}

			if (MenuManager.CheckStage == 11) 
			{ 
				PlayerPrefs.SetInt ("L12", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 40000;
				Reward.text = "40000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}
			}
			if (MenuManager.CheckStage == 12) 
			{ 
				PlayerPrefs.SetInt ("L13", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 45000;
				Reward.text = "45000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
			}

			if (MenuManager.CheckStage == 13) 
			{ 
				PlayerPrefs.SetInt ("L14", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 50000;
				Reward.text = "50000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}
			}
			if (MenuManager.CheckStage == 14) 
			{
				PlayerPrefs.SetInt ("L15", 1);
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 55000;
				Reward.text = "55000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) 
				{
					RateUsPanel.SetActive (true);
				}

			}
			// There is no further stage to unlock, so only coins are added.
			if (MenuManager.CheckStage == 15) 
			{ 
				CoinsCounter = PlayerPrefs.GetInt ("Coins");
				CoinsCounter += 60000;
				Reward.text = "60000";
				PlayerPrefs.SetInt ("Coins", CoinsCounter);
				if (PlayerPrefs.GetInt ("Rated") != 1) {
					RateUsPanel.SetActive (true);
				}
			}


			// The end sequence plays 0.2 seconds later.
			StartCoroutine (DelayEndSequence ());
		}
	}//On Trigger Method Here

	/// <summary>
	/// Sets CheckComplete, then makes all three car bodies kinematic so physics stops moving them.
	/// It shifts the end light 200 units on each axis and switches from the main camera to the
	/// three secondary cameras with their effect objects, then waits before showing the completion
	/// panel.
	/// </summary>
	void PlayEndSequence()
	{
		CheckComplete = 1;
		Car1.GetComponent<Rigidbody>().isKinematic = true;
		Car2.GetComponent<Rigidbody>().isKinematic = true;
		Car3.GetComponent<Rigidbody>().isKinematic = true;

		EndLight.transform.position = new Vector3(EndLight.transform.position.x + 200 , EndLight.transform.position.y + 200, EndLight.transform.position.z + 200);
		MainCamera.SetActive (false);
		SecondaryCamera.SetActive (true);
		Atishbazi.SetActive (true);
		SecondaryCamera2.SetActive (true);
		Atishbazi2.SetActive (true);
		SecondaryCamera3.SetActive (true);
		Atishbazi3.SetActive (true);
		StartCoroutine (PleaseWait ());
	}

	IEnumerator PleaseWait()
	{
		// WaitForSeconds runs on scaled time, so the panel appears after 3 s of game time.
		yield return new WaitForSeconds (3f);
		CompletePanal.SetActive (true);
	}
}
