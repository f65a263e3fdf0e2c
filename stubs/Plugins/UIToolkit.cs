// Stand-in for the UI toolkit's sprite buttons (UIObject, UIButton, UIAnimation, Easing): blank placeholder buttons of a fixed size that take the touches beginning on them and animate their scale.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIObject
{
	public Vector3 localScale = Vector3.one;
	public Vector2 position;	// top-left corner of the unscaled rect, pixels from the screen's top-left
	public Vector2 size = new Vector2(128, 64);
	public bool centered;	// after centerize() it scales about its center, else about its top-left

	// The rect on screen, scaled, in pixels from the screen's top-left.
	public Rect frame
	{
		get
		{
			float w = size.x * Math.Abs(localScale.x), h = size.y * Math.Abs(localScale.y);
			return centered ? new Rect(position.x + (size.x - w) / 2, position.y + (size.y - h) / 2, w, h) : new Rect(position.x, position.y, w, h);
		}
	}

	// The rect's center, in pixels from the screen's top-left (a touch there is at (x, Screen.height - y) in the engine's Input).
	public Vector2 center
	{
		get { Rect r = frame; return new Vector2(r.x + r.width / 2, r.y + r.height / 2); }
	}

	public UIAnimation scaleFromTo(float duration, Vector3 from, Vector3 to, Func<float, float> easing)
	{
		UIAnimation ani = new UIAnimation { target = this, duration = duration, from = from, to = to, easing = easing };
		localScale = from;
		UIToolkitDriver.Get().animations.Add(ani);
		return ani;
	}
}

public class UIButton : UIObject
{
	static List<UIButton> live = new List<UIButton>();

	// The live buttons; they go with the scene (the driver object) they were made in.
	public static List<UIButton> all
	{
		get { if (UIToolkitDriver.current == null) live.Clear(); return live; }
	}

	public event Action<UIButton> onTouchDown;

	public static UIButton create(string imageFile, string highlightedImageFile, int x, int y)
	{
		UIToolkitDriver.Get();
		UIButton b = new UIButton { position = new Vector2(x, y) };
		all.Add(b);
		return b;
	}

	public void positionFromBottomLeft(float fromBottom, float fromLeft)
	{
		position = new Vector2(fromLeft * Screen.width, Screen.height * (1 - fromBottom) - size.y);
	}

	public void positionFromTopRight(float fromTop, float fromRight)
	{
		position = new Vector2(Screen.width * (1 - fromRight) - size.x, fromTop * Screen.height);
	}

	public void positionFromBottomRight(float fromBottom, float fromRight)
	{
		position = new Vector2(Screen.width * (1 - fromRight) - size.x, Screen.height * (1 - fromBottom) - size.y);
	}

	public void centerize()
	{
		centered = true;
	}

	internal void TouchDown()
	{
		if (onTouchDown != null)
			onTouchDown(this);
	}
}

public class UIAnimation
{
	public bool autoreverse;
	public Action onComplete;
	internal UIObject target;
	internal float duration, elapsed;
	internal Vector3 from, to;
	internal Func<float, float> easing;

	// Advances by dt; true once done (then it has called onComplete).
	internal bool Step(float dt)
	{
		elapsed += dt;
		float total = autoreverse ? 2 * duration : duration;
		if (elapsed >= total)
		{
			target.localScale = autoreverse ? from : to;
			if (onComplete != null)
				onComplete();
			return true;
		}
		float t = elapsed <= duration ? elapsed / duration : 2 - elapsed / duration;
		target.localScale = Vector3.Lerp(from, to, easing != null ? easing(t) : t);
		return false;
	}
}

public static class Easing
{
	public static class Sinusoidal
	{
		public static float easeOut(float t)
		{
			return (float)Math.Sin(t * Math.PI / 2);
		}
	}
}

// Hidden object of the current scene that runs the animations and hands the touches that begin to the buttons under them.
public class UIToolkitDriver : MonoBehaviour
{
	internal static UIToolkitDriver current;
	internal List<UIAnimation> animations = new List<UIAnimation>();

	internal static UIToolkitDriver Get()
	{
		if (current == null)
		{
			UIButton.all.Clear();
			current = new GameObject("UIToolkit").AddComponent<UIToolkitDriver>();
		}
		return current;
	}

	void Update()
	{
		foreach (UIAnimation a in animations.ToArray())
			if (a.Step(Time.deltaTime))
				animations.Remove(a);
		foreach (Touch t in Input.touches)
		{
			if (t.phase != TouchPhase.Began)
				continue;
			Vector2 p = new Vector2(t.position.x, Screen.height - t.position.y);
			foreach (UIButton b in UIButton.all.ToArray())
				if (b.frame.Contains(p))
					b.TouchDown();
		}
	}
}
