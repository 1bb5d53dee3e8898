/*
 * Shows a full-screen native loading ad, then loads scene index 1. On the first load it waits 4
 * seconds and swaps the loading ad for the two smaller home-menu ads; later loads go to scene 1
 * right away.
 */
using UnityEngine;
using System.Collections;

public class LoadingAds : MonoBehaviour 
{
	/// <summary>
	/// Static, so it keeps its value across scene loads: 0 until the first load has run, 1
	/// afterwards.
	/// </summary>
	public static int checkLoading = 0;
	void Start ()
	{
		 admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(480, 320),admob.AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_LOADING_UNIT_ID", "Native4");	
		// WaitForSeconds runs on scaled time, so restoring a scale of 1 lets the 4 second wait
		// below finish.
		Time.timeScale = 1f;
	}

	void Update () 
	{

		StartCoroutine (LevelLoading ());

	}
	
	IEnumerator LevelLoading()
	{

		if (checkLoading == 0) {
			print ("Waiting for Loading . . . ");
			yield return new WaitForSeconds (4f);
			print ("Loading New Menu Level");
			admob.Admob.Instance().removeNativeBanner("Native1");
			admob.Admob.Instance().removeNativeBanner("Native2");
			admob.Admob.Instance().removeNativeBanner("Native3");
			admob.Admob.Instance().removeNativeBanner("Native4");	
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 80),admob.AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_SMALL_UNIT_ID", "Native2");
			admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 132),admob.AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_LARGE_UNIT_ID", "Native3");		
			Application.LoadLevel (1);
			checkLoading = 1;
		} else 
		{
			Application.LoadLevel (1);
		}
	}
	public void StartApp()
	{

	}

}
