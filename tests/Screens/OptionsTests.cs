/*
 * Checks options_script: its two volume sliders, the controller rows with their colours and
 * wrap-around, the instructions scene, saving on back, and the volume_script and audio_onAwake
 * helpers. Options creates the four GUITexts the script writes to before adding the script itself.
 * Push holds a key for one frame and then waits out the 0.5 s repeat gate, so each Push counts as
 * a single step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionsTests : ScreenTest
{
	/// <summary>
	/// Gold marks the texts of the selected row, and grey marks the others.
	/// </summary>
	static readonly Color gold = new Color(1.0f, 0.9f, 0.5f, 1), grey = new Color(0.3f, 0.3f, 0.3f, 1);

	static options_script Options()
	{
		foreach (string n in new[] { "Text_volume_fx", "Text_volume_fx_title", "Text_volume_music", "Text_volume_music_title" }) Text(n);
		return Add<options_script>("options");
	}

	[Fact]
	public void SlidersStartFromStuffAndADragWritesBack()
	{
		Stuff.volume_fx = 80;
		Stuff.volume_music = 30;
		Options();
		Engine.Frame();
		// The sliders draw fx first and then music, each as a 0–1 fraction of Stuff: 80 and 30
		// read 0.8 and 0.3. A click 40% along the first slider sets fx to 40 and its text to "40",
		// leaving music at 30.
		Assert.Equal(new[] { "0.8", "0.3" }, GUI.drawn.Where(c => c.kind == "Slider").Select(c => c.text));
		Rect r = GUI.drawn.First(c => c.kind == "Slider").rect;
		GUI.Click(r.x + 0.4f * r.width, r.y + 1);
		Engine.Frames(2);
		Assert.Equal(40f, Stuff.volume_fx);
		Assert.Equal(30f, Stuff.volume_music);
		Assert.Equal("40", GameObject.Find("Text_volume_fx").guiText.text);
		Assert.Equal("30", GameObject.Find("Text_volume_music").guiText.text);
	}

	[Fact]
	public void ControllerRowsWrapAndStepTheVolumeWithinRange()
	{
		Moga_ControllerManager m = Controller();
		// With fx at 98, one right push ends at exactly 1, the top of the range. Up from row 0
		// wraps to row 3, and two downs wrap round to row 1, music, where left lowers it to 0.95.
		// On row 2, right leaves music unchanged and its title grey.
		Stuff.volume_fx = 98;
		options_script o = Options();
		Engine.Frame();
		Push(m.p1ButtonDPadRight);
		Assert.Equal(1f, o.volume_fx);
		Assert.Equal(gold, o.fx_title.material.color);
		Assert.Equal(grey, o.music_text.material.color);
		Push(m.p1ButtonDPadUp);
		Assert.Equal(3, Stuff.options_MOGA_select);
		Push(m.p1ButtonDPadDown);
		Push(m.p1ButtonDPadDown);
		Push(m.p1ButtonDPadLeft);
		Assert.Equal(0.95f, o.volume_music, 3);
		Assert.Equal(gold, o.music_title.material.color);
		Assert.Equal(grey, o.fx_text.material.color);
		Push(m.p1ButtonDPadDown);
		Push(m.p1ButtonDPadRight);
		Assert.Equal(0.95f, o.volume_music, 3);
		Assert.Equal(grey, o.music_title.material.color);
	}

	[Fact]
	public void ControllerOpensInstructionsOnRowTwo()
	{
		Moga_ControllerManager m = Controller();
		Options();
		Engine.Frame();
		Push(m.p1ButtonDPadDown);
		Push(m.p1ButtonDPadDown);
		// Pushing A on row 2 leaves the level unloaded at 0.26 s. By 0.32 s the instructions scene
		// is loaded, and Options is stored as the scene to return to.
		Input.PressKey(m.p1ButtonA);
		Engine.Run(0.26f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.06f);
		Assert.Equal("moga_pocket_instructions", Application.loadedLevelName);
		Assert.Equal("Options", Stuff.MOGA_instruction_backscene);
	}

	[Fact]
	public void BackSavesBothVolumesAndLoadsMenu()
	{
		Moga_ControllerManager m = Controller();
		Stuff.volume_fx = 60;
		Stuff.volume_music = 20;
		Options();
		Engine.Frame();
		// B writes both volumes to PlayerPrefs on the same frame, but Menu is only loaded after a
		// delay within 0.2 s.
		Input.PressKey(m.p1ButtonB);
		Engine.Frame();
		Assert.Equal(60f, PlayerPrefs.GetFloat("volume_fx"));
		Assert.Equal(20f, PlayerPrefs.GetFloat("volume_music"));
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void VolumeScriptSilencesWhileSoundIsOff()
	{
		// With sound off the listener is muted and paused. Turning sound back on unpauses it at
		// once, but the volume returns to 1 only after 0.2 s.
		Add<volume_script>("volume");
		Stuff.volume_on = false;
		Engine.Frame();
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(AudioListener.pause);
		Stuff.volume_on = true;
		Engine.Frame();
		Assert.False(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
		Engine.Run(0.2f);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AudioOnAwakePlaysOnlyWithSound(bool on)
	{
		// The clip plays in the first frame only when volume_on is true.
		Stuff.volume_on = on;
		AudioSource a = Add<AudioSource>("sound");
		a.clip = new AudioClip("beep", 1);
		a.gameObject.AddComponent<audio_onAwake>();
		Engine.Frame();
		Assert.Equal(on, a.isPlaying);
	}
}
