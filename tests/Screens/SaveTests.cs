/*
 * Checks the save scripts against the per-test save folder set up by ScreenTest. Tapping the pad
 * writes Stuff.myweapon to KBgamesave.txt and reports it. save_progress_script opens a locked next
 * level and saves the level list encrypted. megalevel5_unlock sets level_B[5] from level_B[4].
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : ScreenTest
{
	[Fact]
	public void SaveTouchWritesTheWeaponAndSaysSo()
	{
		Stuff.myweapon = "Rockets";
		Text("gui_text");
		Pad("save").gameObject.AddComponent<saveScript>();
		Engine.Frame();
		TapPad();
		Assert.Equal("Rockets", File.ReadAllText(Path.Combine(saves, "KBGameSaves", "KBgamesave.txt")));
		Assert.Equal("you saved: Rockets", GameObject.Find("gui_text").guiText.text);
	}

	[Fact]
	public void ProgressOpensALockedNextLevelAndSavesItEncrypted()
	{
		Add<save_progress_script>("progress").next_level = 2;
		Engine.Frame();
		Assert.Equal("open", Stuff.level_unlocked[2]);
		Assert.True(EasySave.encryptionOn);
		// The file saved under this key must match what EasySave.save writes for the same array
		// under the same settings.
		Assert.Equal(Expected(Stuff.level_unlocked), Saved("iouew3jkdsf"));
	}

	[Theory]
	[InlineData("open")]
	[InlineData("3star")]
	public void ProgressLeavesAnOpenOrStarredLevel(string state)
	{
		Stuff.level_unlocked[4] = state;
		Add<save_progress_script>("progress").next_level = 4;
		Engine.Frame();
		Assert.Equal(state, Stuff.level_unlocked[4]);
		// An already open or starred level is kept, and nothing is written: the save folder is
		// never created.
		Assert.False(Directory.Exists(saves));
	}

	[Theory]
	[InlineData(3, 0, 5)]
	[InlineData(0, 0, 0)]
	[InlineData(5, 0, 0)]
	[InlineData(3, 2, 2)]
	public void MegaLevelFiveOpensAfterLevelFour(int four, int five, int expected)
	{
		// level_B[5] becomes 5 only when level 4 holds 3 and level 5 holds 0. A nonzero value in
		// level 5 is kept, and any other value in level 4 leaves level 5 at 0.
		Stuff.level_B[4] = four;
		Stuff.level_B[5] = five;
		Add<megalevel5_unlock>("fix");
		Engine.Frame();
		Assert.Equal(expected, Stuff.level_B[5]);
	}
}
