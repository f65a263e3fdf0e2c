/*
 * Tests touch links that load a scene when a tap lands on their GUITexture or GUIText. Link puts a
 * texture at the viewport centre with a 100 by 50 pixel inset, then runs one frame so the script
 * can start. TapAt sends one tap and runs a frame.
 */
using System;
using UnityEngine;
using Xunit;

public class TouchLinkTests : GameTest
{
	static GameObject Link(Type script)
	{
		var go = new GameObject("link");
		go.transform.position = new Vector3(0.5f, 0.5f, 0);
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		go.AddComponent(script);
		Engine.Frame();
		return go;
	}

	static void TapAt(float x, float y) { Input.Tap(new Vector2(x, y)); Engine.Frame(); }

	[Theory]
	[InlineData(typeof(playScript), "LoadLevel")]
	[InlineData(typeof(saveexitScript), "Exit")]
	[InlineData(typeof(showstatsScript), "ShowStats")]
	public void TouchOnTheTextureLoadsItsScene(Type script, string scene)
	{
		Link(script);
		// The inset starts at the texture's screen position, so a tap just left of it at 390
		// misses and one at 410 hits.
		TapAt(390, 250);
		Engine.Frame();
		Assert.Equal("", Application.loadedLevelName);
		TapAt(410, 250);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void TryAgainClearsTheLevelCountsAndReloadsTheLastLevel()
	{
		Stuff.lastlevel = "level03";
		Stuff.level_deaths = 2; Stuff.level_kills = 7;
		Link(typeof(tryagainScript));
		// Try again reloads lastlevel and sets level_deaths and level_kills back to 0.
		TapAt(410, 260);
		Assert.Equal("level03", Application.loadedLevelName);
		Assert.Equal(0, Stuff.level_deaths + Stuff.level_kills);
	}

	[Fact]
	public void TouchOnTheTextLoadsItsLevelStringOnce()
	{
		var t = Add<GUIText>("level2");
		t.text = "Level 2";
		t.transform.position = new Vector3(0.1f, 0.9f, 0);
		t.gameObject.AddComponent<loadlevel_text>().levelString = "pre_screen_level02";
		Engine.Frame();
		// A tap at x 160 misses the text's area, and one at 100 hits it.
		TapAt(160, 420);
		Assert.Equal("", Application.loadedLevelName);
		// The text is kept across the load so the second tap still reaches it; the scene stays
		// pre_screen_level02 afterwards, so the link fires only once.
		UnityEngine.Object.DontDestroyOnLoad(t);
		TapAt(100, 420);
		Assert.Equal("pre_screen_level02", Application.loadedLevelName);
		t.GetComponent<loadlevel_text>().levelString = "level02";
		TapAt(100, 420);
		Assert.Equal("pre_screen_level02", Application.loadedLevelName);
	}
}
