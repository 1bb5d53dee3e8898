// Stand-in for the Heyzap ad network: start only takes its key; each fetch makes one ad ready.
namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		public static void start (string publisherId, int flags) {
		}
	}

	public static class HZVideoAd {
		static readonly HeldAd ad = new HeldAd ("Heyzap video");

		public static void fetch () {
			ad.Load ();
		}

		public static bool isAvailable () {
			return ad.ready;
		}

		public static void show () {
			ad.Show ();
		}
	}

	public static class HZInterstitialAd {
		static readonly HeldAd ad = new HeldAd ("Heyzap interstitial");

		public static void fetch () {
			ad.Load ();
		}

		public static bool isAvailable () {
			return ad.ready;
		}

		public static void show () {
			ad.Show ();
		}
	}
}
