// Stand-in for the Unity engine: Matrix4x4 (column-major, acts on column vectors).
using System.Globalization;

namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m10, m20, m30;
		public float m01, m11, m21, m31;
		public float m02, m12, m22, m32;
		public float m03, m13, m23, m33;

		public float this [int row, int column] {
			get { return this [row + column * 4]; }
			set { this [row + column * 4] = value; }
		}

		public float this [int index] {
			get {
				switch (index) {
				case 0: return m00; case 1: return m10; case 2: return m20; case 3: return m30;
				case 4: return m01; case 5: return m11; case 6: return m21; case 7: return m31;
				case 8: return m02; case 9: return m12; case 10: return m22; case 11: return m32;
				case 12: return m03; case 13: return m13; case 14: return m23; case 15: return m33;
				default: throw new System.IndexOutOfRangeException ("Invalid matrix index!");
				}
			}
			set {
				switch (index) {
				case 0: m00 = value; break; case 1: m10 = value; break; case 2: m20 = value; break; case 3: m30 = value; break;
				case 4: m01 = value; break; case 5: m11 = value; break; case 6: m21 = value; break; case 7: m31 = value; break;
				case 8: m02 = value; break; case 9: m12 = value; break; case 10: m22 = value; break; case 11: m32 = value; break;
				case 12: m03 = value; break; case 13: m13 = value; break; case 14: m23 = value; break; case 15: m33 = value; break;
				default: throw new System.IndexOutOfRangeException ("Invalid matrix index!");
				}
			}
		}

		public static Matrix4x4 zero { get { return new Matrix4x4 (); } }
		public static Matrix4x4 identity { get { Matrix4x4 m = new Matrix4x4 (); m.m00 = m.m11 = m.m22 = m.m33 = 1; return m; } }

		public Vector4 GetColumn (int i) { return new Vector4 (this [0, i], this [1, i], this [2, i], this [3, i]); }
		public Vector4 GetRow (int i) { return new Vector4 (this [i, 0], this [i, 1], this [i, 2], this [i, 3]); }
		public void SetColumn (int i, Vector4 v) { for (int r = 0; r < 4; r++) this [r, i] = v [r]; }
		public void SetRow (int i, Vector4 v) { for (int c = 0; c < 4; c++) this [i, c] = v [c]; }

		public Matrix4x4 transpose {
			get {
				Matrix4x4 t = new Matrix4x4 ();
				for (int r = 0; r < 4; r++)
					for (int c = 0; c < 4; c++)
						t [r, c] = this [c, r];
				return t;
			}
		}

		public Matrix4x4 inverse {
			get {
				float[] m = new float[16], inv = new float[16];
				for (int i = 0; i < 16; i++)
					m [i] = this [i];
				inv [0] = m [5] * m [10] * m [15] - m [5] * m [11] * m [14] - m [9] * m [6] * m [15] + m [9] * m [7] * m [14] + m [13] * m [6] * m [11] - m [13] * m [7] * m [10];
				inv [4] = -m [4] * m [10] * m [15] + m [4] * m [11] * m [14] + m [8] * m [6] * m [15] - m [8] * m [7] * m [14] - m [12] * m [6] * m [11] + m [12] * m [7] * m [10];
				inv [8] = m [4] * m [9] * m [15] - m [4] * m [11] * m [13] - m [8] * m [5] * m [15] + m [8] * m [7] * m [13] + m [12] * m [5] * m [11] - m [12] * m [7] * m [9];
				inv [12] = -m [4] * m [9] * m [14] + m [4] * m [10] * m [13] + m [8] * m [5] * m [14] - m [8] * m [6] * m [13] - m [12] * m [5] * m [10] + m [12] * m [6] * m [9];
				inv [1] = -m [1] * m [10] * m [15] + m [1] * m [11] * m [14] + m [9] * m [2] * m [15] - m [9] * m [3] * m [14] - m [13] * m [2] * m [11] + m [13] * m [3] * m [10];
				inv [5] = m [0] * m [10] * m [15] - m [0] * m [11] * m [14] - m [8] * m [2] * m [15] + m [8] * m [3] * m [14] + m [12] * m [2] * m [11] - m [12] * m [3] * m [10];
				inv [9] = -m [0] * m [9] * m [15] + m [0] * m [11] * m [13] + m [8] * m [1] * m [15] - m [8] * m [3] * m [13] - m [12] * m [1] * m [11] + m [12] * m [3] * m [9];
				inv [13] = m [0] * m [9] * m [14] - m [0] * m [10] * m [13] - m [8] * m [1] * m [14] + m [8] * m [2] * m [13] + m [12] * m [1] * m [10] - m [12] * m [2] * m [9];
				inv [2] = m [1] * m [6] * m [15] - m [1] * m [7] * m [14] - m [5] * m [2] * m [15] + m [5] * m [3] * m [14] + m [13] * m [2] * m [7] - m [13] * m [3] * m [6];
				inv [6] = -m [0] * m [6] * m [15] + m [0] * m [7] * m [14] + m [4] * m [2] * m [15] - m [4] * m [3] * m [14] - m [12] * m [2] * m [7] + m [12] * m [3] * m [6];
				inv [10] = m [0] * m [5] * m [15] - m [0] * m [7] * m [13] - m [4] * m [1] * m [15] + m [4] * m [3] * m [13] + m [12] * m [1] * m [7] - m [12] * m [3] * m [5];
				inv [14] = -m [0] * m [5] * m [14] + m [0] * m [6] * m [13] + m [4] * m [1] * m [14] - m [4] * m [2] * m [13] - m [12] * m [1] * m [6] + m [12] * m [2] * m [5];
				inv [3] = -m [1] * m [6] * m [11] + m [1] * m [7] * m [10] + m [5] * m [2] * m [11] - m [5] * m [3] * m [10] - m [9] * m [2] * m [7] + m [9] * m [3] * m [6];
				inv [7] = m [0] * m [6] * m [11] - m [0] * m [7] * m [10] - m [4] * m [2] * m [11] + m [4] * m [3] * m [10] + m [8] * m [2] * m [7] - m [8] * m [3] * m [6];
				inv [11] = -m [0] * m [5] * m [11] + m [0] * m [7] * m [9] + m [4] * m [1] * m [11] - m [4] * m [3] * m [9] - m [8] * m [1] * m [7] + m [8] * m [3] * m [5];
				inv [15] = m [0] * m [5] * m [10] - m [0] * m [6] * m [9] - m [4] * m [1] * m [10] + m [4] * m [2] * m [9] + m [8] * m [1] * m [6] - m [8] * m [2] * m [5];
				float det = m [0] * inv [0] + m [1] * inv [4] + m [2] * inv [8] + m [3] * inv [12];
				Matrix4x4 res = new Matrix4x4 ();
				if (det == 0)
					return res;
				for (int i = 0; i < 16; i++)
					res [i] = inv [i] / det;
				return res;
			}
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 res = new Matrix4x4 ();
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
					res [r, c] = a [r, 0] * b [0, c] + a [r, 1] * b [1, c] + a [r, 2] * b [2, c] + a [r, 3] * b [3, c];
			return res;
		}

		public static Vector4 operator * (Matrix4x4 a, Vector4 v)
		{
			Vector4 res = new Vector4 ();
			for (int r = 0; r < 4; r++)
				res [r] = a [r, 0] * v.x + a [r, 1] * v.y + a [r, 2] * v.z + a [r, 3] * v.w;
			return res;
		}

		public Vector3 MultiplyPoint (Vector3 p)
		{
			Vector4 v = this * new Vector4 (p.x, p.y, p.z, 1);
			return new Vector3 (v.x, v.y, v.z) / v.w;
		}

		public Vector3 MultiplyPoint3x4 (Vector3 p)
		{
			return new Vector3 (m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}

		public Vector3 MultiplyVector (Vector3 p)
		{
			return new Vector3 (m00 * p.x + m01 * p.y + m02 * p.z, m10 * p.x + m11 * p.y + m12 * p.z, m20 * p.x + m21 * p.y + m22 * p.z);
		}

		public static Matrix4x4 Perspective (float fov, float aspect, float zNear, float zFar)
		{
			float cot = 1 / (float)System.Math.Tan (fov * System.Math.PI / 360);
			Matrix4x4 m = new Matrix4x4 ();
			m.m00 = cot / aspect;
			m.m11 = cot;
			m.m22 = (zFar + zNear) / (zNear - zFar);
			m.m23 = 2 * zFar * zNear / (zNear - zFar);
			m.m32 = -1;
			return m;
		}

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m = identity;
			m.SetColumn (0, (Vector4)(q * new Vector3 (s.x, 0, 0)));
			m.SetColumn (1, (Vector4)(q * new Vector3 (0, s.y, 0)));
			m.SetColumn (2, (Vector4)(q * new Vector3 (0, 0, s.z)));
			m.SetColumn (3, new Vector4 (pos.x, pos.y, pos.z, 1));
			return m;
		}

		public override string ToString ()
		{
			string s = "";
			for (int r = 0; r < 4; r++)
				s += string.Format (CultureInfo.InvariantCulture, "{0:F5}\t{1:F5}\t{2:F5}\t{3:F5}\n", this [r, 0], this [r, 1], this [r, 2], this [r, 3]);
			return s;
		}
	}
}
