// Stand-in for the Unity player's loop: the loaded scene's objects, frames, coroutines on the
// scaled clock and level loads at the end of a frame. The host fills each scene through SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float Step = 0.02f;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static int Scene;
		public static Action<int> SceneBuilder;
		public static bool Quit;

		internal static int pendingLevel = -1;
		static double clock;
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		/// <summary>Drops the scene's objects and their coroutines, then builds scene n.</summary>
		public static void Load (int n) {
			Objects.Clear ();
			coroutines.Clear ();
			started.Clear ();
			pendingLevel = -1;
			Scene = n;
			SceneBuilder (n);
		}

		public static void Frame () {
			Time.deltaTime = Step * Time.timeScale;
			clock += Time.deltaTime;
			var scripts = Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var script in scripts) {
				if (script.gameObject.activeSelf && started.Add (script))
					Send (script, "Start");
			}
			foreach (var script in scripts) {
				if (started.Contains (script) && script.enabled && script.gameObject.activeSelf)
					Send (script, "Update");
			}
			foreach (var routine in coroutines.Where (c => c.wake <= clock + 1e-6).ToList ())
				Resume (routine);
			if (pendingLevel >= 0)
				Load (pendingLevel);
		}

		/// <summary>Calls a script's message method, private or public, if it has one.</summary>
		static void Send (Component target, string method) {
			var found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke (target, null);
		}

		internal static Coroutine Start (IEnumerator routine) {
			var coroutine = new Coroutine { routine = routine };
			coroutines.Add (coroutine);
			Resume (coroutine);
			return coroutine;
		}

		static void Resume (Coroutine coroutine) {
			if (!coroutine.routine.MoveNext ()) {
				coroutines.Remove (coroutine);
				return;
			}
			var wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.wake = clock + (wait == null ? 0 : wait.seconds);
		}
	}
}
