// Stand-in for the Unity engine: Vector2, Vector3 and Vector4.
using System.Globalization;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		/// <summary>
		/// Any index other than 0 reads or writes y in this stub, unlike Unity, which throws
		/// IndexOutOfRangeException for indexes outside 0 and 1.
		/// </summary>
		public float this[int index]
		{
			get { return index == 0 ? x : y; }
			set { if (index == 0) x = value; else y = value; }
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 one { get { return new Vector2 (1, 1); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }

		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator - (Vector2 a) { return new Vector2 (-a.x, -a.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static bool operator == (Vector2 a, Vector2 b) { Vector2 d = a - b; return d.x * d.x + d.y * d.y < 1e-10f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0; }

		/// <summary>
		/// Any index other than 0 or 1 reads or writes z in this stub, unlike Unity, which throws
		/// IndexOutOfRangeException for indexes outside 0 to 2.
		/// </summary>
		public float this[int index]
		{
			get { return index == 0 ? x : index == 1 ? y : z; }
			set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize () { this = normalized; }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01 (t); return a + (b - a) * t; }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0)
				return target;
			return current + d / m * maxDistanceDelta;
		}

		public static float Angle (Vector3 from, Vector3 to)
		{
			return (float)System.Math.Acos (Mathf.Clamp (Dot (from.normalized, to.normalized), -1, 1)) * 57.29578f;
		}

		public static Vector3 Project (Vector3 vector, Vector3 onNormal)
		{
			float n = Dot (onNormal, onNormal);
			return n < 1e-20f ? zero : onNormal * (Dot (vector, onNormal) / n);
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength)
		{
			return vector.sqrMagnitude > maxLength * maxLength ? vector.normalized * maxLength : vector;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public float this [int index] {
			get {
				switch (index) {
				case 0: return x;
				case 1: return y;
				case 2: return z;
				case 3: return w;
				default: throw new System.IndexOutOfRangeException ("Invalid Vector4 index!");
				}
			}
			set {
				switch (index) {
				case 0: x = value; break;
				case 1: y = value; break;
				case 2: z = value; break;
				case 3: w = value; break;
				default: throw new System.IndexOutOfRangeException ("Invalid Vector4 index!");
				}
			}
		}

		public static implicit operator Vector4 (Vector3 v) { return new Vector4 (v.x, v.y, v.z, 0); }

		public static float Dot (Vector4 a, Vector4 b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Vector4 operator + (Vector4 a, Vector4 b) { return new Vector4 (a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
		public static Vector4 operator - (Vector4 a, Vector4 b) { return new Vector4 (a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w); }
		public static Vector4 operator * (Vector4 a, float d) { return new Vector4 (a.x * d, a.y * d, a.z * d, a.w * d); }
		public static Vector4 operator * (float d, Vector4 a) { return new Vector4 (a.x * d, a.y * d, a.z * d, a.w * d); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}
}
