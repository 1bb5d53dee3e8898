// Stand-in for Unity's Animator, Rigidbody, Collider, Collision and Gizmos. Nothing is animated,
// simulated or drawn: each call reports what a player or the editor would see.
using System;

namespace UnityEngine {

	public class Animator : Behaviour {
		public string state;

		public void Play (string stateName) {
			state = stateName;
			Console.WriteLine ("Animator: " + gameObject.name + " plays " + stateName);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject { get; private set; }

		public Collision (GameObject other) {
			gameObject = other;
		}
	}

	public static class Gizmos {
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawRay (Vector3 from, Vector3 direction) {
			Console.WriteLine ("Gizmos: ray from " + matrix.MultiplyPoint (from) + " along " + matrix.MultiplyVector (direction) + " in " + color);
		}

		/// <summary>Reports the cube's centre and its three edges in world space.</summary>
		public static void DrawCube (Vector3 center, Vector3 size) {
			Console.WriteLine ("Gizmos: cube at " + matrix.MultiplyPoint (center) + " with edges "
				+ matrix.MultiplyVector (new Vector3 (size.x, 0, 0)) + " " + matrix.MultiplyVector (new Vector3 (0, size.y, 0)) + " "
				+ matrix.MultiplyVector (new Vector3 (0, 0, size.z)) + " in " + color);
		}
	}
}
