// Stand-in for the Unity engine: the frame loop, lifecycle, coroutines, invokes, destroys and level loads, driven by a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public string method; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public double waitUntil; public int resumeFrame; public Routine waitFor; public bool done; }
		internal class Invocation { public MonoBehaviour owner; public string method; public double time; public float repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static bool inFrame;
		internal static string pendingLevel;

		public static float frameTime = 0.02f;
		public static TextWriter log = Console.Out;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go, false);
			objects.Clear(); pendingAwake.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear();
			scenes.Clear(); sceneOrder.Clear();
			pendingLevel = null; inFrame = false; frameTime = 0.02f;
			Time.Reset(); Input.Reset(); Application.Reset(); PlayerPrefs.DeleteAll(); GUI.Reset(); AudioListener.Reset();
			Screen.width = 800; Screen.height = 480;
			Physics.ResetWorld();
			Random.Reset();
		}

		public static void RegisterScene(string name, Action build) { if (!scenes.ContainsKey(name)) sceneOrder.Add(name); scenes[name] = build; }
		public static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : "level" + index; }

		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept && !o.isPrefab).ToList()) DestroyNow(go, true);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
			AwakePending();
		}

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			return go;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		static bool InScene(GameObject go) { return !go.destroyed && !go.transform.root.gameObject.isPrefab; }
		public static IEnumerable<GameObject> SceneObjects() { return objects.Where(go => InScene(go) && go.activeInHierarchy).ToList(); }
		public static IEnumerable<T> Components<T>() where T : Component
		{
			return SceneObjects().SelectMany(go => go.components.OfType<T>().Where(c => !c.destroyed)).ToList();
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("No script class named " + name);
		}

		// lifecycle

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			if (inFrame && InScene(b.gameObject) && b.gameObject.activeInHierarchy) AwakeBehaviour(b);
			else pendingAwake.Add(b);
		}

		static void AwakeBehaviour(MonoBehaviour b)
		{
			pendingAwake.Remove(b);
			b.awoken = true;
			Call(b, "Awake", null, false);
			Call(b, "Main", null, false);
			if (b.enabled && !b.destroyed) Call(b, "OnEnable", null, false);
		}

		internal static void AwakeTree(GameObject root)
		{
			List<MonoBehaviour> all = root.GetComponentsInChildren<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in all)
				if (b.gameObject.activeInHierarchy) AwakeBehaviour(b);
				else if (!pendingAwake.Contains(b)) pendingAwake.Add(b);
		}

		static void AwakePending()
		{
			foreach (MonoBehaviour b in pendingAwake.ToList())
			{
				if (b.destroyed || !InScene(b.gameObject)) { if (b.destroyed || b.gameObject.destroyed) pendingAwake.Remove(b); continue; }
				if (b.gameObject.activeInHierarchy && !b.awoken) AwakeBehaviour(b);
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!InScene(go)) return;
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>())
			{
				if (!b.awoken) { if (nowActive && pendingAwake.Contains(b)) AwakeBehaviour(b); continue; }
				if (b.enabled) Call(b, nowActive ? "OnEnable" : "OnDisable", null, false);
				if (!nowActive) StopRoutines(b, null);
			}
		}

		static void StartPending()
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
		}

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, method, null, false);
		}

		public static void Frame()
		{
			inFrame = true;
			try
			{
				AwakePending();
				Time.Advance(frameTime);
				StartPending();
				// FixedUpdate runs exactly once per frame here, and physics steps by
				// Time.deltaTime, whatever fixedDeltaTime holds; Unity runs FixedUpdate zero or
				// more times a frame, once for each fixedDeltaTime of elapsed game time.
				Broadcast("FixedUpdate");
				Physics.Step(Time.deltaTime);
				StartPending();
				Broadcast("Update");
				StepRoutines();
				StepInvokes();
				Broadcast("LateUpdate");
				Camera.PreCullAll();
				Physics.MouseEvents();
				GUI.BeginPass();
				Broadcast("OnGUI");
				GUI.EndPass();
				foreach (var d in destroyQueue.ToList())
					if (d.Value <= Time.now + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.Key, true); }
				Input.EndFrame();
			}
			finally { inFrame = false; }
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Run(float seconds) { Frames((int)Math.Ceiling(seconds / frameTime - 1e-4)); }

		// messages

		static MethodInfo[] Lookup(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && m.DeclaringType != typeof(MonoBehaviour) && m.DeclaringType != typeof(Component)).ToArray();
				methods[key] = found;
			}
			return found;
		}

		internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
		{
			MethodInfo[] found = Lookup(b.GetType(), name);
			if (found.Length == 0) return false;
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0)) ?? found[0];
			try
			{
				object result = m.Invoke(b, Arguments(m, value));
				IEnumerator routine = result as IEnumerator;
				if (routine != null) StartRoutine(b, routine, name);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static object Invoke(MonoBehaviour b, string name, object value)
		{
			MethodInfo[] found = Lookup(b.GetType(), name);
			if (found.Length == 0) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == (value != null ? 1 : 0)) ?? found[0];
			try { return m.Invoke(b, Arguments(m, value)); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		static object[] Arguments(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return null;
			Type t = ps[0].ParameterType;
			if (value == null) return new object[] { t.IsValueType ? Activator.CreateInstance(t) : null };
			if (!t.IsInstanceOfType(value) && value is IConvertible && t.IsPrimitive) value = Convert.ChangeType(value, t);
			return new object[] { value };
		}

		// coroutines and invokes

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string method)
		{
			Routine r = new Routine { owner = owner, method = method };
			if (e == null) { r.done = true; return new Coroutine(r); }
			r.stack.Push(e);
			routines.Add(r);
			Advance(r);
			return new Coroutine(r);
		}

		static void Advance(Routine r)
		{
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); r.done = true; break; }
				if (!moved)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) r.done = true;
					continue;
				}
				object current = top.Current;
				r.resumeFrame = Time.frameCount + 1;
				if (current is IEnumerator) { r.stack.Push((IEnumerator)current); continue; }
				if (current is WaitForSeconds) r.waitUntil = Time.now + ((WaitForSeconds)current).seconds;
				else if (current is Coroutine) r.waitFor = ((Coroutine)current).routine;
				return;
			}
			routines.Remove(r);
		}

		static void StepRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.done) { routines.Remove(r); continue; }
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { r.done = true; routines.Remove(r); continue; }
				if (Time.frameCount < r.resumeFrame || Time.now + 1e-6 < r.waitUntil) continue;
				if (r.waitFor != null && !r.waitFor.done) continue;
				r.waitFor = null;
				Advance(r);
			}
		}

		internal static void StopRoutines(MonoBehaviour owner, string method)
		{
			foreach (Routine r in routines.Where(r => r.owner == owner && (method == null || r.method == method))) r.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.now + time, repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }

		static void StepInvokes()
		{
			foreach (Invocation i in invokes.ToList())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.now + 1e-6 < i.time || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
				Call(i.owner, i.method, null, false);
			}
		}

		// destruction

		internal static void ScheduleDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + t)); }

		internal static void DestroyNow(Object obj) { DestroyNow(obj, true); }
		static void DestroyNow(Object obj, bool notify)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject, notify);
				foreach (Component c in go.components.ToList()) DestroyComponent(c, notify);
				go.destroyed = true;
				go.transform.SetParentLocal(null);
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform) { DestroyNow(comp.gameObject, notify); return; }
			if (comp != null) { DestroyComponent(comp, notify); comp.gameObject.components.Remove(comp); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool notify)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (notify && b != null && b.awoken && !b.destroyed)
			{
				if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null, false);
				Call(b, "OnDestroy", null, false);
			}
			c.destroyed = true;
			pendingAwake.Remove(b);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal Engine.Routine routine;
		internal Coroutine(Engine.Routine routine) { this.routine = routine; }
	}

	public static class Time
	{
		internal static double now, real;
		static float timeScaleValue = 1f;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Advances by frameTime each frame, unscaled, rather than following the wall clock as
		/// Unity's does, so it equals Time.time only while timeScale stays 1.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return timeScaleValue; } set { timeScaleValue = Math.Max(0f, value); } }

		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScaleValue;
			now += deltaTime;
			real += frame;
			frameCount++;
		}

		internal static void Reset() { now = real = 0; deltaTime = 0; frameCount = 0; timeScaleValue = 1f; fixedDeltaTime = 0.02f; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		/// <summary>
		/// The host sets the reachability, which starts as a local network; Unity's is read-only
		/// and reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevel(int index) { Engine.pendingLevel = Engine.SceneName(index); }
		/// <summary>
		/// Only records the URL in openedURLs and opens nothing, where Unity hands it to the system
		/// to open.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); }
		/// <summary>
		/// Only sets quitRequested for the host to read; a built Unity player closes the
		/// application.
		/// </summary>
		public static void Quit() { quitRequested = true; }

		internal static void Reset()
		{
			loadedLevelName = ""; loadedLevel = -1; targetFrameRate = -1; quitRequested = false; openedURLs.Clear();
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields that the host sets, put back to 800 by 480 by Engine.Reset; in Unity they
		/// are read-only and give the real screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class SystemInfo
	{
		// This machine's own id, the same from run to run: a hash of its machine id, or of its name where it has none.
		public static readonly string deviceUniqueIdentifier = BitConverter.ToString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(
			File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName))).Replace("-", "").ToLowerInvariant();
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary, so they last until DeleteAll or the end of the
		/// process and only floats can be stored; Unity's PlayerPrefs are saved to disk and also
		/// hold ints and strings.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetFloat(string key, float value) { values[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.WriteLine(message); }
		public static void LogWarning(object message) { Engine.log.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Engine.log.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Engine.log.WriteLine("Exception: " + e); }
		/// <summary>
		/// Both draw nothing here and ignore the color, only writing a line to Engine.log; Unity
		/// draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Engine.log.WriteLine("DrawLine " + start + " " + end); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Engine.log.WriteLine("DrawRay " + start + " " + dir); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
}
