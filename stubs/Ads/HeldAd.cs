// Part of the ad networks' stand-ins: no ads are served here. A network holds at most one ad; the
// call that fetches or loads makes it ready, and a show reports the ad and uses it up.
using System;

class HeldAd {
	readonly string name;
	public bool ready;

	public HeldAd (string name) {
		this.name = name;
	}

	public void Load () {
		ready = true;
	}

	/// <summary>With no ad ready, nothing is shown.</summary>
	public void Show () {
		if (!ready)
			return;
		ready = false;
		Console.WriteLine ("Ad: " + name + " shown");
	}
}
