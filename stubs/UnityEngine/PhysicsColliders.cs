// Stand-in for the Unity engine: colliders (axis-aligned boxes), Rigidbody, and what contacts and rays report.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.zero; } }

		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		public Bounds bounds { get { Vector3 c, e; Box(out c, out e); return new Bounds(c, e * 2); } }

		// The world box: the local box scaled and turned by the transform, then boxed again along the world axes.
		internal void Box(out Vector3 center, out Vector3 extents)
		{
			center = transform.TransformPoint(LocalCenter);
			Vector3 s = Vector3.Scale(LocalSize, transform.lossyScale) * 0.5f;
			Quaternion r = transform.rotation;
			extents = Abs(r * new Vector3(s.x, 0, 0)) + Abs(r * new Vector3(0, s.y, 0)) + Abs(r * new Vector3(0, 0, s.z));
		}

		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public int direction = 1;

		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// The capsule is treated as its bounding box in this stub, so its corners touch things
		/// that Unity's rounded capsule would miss.
		/// </summary>
		internal override Vector3 LocalSize
		{
			get
			{
				float d = radius * 2, h = Mathf.Max(height, d);
				return new Vector3(direction == 0 ? h : d, direction == 1 ? h : d, direction == 2 ? h : d);
			}
		}
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, sleepVelocity = 0.14f;
		public bool useGravity = true, isKinematic;
		internal Vector3 force;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		internal Collision(Collider other, ContactPoint[] contacts) { collider = other; this.contacts = contacts; }

		public Collider collider { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class ControllerColliderHit
	{
		internal ControllerColliderHit(Collider other) { collider = other; }

		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
