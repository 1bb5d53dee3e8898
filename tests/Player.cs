using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch of the game would, and plays it through the example's host.
/// </summary>
public abstract class Player {
	protected Player () {
		PlayerPrefs.Values.Clear ();
		admob.Admob.Instance ().Slots.Clear ();
		Time.timeScale = 1f;
		MenuManager.CheckCarSelection = 1;
		MenuManager.CheckStage = 0;
		GameManager.CheckNext = 0;
		GameManager.CheckPause = 0;
		ChangeControl.ChangeControll = 0;
		LoadingAds.checkLoading = 0;
		StageClear.CheckComplete = 0;
	}

	/// <summary>Runs the host's commands and gives back what they printed.</summary>
	protected static string Run (params string[] commands) {
		var output = new StringWriter ();
		Console.SetOut (output);
		foreach (var command in commands)
			Host.Command (command);
		return output.ToString ();
	}

	/// <summary>The menu, started and its bars filled.</summary>
	protected static void Menu () {
		Host.Start ("Loading");
		Run ("wait 0.5");
	}

	/// <summary>The game scene, loaded with that stage and car and started.</summary>
	protected static void Game (int stage, int car = 1) {
		MenuManager.CheckStage = stage;
		MenuManager.CheckCarSelection = car;
		Host.Start ("Loading");
		Application.LoadLevel (2);
		Run ("wait 0.04");
		Assert.Equal (2, Engine.Scene);
	}

	protected static bool Shown (string name) {
		return Host.Find (name).activeSelf;
	}

	protected static void AssertShown (string shown, string hidden = "") {
		foreach (var name in shown.Split (' ', StringSplitOptions.RemoveEmptyEntries))
			Assert.True (Shown (name), name + " should be shown");
		foreach (var name in hidden.Split (' ', StringSplitOptions.RemoveEmptyEntries))
			Assert.False (Shown (name), name + " should be hidden");
	}

	/// <summary>The ad slots shown, by name.</summary>
	protected static string Slots () {
		return string.Join (" ", admob.Admob.Instance ().Slots.Keys);
	}

	protected static T Script<T> (string objectName) where T : Component {
		return Host.Find (objectName).GetComponent<T> ();
	}
}
