// Stand-in for the Unity engine: Object and GameObject (scene objects, components, messages, Find, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : original as GameObject;
			// Any other Object comes back as itself rather than as a copy, unlike Unity, which
			// also clones assets such as materials.
			if (source == null) return original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = GameObject.CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			foreach (var pair in map.ToList()) if (pair.Key is Component && !(pair.Key is Transform)) GameObject.CopyFields((Component)pair.Key, (Component)pair.Value, map);
			Engine.AwakeTree(copy);
			return part != null ? (Object)map[part] : copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Component { return Engine.Components<T>().FirstOrDefault(); }
		public static Object FindObjectOfType(Type type) { return Engine.Components<Component>().FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public static Object[] FindObjectsOfType(Type type) { return Engine.Components<Component>().Where(c => type.IsInstanceOfType(c)).ToArray(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab, kept;
		bool activeSelfValue = true;
		Transform transformValue;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transformValue = (Transform)AttachNew(typeof(Transform));
			Engine.Register(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
		}
		/// <summary>
		/// Only this object's own flag is set here, unlike Unity, which also sets the active state
		/// of every child.
		/// </summary>
		public void SetActiveRecursively(bool value) { SetActive(value); }

		/// <summary>
		/// A tag that is not defined just compares unequal in this stub, whereas Unity logs an
		/// error for it.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		Component AttachNew(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			Component c = AttachNew(type);
			// as a scene's serialized component has them: empty arrays where public ones are unset
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			Engine.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		/// <summary>
		/// Children are included whether active or not here, unlike Unity, whose default skips
		/// inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && Engine.Call(b, methodName, value, true)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		/// <summary>
		/// Every level here sends with DontRequireReceiver, so no error is logged even when no
		/// component in the tree receives the message, whereas Unity with RequireReceiver logs one.
		/// </summary>
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.children.ToList()) child.gameObject.BroadcastMessage(methodName, value, options);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject go in Engine.SceneObjects())
					if (go.name == parts[0] && (!name.StartsWith("/") || go.transform.parent == null))
					{
						Transform found = go.transform.Find(parts[1]);
						if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
					}
				return null;
			}
			return Engine.SceneObjects().FirstOrDefault(go => go.name == name);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined gives null here, or an empty array in the next method, whereas
		/// Unity throws for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.SceneObjects().FirstOrDefault(go => go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(go => go.tag == tag).ToArray(); }

		internal static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = copy.AttachNew(c.GetType());
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Copies every instance field, public or private, whereas Unity's Instantiate carries
			// over only serialized fields and leaves the rest at their defaults.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).enabledValue = ((Behaviour)from).enabledValue;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Object || value is string || value.GetType().IsValueType || value is Delegate) return value;
			if (value is Array)
			{
				Array src = (Array)value;
				Array copy = Array.CreateInstance(src.GetType().GetElementType(), src.Length);
				map[value] = copy;
				for (int i = 0; i < src.Length; i++) copy.SetValue(CopyValue(src.GetValue(i), map), i);
				return copy;
			}
			if (!value.GetType().IsDefined(typeof(SerializableAttribute), false)) return value;
			object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			map[value] = clone;
			foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				f.SetValue(clone, CopyValue(f.GetValue(value), map));
			return clone;
		}
	}
}
