/*
 * Reacts to the player car's triggers and collisions by tag. Helicopter triggers start a timed
 * mode that Update reads each frame to move helicopter objects. A game-over trigger shows ads and
 * the fail panel and slows time. A collision hides a barrier object. CheckHeliActive is the shared
 * state: 0 means idle, 1 means the helicopters fly, and 2 means the still helicopter rises;
 * EndHeliMode sets it back to 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using System.Collections;

public class CarColliderScript : MonoBehaviour {

	//HeliCopter Code . .  ...
	public GameObject HelilCopter;
	public GameObject HelilCopter1;
	public GameObject HelilCopter2;
	public GameObject DrumStoper;
	public GameObject StillHeli;
	int CheckHeliActive;

	public GameObject GamePanal;
	public GameObject FailPanal;

	// Use this for initialization
	void Start () {

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch();
		
		AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		admob.Admob.Instance().loadInterstitial();

		HelilCopter.SetActive (false);
		HelilCopter1.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	if(CheckHeliActive == 1)
		{

			// Each helicopter moves 8 units per second along its own negative z axis. At 60 frames
			// per second that is about 0.13 units a frame.
			HelilCopter.transform.Translate (0, 0, -8 * Time.deltaTime);
			HelilCopter1.transform.Translate (0, 0, -8 * Time.deltaTime);
			HelilCopter2.transform.Translate (0, 0, -8 * Time.deltaTime);
		}

	if(CheckHeliActive == 2)
		{
			StillHeli.transform.Translate (0, 4 * Time.deltaTime, 0);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="HeliCopterActivator")
		{
			print ("HeliCopter Actvated . . .");
			HelilCopter.SetActive (true);
			HelilCopter1.SetActive (true);
			CheckHeliActive = 1;
			StartCoroutine( EndHeliMode());

		}

		if (col.gameObject.tag == "StillHeli") 
		{
			// The still helicopter rises at 4 units per second. The 1-second wait in EndHeliMode
			// lifts it about 4 units before the mode returns to 0.
			CheckHeliActive = 2;
			StartCoroutine(EndHeliMode());
		}

		if(col.gameObject.tag=="GameOver")
		{
			admob.Admob.Instance().removeBanner("defaultBanner");
			
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80), admob.AdPosition.TOP_LEFT, 0, "YOUR_ADMOB_NATIVE_ID_1", "Native2");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 132), admob.AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_ID_2", "Native3");
			
			// Tries one full-screen ad in this order. The last branch runs even when nothing was
			// checked as ready.
			if (HZInterstitialAd.isAvailable())
			{
				HZInterstitialAd.show();
			}else if(HZVideoAd.isAvailable())
			{
				HZVideoAd.show();
			}else if (Advertisement.IsReady ())
			{
				Advertisement.Show();
			}else
			{
				AppLovin.ShowInterstitial();
				AppLovin.PreloadInterstitial();
			}
			
			GamePanal.SetActive(false);
			FailPanal.SetActive(true);
			
			// This runs the game at 1/50 speed. Coroutine waits use scaled time, so a 15-second
			// helicopter wait that is still running would take 750 real seconds.
			Time.timeScale = 0.02f; 
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "DrumStoper1") {
			DrumStoper.SetActive(false);
						
				}
	}

/// <summary>
/// The mode is read once, when the coroutine starts. Mode 2 waits 1 second; any other mode waits 15
/// seconds and then hides all three helicopters. A later trigger starts its own coroutine, and each
/// coroutine sets the mode to 0 when its wait ends.
/// </summary>
IEnumerator EndHeliMode()
	{
		if(CheckHeliActive==2)
		{
			yield return new WaitForSeconds (1f);
			CheckHeliActive = 0;
		}else
		{
		yield return new WaitForSeconds (15f);
			CheckHeliActive = 0;
		HelilCopter.SetActive (false);
		HelilCopter1.SetActive (false);
		HelilCopter2.SetActive (false);
		}
	}
}
