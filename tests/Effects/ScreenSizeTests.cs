/*
 * Sets Screen.width on either side of each threshold and checks how the screen-size scripts
 * rescale GUI texture insets, move objects and swap fonts. Each case runs one frame after adding
 * the script, so the change has to be applied by then.
 */
using UnityEngine;
using Xunit;

public class ScreenSizeTests : GameTest
{
	/// <summary>
	/// Fonts are told apart only by name, so these stubs carry just a name.
	/// </summary>
	static Font F(string name) { return new Font { name = name }; }

	[Theory]
	[InlineData(599, 1 / 1.5f)]
	[InlineData(600, 0f)]
	[InlineData(900, 0f)]
	[InlineData(901, 1.25f)]
	[InlineData(1200, 1.25f)]
	[InlineData(1201, 1.5f)]
	[InlineData(1700, 1.5f)]
	[InlineData(1701, 2f)]
	public void InsetFollowsTheWidthBand(int width, float factor)
	{
		Screen.width = width;
		var tex = Add<GUITexture>("button");
		tex.pixelInset = new Rect(1, 2, 3, 4);
		tex.gameObject.AddComponent<screensizeScript>();
		Engine.Frame();
		// A factor of 0 marks the 600 to 900 band, where the inset stays as set; otherwise the
		// expected inset is a 128x64 box centred on the origin scaled by factor, e.g. width 901
		// gives (-80, -40, 160, 80).
		Rect r = tex.pixelInset, e = factor == 0 ? new Rect(1, 2, 3, 4) : new Rect(-64 * factor, -32 * factor, 128 * factor, 64 * factor);
		// Compared to three decimals because factors such as 1/1.5 are not exact in float.
		Assert.Equal(e.x, r.x, 3);
		Assert.Equal(e.y, r.y, 3);
		Assert.Equal(e.width, r.width, 3);
		Assert.Equal(e.height, r.height, 3);
	}

	[Theory]
	[InlineData(599, 7f, 1f)]
	[InlineData(600, 2f, 1f)]
	[InlineData(1000, 2f, 1f)]
	[InlineData(1001, 2f, 5f)]
	public void BackgroundAndCustomizeMoveByWidth(int width, float z, float x)
	{
		Screen.width = width;
		var bg = new GameObject("bg");
		bg.transform.position = new Vector3(1, 1, 2);
		bg.AddComponent<screensizeScript_background>();
		var custom = new GameObject("custom");
		custom.transform.position = new Vector3(1, 1, 2);
		// Only x_position is set; the expected x is 5 above width 1000 and unchanged at or below
		// it.
		custom.AddComponent<screensizeScript_customize>().x_position = 5;
		Engine.Frame();
		Assert.Equal(new Vector3(1, 1, z), bg.transform.position);
		Assert.Equal(new Vector3(x, 1, 2), custom.transform.position);
	}

	[Theory]
	[InlineData(599, true, "small")]
	[InlineData(1600, true, "set")]
	[InlineData(1601, true, "big")]
	[InlineData(1601, false, "set")]
	public void TextFontByWidth(int width, bool hasBig, string font)
	{
		Screen.width = width;
		var text = Add<GUIText>("label");
		text.font = F("set");
		var s = text.gameObject.AddComponent<screensize_textScript>();
		s.smallFont = F("small");
		// Without a bigFont, a wide screen is expected to keep the font already on the text.
		if (hasBig) s.bigFont = F("big");
		Engine.Frame();
		Assert.Equal(font, text.font.name);
	}

	[Theory]
	[InlineData(599, true, "small")]
	[InlineData(999, true, "set")]
	[InlineData(1000, true, "tablet")]
	[InlineData(1699, true, "tablet")]
	[InlineData(1700, true, "hd")]
	[InlineData(1700, false, "tablet")]
	public void TabletTextFontByWidth(int width, bool hasHd, string font)
	{
		Screen.width = width;
		var text = Add<GUIText>("label");
		text.font = F("set");
		var s = text.gameObject.AddComponent<screensize_textScript_tablet>();
		s.smallFont = F("small");
		s.tabletFont = F("tablet");
		// Without an hdFont, width 1700 is expected to fall back to the tablet font.
		if (hasHd) s.hdFont = F("hd");
		Engine.Frame();
		Assert.Equal(font, text.font.name);
	}

	[Theory]
	[InlineData(false, "regular")]
	[InlineData(true, "xperia")]
	public void InstructionsBackgroundFillsTheScreen(bool xperia, string texture)
	{
		Stuff.Xperia = xperia;
		var tex = Add<GUITexture>("instructions");
		var bg = tex.gameObject.AddComponent<instructions_background>();
		bg.regular_texture = new Texture2D(1, 1) { name = "regular" };
		bg.xperia_texture = new Texture2D(1, 1) { name = "xperia" };
		Engine.Frame();
		// Whatever inset was there, the script is expected to set an 800x480 box centred on the
		// origin and pick the texture by Stuff.Xperia.
		Assert.Equal(new Rect(-400, -240, 800, 480), tex.pixelInset);
		Assert.Equal(texture, tex.texture.name);
	}
}
