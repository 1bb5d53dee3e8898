// Stand-in for the AppLovin ad network: the SDK calls only take the key; a preload makes one
// interstitial ready.
public static class AppLovin {
	static readonly HeldAd ad = new HeldAd ("AppLovin interstitial");

	public static void SetSdkKey (string key) {
	}

	public static void InitializeSdk () {
	}

	public static void PreloadInterstitial () {
		ad.Load ();
	}

	public static bool IsPreloadedInterstitialVideo () {
		return ad.ready;
	}

	public static void ShowInterstitial () {
		ad.Show ();
	}
}
