// Stand-in for the Unity engine's plain value types (UnityEngine: Vector2, Vector3, Quaternion, Color, Rect,
// Mathf, Random, Time, KeyCode). A plain replacement so that the game's scripts run without Unity; not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
	}

	/// <summary>
	/// As in Unity: Euler builds the quaternion from the half angles as given (no sign is normalised), applying z,
	/// then x, then y; eulerAngles reads back angles in [0, 360).
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Euler (float ex, float ey, float ez)
		{
			double hx = ex * Mathf.Deg2Rad / 2, hy = ey * Mathf.Deg2Rad / 2, hz = ez * Mathf.Deg2Rad / 2;
			double cx = Math.Cos (hx), sx = Math.Sin (hx), cy = Math.Cos (hy), sy = Math.Sin (hy), cz = Math.Cos (hz), sz = Math.Sin (hz);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				double sinX = Math.Max (-1, Math.Min (1, 2 * (w * x - y * z)));
				double ax = Math.Asin (sinX);
				double ay = Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3 (Wrap (ax), Wrap (ay), Wrap (az));
			}
		}

		static float Wrap (double radians)
		{
			float d = (float)(radians * Mathf.Rad2Deg) % 360f;
			if (d < 0)
				d += 360f;
			return d >= 360f ? 0f : d;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
		/// <summary>
		/// Components must match exactly here, whereas Unity's Color equality allows a tiny
		/// difference, as its Vector4 comparison does.
		/// </summary>
		public static bool operator == (Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator != (Color p, Color q) { return !(p == q); }
		public override bool Equals (object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode () { return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode () ^ a.GetHashCode (); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp (v, 0f, 1f); }
		public static float MoveTowards (float current, float target, float maxDelta)
		{
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
		public static float DeltaAngle (float current, float target)
		{
			float d = (target - current) % 360f;
			if (d > 180f)
				d -= 360f;
			if (d <= -180f)
				d += 360f;
			return d;
		}
		public static float MoveTowardsAngle (float current, float target, float maxDelta)
		{
			return MoveTowards (current, current + DeltaAngle (current, target), maxDelta);
		}
		public static float Abs (float v) { return Math.Abs (v); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static float Tan (float f) { return (float)Math.Tan (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();

		public static void InitState (int seed) { rng = new System.Random (seed); }

		/// <summary>The maximum is left out, as in Unity; an empty range gives min.</summary>
		public static int Range (int min, int max) { return max > min ? min + rng.Next (max - min) : min; }

		/// <summary>Both ends are included, as in Unity.</summary>
		public static float Range (float min, float max)
		{
			double t = rng.Next (int.MaxValue) / (double)(int.MaxValue - 1);
			return (float)(min + (max - min) * Math.Min (1.0, t));
		}
	}

	/// <summary>One frame is 1/30 s (the game sets targetFrameRate 30); deltaTime and time are scaled by timeScale.</summary>
	public static class Time
	{
		public const float frameTime = 1f / 30f;
		public static float timeScale = 1f;
		public static float deltaTime { get { return frameTime * timeScale; } }
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		Escape
	}

	public class SerializeField : Attribute
	{
	}
}
