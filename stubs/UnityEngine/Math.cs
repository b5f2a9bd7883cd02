// Stands in for Unity's engine here: vectors, rotations and random numbers.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static bool operator == (Vector3 a, Vector3 b) {
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 v && this == v;
		}

		public override int GetHashCode () {
			return (x, y, z).GetHashCode ();
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Turns v by the rotation: v + 2w(q x v) + 2q x (q x v).
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float tx = 2 * (q.y * v.z - q.z * v.y);
			float ty = 2 * (q.z * v.x - q.x * v.z);
			float tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3 (v.x + q.w * tx + q.y * tz - q.z * ty,
				v.y + q.w * ty + q.z * tx - q.x * tz,
				v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public static class Random {
		static System.Random rng = new System.Random ();

		/// <summary>
		/// The maximum is left out.
		/// </summary>
		public static int Range (int min, int max) {
			return max > min ? rng.Next (min, max) : min;
		}

		/// <summary>
		/// The maximum is kept in.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * rng.Next (0x1000001) / 0x1000000;
		}

		/// <summary>
		/// An evenly drawn rotation (Shoemake's method).
		/// </summary>
		public static Quaternion rotation {
			get {
				double u = rng.NextDouble (), a = 2 * Math.PI * rng.NextDouble (), b = 2 * Math.PI * rng.NextDouble ();
				double s = Math.Sqrt (1 - u), t = Math.Sqrt (u);
				return new Quaternion ((float)(s * Math.Sin (a)), (float)(s * Math.Cos (a)), (float)(t * Math.Sin (b)), (float)(t * Math.Cos (b)));
			}
		}
	}
}
