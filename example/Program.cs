// The host: plays the Unity player's part. It builds the game's three scenes in place of the
// scene files, gives each script's empty public fields the scene's objects of their names, and
// reads a player's commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game through Engine: Start makes Build the SceneBuilder, so every scene load,
/// including one the game queues, is rebuilt here.
/// </summary>
public static class Host {
	static bool plainLoading;
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();

	public static void Main (string[] args) {
		Start (args);
		string line;
		// Stops at the end of input or as soon as Application.Quit has set Engine.Quit.
		while (!Engine.Quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>Loads scene 0 and runs its first frame, as the player does at launch.</summary>
	public static void Start (params string[] args) {
		plainLoading = args.Contains ("Loading");
		// Cleared before the first frame, because wait and Main stop at Quit and an earlier run
		// may have left it set.
		Engine.Quit = false;
		Engine.SceneBuilder = Build;
		Engine.Load (0);
		Engine.Frame ();
	}

	static void Build (int scene) {
		scripts.Clear ();
		if (scene == 0)
			Add (plainLoading ? typeof (Loading) : typeof (LoadingAds));
		if (scene == 1) {
			Add (typeof (MenuManager));
			Add (typeof (MenuCarRotating), "AllCars");
		}
		if (scene == 2) {
			foreach (var type in new[] { typeof (GameManager), typeof (CameraSwitch), typeof (ChangeControl), typeof (CarColliderScript), typeof (StageClear), typeof (RearLookAt), typeof (GizmoObject) })
				Add (type);
			Add (typeof (DoorOpener)).AddComponent<Animator> ();
			Add (typeof (CompletePop), "CompletePanal").AddComponent<Animator> ();
			Add (typeof (PauseAnim), "PausePanal").AddComponent<Animator> ();
			// Object makes each car now, so Wire below hands these same objects, Rigidbody
			// included, to any field of that name.
			foreach (var car in new[] { "Car1", "Car2", "Car3" })
				Object (car).AddComponent<Rigidbody> ();
		}
		// Wiring waits for every Add, so a field typed as one of this scene's scripts finds that
		// component rather than AddComponent making a second, unwired copy.
		foreach (var script in scripts)
			Wire (script);
	}

	static GameObject Add (Type script, string objectName = null) {
		var gameObject = Object (objectName ?? script.Name);
		scripts.Add ((MonoBehaviour)gameObject.AddComponent (script));
		return gameObject;
	}

	/// <summary>The scene's object of that name, made when there is none.</summary>
	static GameObject Object (string name) {
		return Find (name) ?? new GameObject (name);
	}

	public static GameObject Find (string name) {
		return Engine.Objects.FirstOrDefault (o => o.name == name);
	}

	/// <summary>In place of the scene file: each empty public field of an object or component
	/// type gets the object of the field's name, or that object's component of the field's type.</summary>
	static void Wire (MonoBehaviour script) {
		foreach (var field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			bool isObject = field.FieldType == typeof (GameObject);
			// Fields already holding a value, and fields of other than GameObject or a Component
			// type, such as float or string, are left as they are.
			if (field.GetValue (script) != null || !isObject && !typeof (Component).IsAssignableFrom (field.FieldType))
				continue;
			var target = Object (field.Name);
			// E.g. a Text field named Reward gets object Reward's Text, added if it has none.
			field.SetValue (script, isObject ? target : target.GetComponent (field.FieldType) ?? target.AddComponent (field.FieldType));
		}
	}

	public static void Command (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words.Length == 0)
				return;
			if (words[0] == "wait") {
				// Seconds become whole frames of Engine.Step: wait 2.9 gives 2.9 / 0.02 = 145
				// frames, the rounding absorbing float error; the loop ends early once the game
				// quits.
				for (int frames = (int)Math.Round (Number (words[1]) / Engine.Step); frames > 0 && !Engine.Quit; frames--)
					Engine.Frame ();
			} else if (words[0] == "key" && Enum.TryParse (words[1], out KeyCode key)) {
				Input.Held.Add (key);
				Engine.Frame ();
				Input.Held.Clear ();
			} else if (words[0] == "move" && Find (words[1]) != null) {
				Find (words[1]).transform.position = new Vector3 (Number (words[2]), Number (words[3]), Number (words[4]));
			} else if (words[0] == "show") {
				Show ();
			} else {
				Message (words);
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("Cannot read: " + line);
		}
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>A button press or a message from the engine, then one frame.</summary>
	static void Message (string[] words) {
		var name = words[0].Split ('.');
		var tag = words.Length > 1 ? words[1] : null;
		// Only a word with exactly one dot names a type and method, e.g. GameManager.Pause; the
		// type is looked up by name in the game's assembly.
		var type = name.Length == 2 ? typeof (GameManager).Assembly.GetType (name[0]) : null;
		// The first component of that type on the loaded scene's objects, in creation order.
		var script = type == null ? null : Engine.Objects.Select (o => o.GetComponent (type)).FirstOrDefault (c => c != null);
		// NonPublic reaches private methods too, as Engine.Send does for Start and Update.
		var method = script == null ? null : type.GetMethod (name[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null) {
			Console.WriteLine ("Unknown command or name: " + string.Join (" ", words));
			return;
		}
		var parameters = method.GetParameters ();
		if (parameters.Length > 0 && tag == null) {
			Console.WriteLine (words[0] + " needs a tag");
			return;
		}
		// A stage's lock lies over its button.
		var stageLock = type == typeof (MenuManager) && name[1].StartsWith ("Stage") ? Find ("Lock" + name[1].Substring (5)) : null;
		if (stageLock != null && stageLock.activeSelf) {
			Console.WriteLine (name[1] + " is locked");
			return;
		}
		// Gizmos.matrix and color are static, so each drawing starts from the defaults rather than
		// what an earlier call left.
		if (name[1] == "OnDrawGizmos") {
			Gizmos.matrix = Matrix4x4.identity;
			Gizmos.color = Color.white;
		}
		method.Invoke (script, parameters.Select (p => Other (tag, p.ParameterType)).ToArray ());
		// One frame follows so Update and due coroutines react to the call, and a level it queued
		// takes effect.
		Engine.Frame ();
	}

	/// <summary>The Collider, or the Collision, of the object that carries the tag.</summary>
	static object Other (string tag, Type type) {
		var other = Object (tag);
		// The object named by the tag also carries it as its tag, so the game's tag checks, e.g.
		// for Player, see that object.
		other.tag = tag;
		if (type == typeof (Collision))
			return new Collision (other);
		return other.GetComponent<Collider> () ?? other.AddComponent<Collider> ();
	}

	static void Show () {
		Console.WriteLine ("scene " + Engine.Scene + ", timeScale " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		foreach (var pref in PlayerPrefs.Values)
			Console.WriteLine ("PlayerPrefs " + pref.Key + " = " + pref.Value);
		Console.WriteLine ("ad slots: " + string.Join (", ", admob.Admob.Instance ().Slots.Select (s => s.Key + " " + s.Value)));
		Console.WriteLine ("steering: accelerometer " + RCC_Settings.Instance.useAccelerometerForSteering + ", wheel " + RCC_Settings.Instance.useSteeringWheelForSteering);
		foreach (var o in Engine.Objects.Where (o => o.activeSelf)) {
			var line = o.name;
			// Vector3 has no == here; comparing the rounded strings treats float noise such as
			// (0.001, -0, 0), which prints as (0, 0, 0), as no move.
			if (o.transform.position.ToString () != Vector3.zero.ToString ())
				line += " at " + o.transform.position;
			if (o.transform.rotation.eulerAngles.ToString () != Vector3.zero.ToString ())
				line += " turned " + o.transform.rotation.eulerAngles;
			if (o.GetComponent<Text> () != null)
				line += " text \"" + o.GetComponent<Text> ().text + "\"";
			if (o.GetComponent<Image> () != null)
				line += " fill " + o.GetComponent<Image> ().fillAmount.ToString ("0.##", CultureInfo.InvariantCulture);
			if (o.GetComponent<Animator> () != null && o.GetComponent<Animator> ().state != null)
				line += " animation " + o.GetComponent<Animator> ().state;
			if (o.GetComponent<Rigidbody> () != null)
				line += " kinematic " + o.GetComponent<Rigidbody> ().isKinematic;
			if (o.GetComponent<RCC_CarControllerV3> () != null)
				line += " controller " + (o.GetComponent<RCC_CarControllerV3> ().enabled ? "enabled" : "disabled");
			if (o.GetComponent<RCC_Camera> () != null && o.GetComponent<RCC_Camera> ().playerCar != null)
				line += " follows " + o.GetComponent<RCC_Camera> ().playerCar.gameObject.name;
			Console.WriteLine (line);
		}
	}
}
