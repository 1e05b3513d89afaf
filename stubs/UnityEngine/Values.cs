// Stands in for Unity's engine, which cannot run here: a plain replacement written from what the
// game scripts call, not Unity's own code. Vectors, rounding, random numbers and saved settings.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		// Length 1, or zero for a zero vector.
		public Vector2 normalized {
			get {
				float length = (float) System.Math.Sqrt (x * x + y * y);
				return length > 0 ? new Vector2 (x / length, y / length) : new Vector2 ();
			}
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public static class Mathf {
		public static float Round (float f) {
			return (float) System.Math.Round (f);
		}
	}

	public static class Random {

		static System.Random source = new System.Random ();

		// From min up to, not including, max.
		public static int Range (int min, int max) {
			return source.Next (min, max);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		// 0 for an unknown key.
		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}
	}
}
