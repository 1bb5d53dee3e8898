// Stand-in for the StartApp ad network: init only takes its key; loadAd makes one ad ready.
namespace StartApp {

	public static class StartAppWrapper {
		static readonly HeldAd ad = new HeldAd ("StartApp");

		public static void init () {
		}

		public static void loadAd () {
			ad.Load ();
		}

		public static void showAd () {
			ad.Show ();
		}
	}
}
