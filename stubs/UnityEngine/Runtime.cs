// Stand-in for Unity's Time, WaitForSeconds, Coroutine, Application, PlayerPrefs, Input and
// KeyCode. PlayerPrefs are kept in memory while the program runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal double wake;
	}

	public static class Application {
		/// <summary>The level loads at the end of the frame, so the caller's next lines still run.</summary>
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		public static void Quit () {
			Console.WriteLine ("Application: quit");
			Engine.Quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Application: open " + url);
		}
	}

	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> Values = new SortedDictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return Values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>The keys that the host holds down during this frame.</summary>
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return Held.Contains (key);
		}
	}
}
