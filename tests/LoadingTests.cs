/*
 * Checks both ways out of loading: the ad screen resets the time scale, shows its Native4 slot and
 * opens scene 1 after about four seconds, while plain Loading opens scene 1 after one frame.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Player {
	[Fact]
	public void LoadingAdsShowsItsSlotForFourSecondsThenOpensTheMenu () {
		Time.timeScale = 0.02f;
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (280, 80), admob.AdPosition.TOP_RIGHT, 0, "unit", "Native1");
		Host.Start ();
		Assert.Equal ("480x320 TOP_LEFT", admob.Admob.Instance ().Slots["Native4"]);
		Assert.Equal (1f, Time.timeScale);

		// 3.9 and 4.1 seconds bracket the four-second hold.
		Run ("wait 3.9");
		Assert.Equal (0, Engine.Scene);
		Run ("wait 0.2");
		Assert.Equal (1, Engine.Scene);
		Assert.Equal ("Native2 Native3", Slots ());
		Assert.Equal ("280x80 TOP_RIGHT", admob.Admob.Instance ().Slots["Native2"]);
		Assert.Equal ("280x132 TOP_LEFT", admob.Admob.Instance ().Slots["Native3"]);
	}

	[Fact]
	public void PlainLoadingOpensTheMenuAfterItsFirstFrame () {
		Host.Start ("Loading");
		Assert.Equal (1, Engine.Scene);
	}
}
