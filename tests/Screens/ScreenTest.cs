using System.IO;
using System.Linq;
using UnityEngine;

// Screens: fresh plugin records and a fresh save folder per test, plus small scene builders.
public abstract class ScreenTest : GameTest
{
	protected readonly string saves = Path.Combine(Path.GetTempPath(), "screens" + System.Guid.NewGuid().ToString("N"));

	protected ScreenTest()
	{
		TapjoyAndroid.calls.Clear();
		GoogleIAB.calls.Clear();
		EasySave.folder = saves;
		EasySave.encryptionOn = false;
		EasySave.encryptionPassword = "";
	}

	protected static GUIText Text(string name, string text = "")
	{
		GUIText t = Add<GUIText>(name);
		t.text = text;
		t.font = new Font { name = name };
		return t;
	}

	// a GUITexture at viewport (0.5,0.5) covering 100x50 px, and a tap on it
	protected static GUITexture Pad(string name)
	{
		GUITexture g = Add<GUITexture>(name);
		g.transform.position = new Vector3(0.5f, 0.5f, 0f);
		g.pixelInset = new Rect(0, 0, 100, 50);
		return g;
	}

	protected static void TapPad() { Input.Tap(new Vector2(410, 250)); Engine.Frames(2); }

	protected static Moga_ControllerManager Controller(bool pro = false)
	{
		Moga_ControllerManager m = Add<Moga_ControllerManager>("MogaControllerManager");
		m.connected = true;
		m.pro = pro;
		Add<Moga_Input>("MogaInput");
		return m;
	}

	// press a key for one frame, then release it past the 0.5 s repeat gate
	protected static void Push(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame();
		Input.ReleaseKey(key);
		Engine.Run(0.5f);
	}

	protected static void ClickButton(int index)
	{
		Rect r = GUI.drawn.Where(c => c.kind == "Button").ElementAt(index).rect;
		GUI.Click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.Frame();
	}

	// what EasySave writes for data under the same settings, to compare a script's save with
	protected string Expected(string[] data)
	{
		EasySave.save(data, "expected");
		return File.ReadAllText(Path.Combine(saves, "expected"));
	}

	protected string Saved(string key) { return File.ReadAllText(Path.Combine(saves, key)); }
}
