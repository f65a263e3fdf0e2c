// Stand-in for the Unity engine: Camera (a perspective view, Camera.main, OnPreCull) and Ray.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		bool customProjection;
		Matrix4x4 projection;

		public static Camera main { get { return Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }

		public float aspect { get { return Screen.width / (float)Screen.height; } }

		/// <summary>
		/// Once set, the matrix here is kept for the camera's life and fieldOfView no longer
		/// counts; Unity can return to the computed one through ResetProjectionMatrix, which this
		/// stub lacks.
		/// </summary>
		public Matrix4x4 projectionMatrix
		{
			get { return customProjection ? projection : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane); }
			set { projection = value; customProjection = true; }
		}

		// View space is right-handed and looks down -z, while the camera looks along its transform's +z.
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
				m.m20 = -m.m20; m.m21 = -m.m21; m.m22 = -m.m22; m.m23 = -m.m23;
				return m;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = worldToCameraMatrix.MultiplyPoint(position);
			Vector4 clip = projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
			return new Vector3((clip.x / clip.w + 1) * 0.5f, (clip.y / clip.w + 1) * 0.5f, -v.z);
		}

		// The ray starts on the near plane.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Matrix4x4 p = projectionMatrix;
			Vector3 d = transform.rotation * new Vector3((position.x / Screen.width * 2 - 1) / p.m00, (position.y / Screen.height * 2 - 1) / p.m11, 1);
			return new Ray(transform.position + d * nearClipPlane, d);
		}

		internal static void PreCullAll()
		{
			foreach (Camera c in Engine.Components<Camera>().ToList())
				if (c.enabled) c.SendMessage("OnPreCull", SendMessageOptions.DontRequireReceiver);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
}
