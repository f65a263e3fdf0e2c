/*
 * Tests the level select scenes LoadLevel, LoadLevel2 and LoadSurvival: unlock marks and star
 * textures on the level buttons, button flashing, and moving through levels with a Moga
 * controller. Open registers a scene that builds a connected controller manager, its input and a
 * row of buttons, then loads it and keeps moga and buttons for the test. Push presses a controller
 * key for one frame and releases it for another. Stuff.loadlevels_MOGA_select holds the selected
 * row, and rows past the level buttons lead to PlayMode and Menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
	Moga_ControllerManager moga;
	GUITexture[] buttons;

	/// <summary>
	/// Named textures let the test read which star image each button shows.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D(64, 64) { name = name }; }

	[Theory]
	[InlineData("LoadLevel")]
	[InlineData("LoadLevel2")]
	public void UnlockShowsOpenAndStarredLevels(string scene)
	{
		// Story level 2 gets 3 stars and mega level 2 grade 3, while every other level keeps its
		// default.
		Stuff.level_unlocked[2] = "3star";
		Stuff.level_B[2] = 3;
		levelunlockScript u = null;
		Engine.RegisterScene(scene, () =>
		{
			for (int i = 1; i <= 8; i++) { Add<GUITexture>("button_loadlevel_" + i); Add<GUITexture>("stars" + i); }
			u = Add<levelunlockScript>("unlock");
			u.level_on = Tex("on"); u.star_1 = Tex("1"); u.star_2 = Tex("2"); u.star_3 = Tex("3"); u.star_4 = Tex("4"); u.star_5 = Tex("5");
		});
		Engine.LoadScene(scene);
		Engine.Frame();
		string shown = string.Join(",", Enumerable.Range(1, 8).Select(i =>
			(GameObject.Find("button_loadlevel_" + i).guiTexture.texture == u.level_on ? "on" : "-") + GameObject.Find("stars" + i).guiTexture.texture.name));
		// Expected: level 1 open with star_5, level 2 open with 3 stars, and the rest not open
		// with star_5.
		Assert.Equal(string.Join(",", Enumerable.Range(1, 8).Select(i => i == 2 ? "on3" : i == 1 ? "on5" : "-5")), shown);
	}

	[Theory]
	[InlineData(false, "LoadLevel")]
	[InlineData(false, "LoadLevel2")]
	[InlineData(true, "LoadLevel")]
	public void FlashOnlyOnOpenLevelsWithoutController(bool controller, string scene)
	{
		Stuff.MOGA_connected = controller;
		Engine.LoadScene(scene);
		var a = Add<GUITexture>("a"); a.gameObject.AddComponent<button_flash>().levelInteger = 1;
		var b = Add<GUITexture>("b"); b.gameObject.AddComponent<button_flash>().levelInteger = 2;
		Engine.Frames(3);
		float r = a.color.r;
		Engine.Frames(3);
		// The red channel changes between frames only when no controller is connected, and the
		// button for level 2, which is not open, is dimmed to alpha 0.5.
		Assert.Equal(!controller, r != a.color.r);
		Assert.Equal(0.5f, b.color.a);
	}

	void Open(string scene, int count)
	{
		Engine.RegisterScene(scene, () =>
		{
			moga = Add<Moga_ControllerManager>("MogaControllerManager");
			moga.connected = true;
			Add<Moga_Input>("MogaInput");
			buttons = Enumerable.Range(0, count).Select(i => Add<GUITexture>("level" + i)).ToArray();
			// Three buttons means the survival screen and its script; otherwise one array serves
			// as both the story row and the mega row.
			if (count == 3) Add<button_Flasher_control_survival_level>("control").survivallevel_button = buttons;
			else
			{
				var c = Add<button_Flasher_control>("control");
				c.storylevel_button = c.megalevel_button = buttons;
			}
		});
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	void Push(char key)
	{
		KeyCode k = key == 'U' ? moga.p1ButtonDPadUp : key == 'D' ? moga.p1ButtonDPadDown : key == 'L' ? moga.p1ButtonDPadLeft
			: key == 'R' ? moga.p1ButtonDPadRight : key == 'A' ? moga.p1ButtonA : key == 'S' ? moga.p1ButtonSelect : moga.p1ButtonB;
		// Press and release each get their own frame, so the script sees the key go down and then
		// up.
		Input.PressKey(k); Engine.Frame(); Input.ReleaseKey(k); Engine.Frame();
	}

	[Fact]
	public void ControllerPicksAnOpenLevelAndLoadsItsPrescreen()
	{
		// With level 2 open, right moves from row 0 to 1, and another right goes back to 0 because
		// level 3 is not open.
		Stuff.level_unlocked[2] = "open";
		Open("LoadLevel", 8);
		Push('R');
		Assert.Equal(1, Stuff.loadlevels_MOGA_select);
		Engine.Frames(3);
		// The selected button flashes at full alpha while every other button stays mid gray.
		Assert.Equal(1f, buttons[1].color.a);
		Assert.NotEqual(0.5f, buttons[1].color.r);
		Assert.All(buttons.Where((b, i) => i != 1), b => Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), b.color));
		Push('R');
		Assert.Equal(0, Stuff.loadlevels_MOGA_select);
		Push('R');
		Push('A');
		// A on level 2 loads pre_screen_level02 after a delay between 0.1 and 0.2 seconds.
		Engine.Run(0.1f);
		Assert.Equal("LoadLevel", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("pre_screen_level02", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(false, 0, 'D', 8)]
	[InlineData(false, 8, 'U', 0)]
	[InlineData(false, 8, 'L', 8)]
	[InlineData(false, 8, 'R', 0)]
	[InlineData(true, 0, 'D', 4)]
	[InlineData(true, 5, 'D', 8)]
	[InlineData(true, 6, 'D', 9)]
	[InlineData(true, 9, 'U', 4)]
	[InlineData(true, 3, 'U', 9)]
	[InlineData(true, 9, 'L', 8)]
	public void DpadMovesBetweenRows(bool allOpen, int from, char key, int to)
	{
		if (allOpen) for (int i = 1; i <= 8; i++) Stuff.level_unlocked[i] = "open";
		Open("LoadLevel", 8);
		Stuff.loadlevels_MOGA_select = from;
		Push(key);
		Assert.Equal(to, Stuff.loadlevels_MOGA_select);
	}

	[Theory]
	[InlineData("LoadLevel", 0, 'A', "pre_screen_level01_A")]
	[InlineData("LoadLevel", 7, 'S', "pre_screen_level08")]
	[InlineData("LoadLevel2", 3, 'A', "B_level04")]
	[InlineData("LoadLevel2", 8, 'A', "PlayMode")]
	[InlineData("LoadLevel2", 9, 'S', "Menu")]
	[InlineData("LoadLevel", 4, 'B', "PlayMode")]
	public void ButtonsLoadTheSelectedRow(string scene, int row, char key, string loads)
	{
		Open(scene, 8);
		Stuff.loadlevels_MOGA_select = row;
		Push(key);
		Engine.Run(0.2f);
		Assert.Equal(loads, Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalControllerMovesFlashesAndLoads()
	{
		Open("LoadSurvival", 3);
		// Three rights from row 0 stop at row 2, the last survival level.
		Push('R'); Push('R'); Push('R');
		Assert.Equal(2, Stuff.loadlevels_MOGA_select);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), buttons[0].color);
		Assert.Equal(1f, buttons[2].color.a);
		Push('A');
		// A loads the survival level at once, with no delay.
		Assert.Equal("survival03", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 'D', 3, "PlayMode")]
	[InlineData(2, 'D', 4, "Menu")]
	[InlineData(4, 'U', 2, "survival03")]
	[InlineData(3, 'L', 3, "PlayMode")]
	[InlineData(1, 'L', 0, "survival01")]
	[InlineData(2, 'L', 1, "survival02")]
	[InlineData(4, 'R', 4, "Menu")]
	[InlineData(3, 'U', 0, "survival01")]
	[InlineData(3, 'B', 3, "PlayMode")]
	public void SurvivalRowsAndLoads(int from, char key, int to, string loads)
	{
		Open("LoadSurvival", 3);
		Stuff.loadlevels_MOGA_select = from;
		Push(key);
		Assert.Equal(to, Stuff.loadlevels_MOGA_select);
		if (key != 'B') Push('A');
		Assert.Equal(loads, Application.loadedLevelName);
	}
}
