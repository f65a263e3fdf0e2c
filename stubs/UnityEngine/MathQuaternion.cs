// Stand-in for the Unity engine: Quaternion (Euler order Z, then X, then Y; degrees).
using System.Globalization;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public struct Quaternion
	{
		const float Deg2Rad = (float)(System.Math.PI / 180), Rad2Deg = (float)(180 / System.Math.PI);

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			if (n == Vector3.zero)
				return identity;
			float h = angle * Deg2Rad * 0.5f, s = (float)System.Math.Sin (h);
			return new Quaternion (n.x * s, n.y * s, n.z * s, (float)System.Math.Cos (h));
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles {
			get {
				float m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y), m12 = 2 * (y * z - w * x);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float ex, ey, ez;
				if (System.Math.Abs (m12) < 0.99999f) {
					ex = (float)System.Math.Asin (-m12);
					ey = (float)System.Math.Atan2 (m02, m22);
					ez = (float)System.Math.Atan2 (m10, m11);
				} else {
					float m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
					ex = (float)(m12 < 0 ? System.Math.PI / 2 : -System.Math.PI / 2);
					ey = (float)System.Math.Atan2 (-m20, m00);
					ez = 0;
				}
				return new Vector3 (Wrap (ex * Rad2Deg), Wrap (ey * Rad2Deg), Wrap (ez * Rad2Deg));
			}
			set { this = Euler (value); }
		}

		static float Wrap (float a)
		{
			a %= 360;
			if (a < 0)
				a += 360;
			return a >= 360 ? 0 : a + 0f;
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			// A zero forward returns identity silently here. Unity also returns identity but logs
			// a message about the zero viewing vector.
			if (f == Vector3.zero)
				return identity;
			Vector3 r = Vector3.Cross (upwards, f);
			if (r.sqrMagnitude < 1e-10f)
				r = Vector3.Cross (System.Math.Abs (f.y) > 0.5f ? new Vector3 (0, 0, -f.y) : Vector3.up, f);
			r.Normalize ();
			Vector3 u = Vector3.Cross (f, r);
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float t = m00 + m11 + m22, s;
			if (t > 0) {
				s = (float)System.Math.Sqrt (t + 1) * 2;
				return new Quaternion ((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, s / 4);
			}
			if (m00 > m11 && m00 > m22) {
				s = (float)System.Math.Sqrt (1 + m00 - m11 - m22) * 2;
				return new Quaternion (s / 4, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			}
			if (m11 > m22) {
				s = (float)System.Math.Sqrt (1 + m11 - m00 - m22) * 2;
				return new Quaternion ((m01 + m10) / s, s / 4, (m12 + m21) / s, (m02 - m20) / s);
			}
			s = (float)System.Math.Sqrt (1 + m22 - m00 - m11) * 2;
			return new Quaternion ((m02 + m20) / s, (m12 + m21) / s, s / 4, (m10 - m01) / s);
		}

		static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Normalized (float x, float y, float z, float w)
		{
			float m = (float)System.Math.Sqrt (x * x + y * y + z * z + w * w);
			return m < 1e-10f ? identity : new Quaternion (x / m, y / m, z / m, w / m);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			if (Dot (a, b) < 0)
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			return Normalized (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			float d = Dot (a, b);
			if (d < 0) {
				d = -d;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			if (d > 0.9995f)
				return Lerp (a, b, t);
			double th = System.Math.Acos (d), sn = System.Math.Sin (th);
			float wa = (float)(System.Math.Sin ((1 - t) * th) / sn), wb = (float)(System.Math.Sin (t * th) / sn);
			return Normalized (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		public static float Angle (Quaternion a, Quaternion b)
		{
			float d = System.Math.Min (System.Math.Abs (Dot (a, b)), 1);
			return d > 1 - 1e-6f ? 0 : (float)System.Math.Acos (d) * 2 * Rad2Deg;
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public static bool operator == (Quaternion a, Quaternion b) { return Dot (a, b) > 0.999999f; }
		public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}
}
