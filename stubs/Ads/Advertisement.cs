// Stand-in for the Unity Ads network: Initialize makes one video ad ready.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static readonly HeldAd ad = new HeldAd ("Unity Ads video");

		public static void Initialize (string gameId) {
			ad.Load ();
		}

		public static bool IsReady () {
			return ad.ready;
		}

		public static void Show () {
			ad.Show ();
		}
	}
}
