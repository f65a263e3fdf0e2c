// Stand-in for the Unity engine: Color, Rect, Bounds, Mathf and Random.
using System.Globalization;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1) { }

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.9215686f, 0.01568628f, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
		public static Color grey { get { return gray; } }
		public static Color clear { get { return new Color (0, 0, 0, 0); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static bool operator == (Color x, Color y)
		{
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 1e-10f;
		}
		public static bool operator != (Color x, Color y) { return !(x == y); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public bool Contains (Vector2 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
		public bool Contains (Vector3 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public bool Contains (Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}

		public bool Intersects (Bounds o)
		{
			Vector3 lo = min, hi = max, olo = o.min, ohi = o.max;
			return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
		}

		public void Encapsulate (Vector3 p)
		{
			Vector3 lo = min, hi = max;
			lo = new Vector3 (System.Math.Min (lo.x, p.x), System.Math.Min (lo.y, p.y), System.Math.Min (lo.z, p.z));
			hi = new Vector3 (System.Math.Max (hi.x, p.x), System.Math.Max (hi.y, p.y), System.Math.Max (hi.z, p.z));
			center = (lo + hi) * 0.5f;
			extents = (hi - lo) * 0.5f;
		}

		public void Encapsulate (Bounds b) { Encapsulate (b.min); Encapsulate (b.max); }
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Epsilon = float.Epsilon;

		public static float Abs (float f) { return System.Math.Abs (f); }
		public static int Abs (int i) { return System.Math.Abs (i); }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp (int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01 (float v) { return Clamp (v, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }

		public static float Max (float a, float b) { return a > b ? a : b; }
		public static int Max (int a, int b) { return a > b ? a : b; }
		public static float Min (float a, float b) { return a < b ? a : b; }
		public static int Min (int a, int b) { return a < b ? a : b; }

		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Sin (float f) { return (float)System.Math.Sin (f); }
		public static float Cos (float f) { return (float)System.Math.Cos (f); }
		public static float Tan (float f) { return (float)System.Math.Tan (f); }
		public static float Atan2 (float y, float x) { return (float)System.Math.Atan2 (y, x); }
		public static float Sqrt (float f) { return (float)System.Math.Sqrt (f); }
		public static float Pow (float f, float p) { return (float)System.Math.Pow (f, p); }
		public static float Round (float f) { return (float)System.Math.Round (f); }
		public static int RoundToInt (float f) { return (int)System.Math.Round (f); }
		public static float Floor (float f) { return (float)System.Math.Floor (f); }
		public static int FloorToInt (float f) { return (int)System.Math.Floor (f); }
		public static float Ceil (float f) { return (float)System.Math.Ceiling (f); }
		public static int CeilToInt (float f) { return (int)System.Math.Ceiling (f); }

		public static float Repeat (float t, float length) { return Clamp (t - Floor (t / length) * length, 0, length); }
		public static float PingPong (float t, float length) { t = Repeat (t, length * 2); return length - Abs (t - length); }

		public static float MoveTowards (float current, float target, float maxDelta)
		{
			return Abs (target - current) <= maxDelta ? target : current + Sign (target - current) * maxDelta;
		}

		public static bool Approximately (float a, float b)
		{
			return Abs (b - a) < Max (1e-6f * Max (Abs (a), Abs (b)), Epsilon * 8);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0 here, and again by Reset, so every run draws the same sequence. Unity
		/// seeds its generator differently on each run unless a seed is set.
		/// </summary>
		static System.Random rng = new System.Random (0);

		public static int seed { set { rng = new System.Random (value); } }

		internal static void Reset () { rng = new System.Random (0); }

		/// <summary>
		/// NextDouble stays below 1, so value never reaches 1.0 here, whereas Unity's Random.value
		/// can return 1.0.
		/// </summary>
		public static float value { get { return (float)rng.NextDouble (); } }

		/// <summary>
		/// Likewise, max itself is never returned here, unlike Unity's float Range, which includes
		/// max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)rng.NextDouble () * (max - min); }
		public static int Range (int min, int max) { return min < max ? rng.Next (min, max) : min; }

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
					if (v.sqrMagnitude <= 1)
						return v;
				}
			}
		}

		public static Vector2 insideUnitCircle {
			get {
				while (true) {
					Vector2 v = new Vector2 (Range (-1f, 1f), Range (-1f, 1f));
					if (v.x * v.x + v.y * v.y <= 1)
						return v;
				}
			}
		}
	}
}
