/*
 * Tests buttons drawn in OnGUI: each script draws a button that loads a scene when clicked, and
 * some also clear level counts, set the skin font or flip a toggle. GUI.Click sends a click at
 * screen coordinates, which the following Engine.Frame handles. MenuItem_old is a 3D menu item
 * instead, hit through the main camera by the mouse.
 */
using System;
using UnityEngine;
using Xunit;

public class GuiButtonTests : GameTest
{
	[Theory]
	[InlineData(typeof(prescreen_Next), "next_level", 540, 390, "pre_screen_level03")]
	[InlineData(typeof(prescreen_Prev), "prev_level", 100, 390, "pre_screen_level01_A")]
	[InlineData(typeof(mainmenuScript_JS), null, 320, 390, "Menu")]
	[InlineData(typeof(DemoLevel), null, 20, 450, "testscene")]
	[InlineData(typeof(DemoLevel), null, 130, 450, "testsceneragespline")]
	public void ButtonLoadsItsScene(Type script, string field, float x, float y, string scene)
	{
		Component c = new GameObject("gui").AddComponent(script);
		// The prescreen scripts take their target scene from a public field set through
		// reflection, while the other scripts pick their own scene.
		if (field != null) script.GetField(field).SetValue(c, scene);
		Engine.Frame();
		// A click 60 pixels above the button must miss, so the button's hit area is checked as
		// well.
		GUI.Click(x, y - 60);
		Engine.Frame();
		Assert.Equal("", Application.loadedLevelName);
		GUI.Click(x, y);
		Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void PostscreenNextClearsTheLevelCounts()
	{
		Stuff.level_deaths = 3; Stuff.level_kills = 9;
		var font = new Font();
		var next = Add<postscreen_Next>("next");
		next.next_level = "post_screen_level02";
		next.thefont = font;
		GUI.Click(540, 390);
		Engine.Frame();
		Assert.Equal("post_screen_level02", Application.loadedLevelName);
		// Moving on resets both level_deaths and level_kills to 0.
		Assert.Equal(0, Stuff.level_deaths + Stuff.level_kills);
		Assert.Same(font, GUI.skin.font);
	}

	[Fact]
	public void ToggleFlipsAndFontSetupSetsTheSkinFont()
	{
		var font = new Font();
		Add<button_font_setup>("fonts").thefont = font;
		var g = Add<gui_tests>("gui");
		g.mySkin = new GUISkin();
		Engine.Frame();
		Assert.Same(font, GUI.skin.font);
		Assert.Contains(GUI.drawn, d => d.text == "Built-in Button");
		GUI.Click(20, 15);
		Engine.Frame();
		// The toggle starts on, so the first click turns it off and the second turns it back on.
		Assert.False(g.toggle);
		GUI.Click(20, 15);
		Engine.Frame();
		Assert.True(g.toggle);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OldMenuItemTintsUnderTheMouseAndActsOnRelease(bool quit)
	{
		Engine.RegisterScene("Start", () => { });
		Engine.RegisterScene("Menu", () => { });
		var cam = Add<Camera>("cam");
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		var item = Add<MenuItem_old>("item");
		item.isQuitButton = quit;
		item.gameObject.AddComponent<BoxCollider>();
		Material m = item.gameObject.AddComponent<Renderer>().material;
		// The mouse at the screen centre hits the item's collider in front of the camera and tints
		// it red, and moving away turns it white.
		Input.mousePosition = new Vector3(400, 240, 0);
		Engine.Frame();
		Assert.Equal(Color.red, m.color);
		Input.mousePosition = new Vector3(10, 10, 0);
		Engine.Frame();
		Assert.Equal(Color.white, m.color);
		Input.mousePosition = new Vector3(400, 240, 0);
		// Pressing alone does nothing; the action comes on release, which either requests quit or
		// loads Menu.
		Input.SetMouseButton(0, true);
		Engine.Frame();
		Assert.Equal("", Application.loadedLevelName);
		Input.SetMouseButton(0, false);
		Engine.Frame();
		Assert.Equal(quit ? "" : "Menu", Application.loadedLevelName);
		Assert.Equal(quit, Application.quitRequested);
	}
}
