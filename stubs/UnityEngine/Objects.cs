// Stand-in for Unity's GameObject, Component, Behaviour, MonoBehaviour and Transform. A new
// GameObject joins the loaded scene; there are no parents, so local and world space are one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get { return GetComponent<Transform> (); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Coroutines here are not tied to the script: they keep running while its object is
		/// inactive, whereas Unity stops them when the object is deactivated.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.Start (routine);
		}

		/// <summary>
		/// Writes to standard output, where Unity's print goes through Debug.Log.
		/// </summary>
		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (float x, float y, float z) {
			position = position + TransformDirection (new Vector3 (x, y, z));
		}

		/// <summary>Turns about the object's own axes, by degrees.</summary>
		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.Euler (x, y, z);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}
