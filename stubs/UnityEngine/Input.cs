// Stand-in for the Unity engine: Input, fed by a host between frames (keys, named buttons and axes, touches, tilt, mouse).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
		JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
		JoystickButton18, JoystickButton19
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		static int nextFinger;

		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		// read by the scripts

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Named(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Named(name)); }
		/// <summary>
		/// An unknown button name reads false here, whereas Unity throws an ArgumentException for a
		/// button not set up in its input settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		/// <summary>
		/// An axis the host never set reads 0 here, whereas Unity throws an ArgumentException for
		/// an axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetMouseButton(int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		// fed by the host; a change takes effect in the next frame

		public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
		public static void PressButton(string buttonName) { buttonsDown.Add(buttonName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetMouseButton(int button, bool pressed)
		{
			if (pressed && !mouseHeld[button]) mouseDown[button] = true;
			if (!pressed && mouseHeld[button]) mouseUp[button] = true;
			mouseHeld[button] = pressed;
		}

		public static int BeginTouch(Vector2 position)
		{
			touchList.Add(new Touch { fingerId = nextFinger, position = position, phase = TouchPhase.Began, tapCount = 1 });
			return nextFinger++;
		}
		public static void MoveTouch(int fingerId, Vector2 position) { Change(fingerId, t => { t.deltaPosition = position - t.position; t.position = position; t.phase = TouchPhase.Moved; return t; }); }
		public static void EndTouch(int fingerId) { Change(fingerId, t => { t.phase = TouchPhase.Ended; return t; }); }
		public static void Tap(Vector2 position) { int id = BeginTouch(position); ended.Add(id); }

		static KeyCode Named(string name)
		{
			KeyCode key;
			string n = name.Replace(" ", "");
			// Spaces are dropped and case is ignored, and a name matching no key, with or without
			// an Arrow suffix, becomes KeyCode.None, so GetKey gives false where Unity throws. A
			// digit name such as "1" parses as the number 1, not Alpha1.
			return System.Enum.TryParse(n, true, out key) || System.Enum.TryParse(n + "Arrow", true, out key) ? key : KeyCode.None;
		}

		static readonly HashSet<int> ended = new HashSet<int>();

		static void Change(int fingerId, System.Func<Touch, Touch> change)
		{
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			if (i >= 0) touchList[i] = change(touchList[i]);
		}

		internal static void EndFrame()
		{
			down.Clear(); up.Clear(); buttonsDown.Clear();
			for (int b = 0; b < 3; b++) mouseDown[b] = mouseUp[b] = false;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
			{
				Touch t = touchList[i];
				t.phase = ended.Remove(t.fingerId) ? TouchPhase.Ended : TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				touchList[i] = t;
			}
		}

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); buttonsDown.Clear(); axes.Clear(); touchList.Clear(); ended.Clear();
			for (int b = 0; b < 3; b++) mouseHeld[b] = mouseDown[b] = mouseUp[b] = false;
			acceleration = Vector3.zero; mousePosition = Vector3.zero; nextFinger = 0;
		}
	}
}
