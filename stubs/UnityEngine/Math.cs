// Stand-in for Unity's Vector3, Quaternion, Matrix4x4 and Color: degrees, left-handed, y up, and
// Euler angles applied z, then x, then y, as in Unity.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		/// <summary>
		/// Prints at most two decimals and any value that rounds to zero as 0, e.g. (1, 2, 3) and
		/// (0, 0, 0) for -0.001; Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##;-0.##;0}, {1:0.##;-0.##;0}, {2:0.##;-0.##;0})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) {
			return Axis (Vector3.up, y) * Axis (new Vector3 (1, 0, 0), x) * Axis (Vector3.forward, z);
		}

		/// <summary>Faces +z along forward with y up; a zero forward gives the identity.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.magnitude < 1e-6f)
				return identity;
			Vector3 f = forward / forward.magnitude;
			Vector3 r = Vector3.Cross (Vector3.up, f);
			r = r.magnitude < 1e-6f ? new Vector3 (1, 0, 0) : r / r.magnitude;
			Vector3 u = Vector3.Cross (f, r);
			// The rotation whose matrix has the columns r, u, f.
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		/// <summary>Degrees in 0–360 about x, y and z.</summary>
		public Vector3 eulerAngles {
			get {
				Vector3 r = this * new Vector3 (1, 0, 0), u = this * Vector3.up, f = this * Vector3.forward;
				double ex = Math.Asin (Math.Clamp (-f.y, -1, 1));
				double ey = Math.Abs (f.y) > 0.9999 ? Math.Atan2 (-r.z, r.x) : Math.Atan2 (f.x, f.z);
				double ez = Math.Abs (f.y) > 0.9999 ? 0 : Math.Atan2 (r.y, u.y);
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians) {
			// Rounds to four decimals, which Unity's eulerAngles does not, so 359.99999 comes out
			// as 0 rather than near 360.
			double d = Math.Round (radians * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d + 0.0);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// v + 2w(q×v) + 2q×(q×v)
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	/// <summary>An affine transform kept as its three axis columns and its translation.</summary>
	public struct Matrix4x4 {
		Vector3 column0, column1, column2, column3;

		public static Matrix4x4 identity {
			get { return new Matrix4x4 { column0 = new Vector3 (1, 0, 0), column1 = Vector3.up, column2 = Vector3.forward }; }
		}

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 {
				column0 = rotation * new Vector3 (scale.x, 0, 0),
				column1 = rotation * new Vector3 (0, scale.y, 0),
				column2 = rotation * new Vector3 (0, 0, scale.z),
				column3 = position
			};
		}

		public Vector3 MultiplyVector (Vector3 v) {
			return column0 * v.x + column1 * v.y + column2 * v.z;
		}

		public Vector3 MultiplyPoint (Vector3 p) {
			return MultiplyVector (p) + column3;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		/// <summary>
		/// Up to three decimals with trailing zeros dropped, e.g. RGBA(1, 0, 0, 1); Unity writes
		/// three fixed decimals.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}
}
