// Stand-in for the AdMob plug-in: initAdmob only takes its ids; loadInterstitial makes one
// interstitial ready. Banners and native banners are slots by name, shown until removed.
using System;
using System.Collections.Generic;

namespace admob {

	public enum AdPosition { TOP_LEFT, TOP_RIGHT }

	public class AdSize {
		public readonly int width, height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}

		public static readonly AdSize Banner = new AdSize (320, 50);
	}

	public class Admob {
		static readonly Admob instance = new Admob ();
		readonly HeldAd interstitial = new HeldAd ("AdMob interstitial");

		/// <summary>The slots shown, by name, with their size and position.</summary>
		public readonly SortedDictionary<string, string> Slots = new SortedDictionary<string, string> ();

		public static Admob Instance () {
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId) {
		}

		public void loadInterstitial () {
			interstitial.Load ();
		}

		public bool isInterstitialReady () {
			return interstitial.ready;
		}

		public void showInterstitial () {
			interstitial.Show ();
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string name) {
			Slots[name] = size.width + "x" + size.height + " " + position;
			Console.WriteLine ("AdMob: " + name + " shown, " + Slots[name]);
		}

		public void showNativeBannerRelative (AdSize size, AdPosition position, int marginY, string unitId, string name) {
			showBannerRelative (size, position, marginY, name);
		}

		public void removeBanner (string name) {
			if (Slots.Remove (name))
				Console.WriteLine ("AdMob: " + name + " removed");
		}

		public void removeNativeBanner (string name) {
			removeBanner (name);
		}
	}
}
