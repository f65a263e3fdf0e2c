/*
 * Tests the main menu that menubuttons builds from six UI buttons, used by touch or a Moga
 * controller. Open registers and loads a Menu scene that can add a connected controller manager,
 * pro or not. Touch taps a button near its left edge at its vertical centre, flipping y between
 * the UI and screen coordinates. A pressed button plays a click, swells and shrinks back, and its
 * scene loads when that ends, about 0.32 seconds later.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	menubuttons menu;
	Moga_ControllerManager moga;

	void Open(bool controller = false, bool pro = false)
	{
		Engine.RegisterScene("Menu", () =>
		{
			if (controller) { moga = Add<Moga_ControllerManager>("MogaControllerManager"); moga.connected = true; moga.pro = pro; }
			menu = Add<menubuttons>("menu");
			menu.gameObject.AddComponent<AudioSource>().clip = new AudioClip("click", 0.3f);
		});
		Engine.LoadScene("Menu");
		Engine.Frame();
	}

	static void Touch(UIObject b) { Input.Tap(new Vector2(b.frame.x + 4, Screen.height - b.center.y)); Engine.Frame(); }

	void Push(KeyCode key) { Input.PressKey(key); Engine.Frame(); Input.ReleaseKey(key); Engine.Frame(); }

	[Fact]
	public void PlayPlaysScalesAndLoadsCustomizeOnFirstPlay()
	{
		Open();
		Assert.Equal(6, UIButton.all.Count);
		// buttons[0] is play, and on a first play it leads to Customize_firstplay rather than
		// PlayMode.
		UIObject play = menu.buttons[0];
		Touch(play);
		Assert.True(menu.audio.isPlaying);
		Engine.Run(0.1f);
		// Scale goes above 1.3 by 0.1 seconds, below 1.2 by 0.26, and is back at 1 by 0.32, when
		// the scene loads.
		Assert.True(play.localScale.x > 1.3f);
		Engine.Run(0.16f);
		Assert.True(play.localScale.x < 1.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.Run(0.06f);
		Assert.Equal(1f, play.localScale.x);
		Assert.Equal("Customize_firstplay", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "PlayMode")]
	[InlineData(1, "WeaponStore")]
	[InlineData(2, "ShowStats")]
	[InlineData(3, "Options")]
	public void EachButtonLoadsItsScene(int button, string scene)
	{
		// first_play set to 1 skips the first-play customize screen.
		Stuff.first_play = 1;
		TapjoyAndroid.calls.Clear();
		Open();
		Touch(menu.buttons[button]);
		Engine.Run(0.32f);
		Assert.Equal(scene, Application.loadedLevelName);
		// Only the stats button asks Tapjoy for tap points.
		Assert.Equal(button == 2, TapjoyAndroid.calls.Contains("getTapPoints"));
	}

	[Fact]
	public void MoreGamesOpensThePageAndSaveExitSetsExit()
	{
		Open();
		Touch(menu.buttons[4]);
		Engine.Run(0.32f);
		// More games opens one URL and loads nothing, and save and exit sets Stuff.exit while
		// staying on Menu.
		Assert.Single(Application.openedURLs);
		Assert.False(Stuff.exit);
		Touch(menu.buttons[5]);
		Engine.Run(0.32f);
		Assert.True(Stuff.exit);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void WideScreenButtonsAreLarger()
	{
		Screen.width = 1920; Screen.height = 1080;
		Open();
		// At 1920 by 1080 every button is scaled to 1.6.
		Assert.All(menu.buttons, b => Assert.Equal(1.6f, b.localScale.x));
	}

	[Fact]
	public void ControllerMovesWrapsAndActs()
	{
		Open(controller: true);
		Assert.True(Stuff.MOGA_connected);
		Engine.Run(0.1f);
		// With a controller the selected button pulses above 1.05; left from 0 wraps to 5, and two
		// rights from 5 reach 1.
		Assert.True(menu.buttons[0].localScale.x > 1.05f);
		Push(moga.p1ButtonDPadLeft);
		Assert.Equal(5, menu.button_select_moga);
		Push(moga.p1ButtonDPadRight);
		Push(moga.p1ButtonDPadRight);
		Assert.Equal(1, menu.button_select_moga);
		Assert.True(menu.buttons[1].localScale.x > 1f);
		Push(moga.p1ButtonDPadLeft);
		// A on play with a non-pro controller shows the pocket instructions and records PlayMode
		// as the scene to return to.
		Push(moga.p1ButtonA);
		Assert.Equal("moga_pocket_instructions", Application.loadedLevelName);
		Assert.Equal("PlayMode", Stuff.MOGA_instruction_backscene);
	}

	[Theory]
	[InlineData(0, true, "moga_pro_instructions")]
	[InlineData(1, false, "PlayMode")]
	public void ControllerPlayGoesToInstructionsOnlyFirstTime(int mogaFirstPlay, bool pro, string scene)
	{
		Stuff.MOGA_first_play = mogaFirstPlay;
		Open(true, pro);
		Push(moga.p1ButtonSelect);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void ProStickRepeatsAfterHalfASecondAndBSavesAndExits()
	{
		Open(true, true);
		// Holding right moves one step at once and repeats once between 0.4 and 0.6 seconds later.
		Input.SetAxis("Horizontal", 1);
		Engine.Run(0.4f);
		Assert.Equal(1, menu.button_select_moga);
		Engine.Run(0.2f);
		Assert.Equal(2, menu.button_select_moga);
		Input.SetAxis("Horizontal", 0);
		Push(moga.p1ButtonB);
		Assert.True(Stuff.exit);
		Assert.False(menu.coroutine_started);
	}
}
