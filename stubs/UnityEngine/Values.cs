// Stand-in for the Unity engine, which these machines lack: the value types that the scripts in
// src/ and the start program use, with only the members that they call.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// In this stub, any axis other than 0 or 1 gives z, and there is no setter; Unity throws
		/// for an index outside 0 to 2.
		/// </summary>
		public float this[int axis] {
			get { return axis == 0 ? x : axis == 1 ? y : z; }
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {

		public static Quaternion identity {
			// Has no components here, whereas Unity's identity is (0, 0, 0, 1).
			get { return new Quaternion(); }
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color grey { get { return gray; } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public static bool operator == (Color c, Color d) {
			return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a;
		}

		public static bool operator != (Color c, Color d) {
			return !(c == d);
		}

		public override bool Equals (object other) {
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode () {
			return HashCode.Combine(r, g, b, a);
		}
	}

	public struct Ray {

		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public Collider collider;
	}

	public enum KeyCode {
		Backspace = 8,
		Escape = 27
	}
}
