// Stand-in for the Unity engine: immediate-mode GUI (OnGUI), GUIText, GUITexture and the assets they show. Nothing is drawn: a host reads what a frame shows and clicks at GUI points.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
		/// <summary>
		/// Converting a name gives a new style that carries only that name. Unity's
		/// string-to-GUIStyle conversion instead looks the name up in the current skin and returns
		/// that skin's style.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle(name); }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle box = new GUIStyle("box"), button = new GUIStyle("button"), label = new GUIStyle("label"), toggle = new GUIStyle("toggle");
	}

	public static class GUI
	{
		public class Control { public string kind, text; public Rect rect; public Color color; public override string ToString() { return kind + " \"" + text + "\" " + rect; } }

		static GUISkin skinValue, defaultSkin = new GUISkin();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2? click, pendingClick;
		static List<Control> drawing = new List<Control>();

		public static List<Control> drawn = new List<Control>();
		public static Color color = Color.white;

		public static GUISkin skin { get { return skinValue ?? defaultSkin; } set { skinValue = value; } }

		// a host's click, at a GUI point (pixels, y down), acts on the next OnGUI pass
		public static void Click(float x, float y) { pendingClick = new Vector2(x, y); }

		internal static void BeginPass() { click = pendingClick; pendingClick = null; drawing = new List<Control>(); groups.Clear(); color = Color.white; }
		internal static void EndPass() { drawn = drawing; click = null; }
		internal static void Reset() { skinValue = null; defaultSkin = new GUISkin(); pendingClick = click = null; drawn = new List<Control>(); drawing = new List<Control>(); color = Color.white; }

		static Rect Place(string kind, Rect rect, string text)
		{
			Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
			Rect placed = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
			drawing.Add(new Control { kind = kind, text = text, rect = placed, color = color });
			return placed;
		}

		static bool Clicked(Rect placed)
		{
			if (click == null || !placed.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		static string Name(Texture image) { return image == null ? "" : image.name; }

		public static void Label(Rect position, string text) { Place("Label", position, text); }
		public static void Box(Rect position, string text) { Place("Box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Place("DrawTexture", position, Name(image)); }
		public static bool Button(Rect position, string text) { return Clicked(Place("Button", position, text)); }
		public static bool Button(Rect position, Texture image) { return Clicked(Place("Button", position, Name(image))); }
		public static bool Toggle(Rect position, bool value, string text) { return Clicked(Place("Toggle", position, text)) ? !value : value; }
		/// <summary>
		/// The style argument is ignored here, and the control is recorded exactly like the
		/// unstyled toggle.
		/// </summary>
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, text); }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect placed = Place("Slider", position, value.ToString("0.##"));
			if (click == null || !placed.Contains(click.Value)) return value;
			float x = click.Value.x;
			click = null;
			return leftValue + (x - placed.x) / placed.width * (rightValue - leftValue);
		}

		public static void BeginGroup(Rect position)
		{
			Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
			groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));
		}
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
	}

	public abstract class GUIElement : Behaviour
	{
		public Vector3 ScreenPosition() { Vector3 p = transform.position; return new Vector3(p.x * Screen.width, p.y * Screen.height, 0f); }
		public abstract Rect GetScreenRect();
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Material material = new Material();

		// a plain box from the element's point: 10 px a character, 20 px a line
		public override Rect GetScreenRect()
		{
			Vector3 p = ScreenPosition();
			string[] lines = (text ?? "").Split('\n');
			float h = 20f * lines.Length;
			return new Rect(p.x, p.y - h, 10f * lines.Max(l => l.Length), h);
		}

		// the texts that a frame shows
		public static List<string> Visible() { return Engine.Components<GUIText>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)).Select(t => t.name + ": " + t.text).ToList(); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 p = ScreenPosition();
			return new Rect(p.x + pixelInset.x, p.y + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
