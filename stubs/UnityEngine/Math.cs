// Stand-in for UnityEngine's math types (Vector2, Vector3, Quaternion, Mathf, Color, Rect, Random):
// only the members the scripts and the other stand-ins call, written from those calls.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public float magnitude => (float)Math.Sqrt (x * x + y * y);
		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDelta) {
			Vector3 gap = target - current;
			float length = gap.magnitude;
			return length <= maxDelta || length == 0 ? target : current + gap * (maxDelta / length);
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		// As in Unity, vectors closer than 1e-5 count as equal.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			float h = Mathf.Deg2Rad * 0.5f;
			return new Quaternion (0, Mathf.Sin (y * h), 0, Mathf.Cos (y * h)) * new Quaternion (Mathf.Sin (x * h), 0, 0, Mathf.Cos (x * h)) * new Quaternion (0, 0, Mathf.Sin (z * h), Mathf.Cos (z * h));
		}
		public static Quaternion Euler (Vector3 angles) => Euler (angles.x, angles.y, angles.z);

		public Vector3 eulerAngles {
			get {
				float ex = Mathf.Asin (Mathf.Clamp (-2 * (y * z - w * x), -1, 1));
				float ey = Mathf.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = Mathf.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Wrap (ex * Mathf.Rad2Deg), Wrap (ey * Mathf.Rad2Deg), Wrap (ez * Mathf.Rad2Deg));
			}
		}
		static float Wrap (float angle) => (angle % 360 + 360) % 360;

		// Turns forward onto the given direction with world up kept up.
		public static Quaternion LookRotation (Vector3 forward) {
			float length = forward.magnitude;
			// In this stub a zero direction silently gives identity. Unity also returns identity
			// but logs that the look rotation viewing vector is zero.
			if (length == 0) {
				return identity;
			}
			return Euler (-Mathf.Asin (forward.y / length) * Mathf.Rad2Deg, Mathf.Atan2 (forward.x, forward.z) * Mathf.Rad2Deg, 0);
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			Quaternion q = new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = Mathf.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Cos (float f) => (float)Math.Cos (f);
		public static float Asin (float f) => (float)Math.Asin (f);
		public static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);
		public static float Sqrt (float f) => (float)Math.Sqrt (f);
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static int Clamp (int value, int min, int max) => value < min ? min : value > max ? max : value;
		public static float Clamp01 (float value) => Clamp (value, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
		public static float MoveTowards (float current, float target, float maxDelta) =>
			Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1, 1);
		public static Color red => new Color (1, 0, 0, 1);
		public static Color black => new Color (0, 0, 0, 1);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (Vector2 position, Vector2 size) { x = position.x; y = position.y; width = size.x; height = size.y; }
		/// <summary>
		/// Here xMin and xMax are the smaller and the larger edge, so a negative width still gives
		/// a proper span and Contains accepts it. In Unity, xMin is x and xMax is x + width, and
		/// Contains(Vector3) finds no point in a rect with a negative width.
		/// </summary>
		public float xMin => Math.Min (x, x + width);
		public float xMax => Math.Max (x, x + width);
		public bool Contains (Vector3 point) => point.x >= xMin && point.x < xMax && point.y >= Math.Min (y, y + height) && point.y < Math.Max (y, y + height);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do {
					v = new Vector3 ((float)random.NextDouble () * 2 - 1, (float)random.NextDouble () * 2 - 1, (float)random.NextDouble () * 2 - 1);
				} while (v.magnitude > 1);
				return v;
			}
		}
	}
}
