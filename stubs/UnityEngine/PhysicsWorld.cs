// Stand-in for the Unity engine: Physics, a plain world of axis-aligned boxes (gravity, push-out, contact messages, rays) and the mouse events.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Physics
	{
		const float Skin = 0.01f;
		public const int AllLayers = ~0;
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static bool[,] ignoredLayers = new bool[32, 32];
		static HashSet<Pair> ignoredPairs = new HashSet<Pair>();
		static Dictionary<Pair, bool> touching = new Dictionary<Pair, bool>();
		static Collider mouseOver, mousePressed;

		struct Pair : System.IEquatable<Pair>
		{
			public readonly Collider a, b;
			public Pair(Collider a, Collider b) { this.a = a; this.b = b; }
			public bool Equals(Pair o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b) || ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a); }
			public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
		}

		internal static void ResetWorld()
		{
			gravity = new Vector3(0, -9.81f, 0);
			ignoredLayers = new bool[32, 32];
			ignoredPairs.Clear();
			touching.Clear();
			mouseOver = mousePressed = null;
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (collider1 == null || collider2 == null) return;
			if (ignore) ignoredPairs.Add(new Pair(collider1, collider2));
			else ignoredPairs.Remove(new Pair(collider1, collider2));
		}

		static bool Ignored(Collider a, Collider b)
		{
			return ignoredLayers[a.gameObject.layer, b.gameObject.layer] || ignoredPairs.Contains(new Pair(a, b));
		}

		static List<Collider> Live() { return Engine.Components<Collider>().Where(c => c.enabled).ToList(); }
		static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static Vector3 Axis(int i) { return i == 0 ? Vector3.right : i == 1 ? Vector3.up : Vector3.forward; }

		// Moves the non-kinematic rigidbodies, pushes them out of solid colliders, then sends the contact messages.
		internal static void Step(float dt)
		{
			if (dt <= 0) return;
			List<Collider> all = Live();
			foreach (Rigidbody body in Engine.Components<Rigidbody>().ToList())
			{
				if (body.isKinematic) continue;
				Vector3 v = body.velocity;
				if (body.useGravity) v += gravity * dt;
				v += body.force / body.mass * dt;
				body.force = Vector3.zero;
				body.transform.position += v * dt;
				foreach (Collider own in all)
				{
					if (own.gameObject != body.gameObject || own.isTrigger) continue;
					foreach (Collider other in all)
					{
						if (other.gameObject == body.gameObject || other.isTrigger || Ignored(own, other)) continue;
						Vector3 c, e, oc, oe;
						own.Box(out c, out e);
						other.Box(out oc, out oe);
						int axis = -1;
						float least = float.MaxValue;
						for (int i = 0; i < 3; i++)
						{
							float overlap = Get(e, i) + Get(oe, i) - Mathf.Abs(Get(c, i) - Get(oc, i));
							if (overlap <= 0) { axis = -1; break; }
							if (overlap < least) { least = overlap; axis = i; }
						}
						if (axis < 0) continue;
						float side = Get(c, axis) >= Get(oc, axis) ? 1 : -1;
						body.transform.position += Axis(axis) * (side * least);
						if (Get(v, axis) * side < 0) v -= Axis(axis) * Get(v, axis);
					}
				}
				body.velocity = v;
			}
			Contacts(all);
		}

		// Collision messages need a non-kinematic rigidbody on one side, trigger messages any rigidbody or a character controller.
		static void Contacts(List<Collider> all)
		{
			int n = all.Count;
			Vector3[] centers = new Vector3[n], extents = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				all[i].Box(out centers[i], out extents[i]);
				bodies[i] = all[i].attachedRigidbody;
			}
			var now = new Dictionary<Pair, bool>();
			var messages = new List<System.Action>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || Ignored(a, b)) continue;
					bool trigger = a.isTrigger || b.isTrigger, ca = a is CharacterController, cb = b is CharacterController;
					bool reported = trigger ? bodies[i] != null || bodies[j] != null || ca || cb : Dynamic(bodies[i]) || Dynamic(bodies[j]);
					if (!reported && (trigger || !ca && !cb)) continue;
					Vector3 d = centers[i] - centers[j], reach = extents[i] + extents[j] + Vector3.one * Skin;
					if (Mathf.Abs(d.x) > reach.x || Mathf.Abs(d.y) > reach.y || Mathf.Abs(d.z) > reach.z) continue;
					// This is sent on each step in which the boxes touch within the skin, whereas
					// Unity sends it only from a CharacterController.Move call that hits the
					// collider.
					if (!trigger && ca) messages.Add(() => a.SendMessage("OnControllerColliderHit", new ControllerColliderHit(b), SendMessageOptions.DontRequireReceiver));
					if (!trigger && cb) messages.Add(() => b.SendMessage("OnControllerColliderHit", new ControllerColliderHit(a), SendMessageOptions.DontRequireReceiver));
					if (!reported) continue;
					Pair pair = new Pair(a, b);
					now[pair] = trigger;
					string name = (trigger ? "OnTrigger" : "OnCollision") + (touching.ContainsKey(pair) ? "Stay" : "Enter");
					if (trigger) Send(messages, a, b, name, b, a);
					else
					{
						Vector3 lo = Max(centers[i] - extents[i], centers[j] - extents[j]), hi = Min(centers[i] + extents[i], centers[j] + extents[j]);
						int axis = 0;
						for (int k = 1; k < 3; k++) if (Get(hi - lo, k) < Get(hi - lo, axis)) axis = k;
						Vector3 normal = Axis(axis) * (Get(d, axis) >= 0 ? 1 : -1), point = (lo + hi) * 0.5f;
						Send(messages, a, b, name, new Collision(b, new[] { new ContactPoint { point = point, normal = normal } }),
							new Collision(a, new[] { new ContactPoint { point = point, normal = -normal } }));
					}
				}
			// A pair that stops touching gets Exit; one whose side was destroyed or disabled is dropped silently.
			var live = new HashSet<Collider>(all, ReferenceEqualityComparer.Instance);
			foreach (var old in touching)
				if (!now.ContainsKey(old.Key) && live.Contains(old.Key.a) && live.Contains(old.Key.b))
				{
					if (old.Value) Send(messages, old.Key.a, old.Key.b, "OnTriggerExit", old.Key.b, old.Key.a);
					else Send(messages, old.Key.a, old.Key.b, "OnCollisionExit", new Collision(old.Key.b, new ContactPoint[0]), new Collision(old.Key.a, new ContactPoint[0]));
				}
			touching = now;
			foreach (System.Action m in messages) m();
		}

		static bool Dynamic(Rigidbody body) { return body != null && !body.isKinematic; }
		static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z)); }
		static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z)); }

		static void Send(List<System.Action> messages, Collider a, Collider b, string name, object toA, object toB)
		{
			messages.Add(() => a.SendMessage(name, toA, SendMessageOptions.DontRequireReceiver));
			messages.Add(() => b.SendMessage(name, toB, SendMessageOptions.DontRequireReceiver));
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (RaycastHit h in Cast(origin, Vector3.zero, direction, maxDistance, layerMask))
				if (!found || h.distance < hitInfo.distance) { hitInfo = h; found = true; }
			return found;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
		}

		// Sweeps the box around the capsule; a collider it overlaps at the start is hit at distance 0, at point zero.
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float distance, int layerMask)
		{
			Vector3 d = point2 - point1;
			Vector3 half = new Vector3(Mathf.Abs(d.x), Mathf.Abs(d.y), Mathf.Abs(d.z)) * 0.5f + Vector3.one * radius;
			return Cast((point1 + point2) * 0.5f, half, direction, distance, layerMask, true).ToArray();
		}

		// Slab test of a box of half size `half` moving from origin against every collider box; boxes it starts in are hit only when `overlaps` is set.
		static List<RaycastHit> Cast(Vector3 origin, Vector3 half, Vector3 direction, float distance, int layerMask, bool overlaps = false)
		{
			var hits = new List<RaycastHit>();
			if (direction.magnitude < 1e-5f) return hits;
			Vector3 dir = direction.normalized;
			foreach (Collider c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 cc, ce;
				c.Box(out cc, out ce);
				float enter = 0, exit = distance;
				int axis = -1;
				for (int i = 0; i < 3; i++)
				{
					float o = Get(origin, i) - Get(cc, i), e = Get(ce, i) + Get(half, i), di = Get(dir, i);
					if (Mathf.Abs(di) < 1e-6f) { if (Mathf.Abs(o) > e) exit = -1; continue; }
					float t1 = (-e - o) / di, t2 = (e - o) / di;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > enter) { enter = t1; axis = i; }
					if (t2 < exit) exit = t2;
				}
				if (axis < 0 && !overlaps || enter > exit) continue;
				RaycastHit hit = new RaycastHit();
				hit.point = axis < 0 ? Vector3.zero : Max(cc - ce, Min(cc + ce, origin + dir * enter));
				hit.normal = axis < 0 ? -dir : Axis(axis) * (Get(dir, axis) > 0 ? -1 : 1);
				hit.distance = enter;
				hit.collider = c;
				hits.Add(hit);
			}
			return hits;
		}

		// OnMouseEnter/Exit for the collider under the mouse as seen through Camera.main; OnMouseUp to the one pressed.
		internal static void MouseEvents()
		{
			Camera cam = Camera.main;
			Collider over = null;
			RaycastHit hit;
			if (cam != null)
			{
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				if (Raycast(ray.origin, ray.direction, out hit, cam.farClipPlane)) over = hit.collider;
			}
			if (over != mouseOver)
			{
				if (mouseOver != null) mouseOver.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
				if (over != null) over.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
				mouseOver = over;
			}
			// A press only records the collider here, and no OnMouseDown, OnMouseOver or
			// OnMouseDrag is sent, though Unity sends all three.
			if (Input.GetMouseButtonDown(0)) mousePressed = over;
			if (Input.GetMouseButtonUp(0))
			{
				if (mousePressed != null) mousePressed.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mousePressed = null;
			}
		}
	}
}
