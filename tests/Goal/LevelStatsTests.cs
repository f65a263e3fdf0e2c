/*
 * Tests the LevelStats scene, which reads the level's counts from Stuff when it loads, shows them
 * as text, grades the level, opens the next one and writes saves. GoalKit.Stats prepares the scene
 * and returns a value that GoalKit.Saves later turns into the list of save files written. Story,
 * mega (B_) and survival levels are covered, each through the Stuff fields that scene reads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelStatsTests : GameTest
{
	/// <summary>
	/// The index equals the grade: 0 is open and 1 to 4 are star counts, in the string form
	/// level_unlocked uses.
	/// </summary>
	static readonly string[] Stars = { "open", "1star", "2star", "3star", "4star" };

	[Fact]
	public void StoryLevelResultsAreShownGradedAndSaved()
	{
		string saves = GoalKit.Stats();
		Stuff.lastlevel = "level03";
		// 500 kills are capped, because total_kills ends at 400, so the 22 already counted plus
		// the 378 shown make 400; 45 of 60 shots is 75%, and the 283 gold equals 378 times 0.75
		// rounded down.
		Stuff.level_kills = 500;
		Stuff.total_kills = 22;
		Stuff.level_deaths = 1;
		Stuff.shots_fired = 60;
		Stuff.shots_hit = 45;
		Engine.LoadScene("LevelStats");
		Assert.Equal(400, Stuff.total_kills);
		Assert.Equal(new[] { "378", "400", "1", "60", "45", "75%", "283 Gold Coins" },
			new[] { "EnemyKills", "TotalKills", "PlayerDeaths", "ShotsFired", "ShotsHit", "Accuracy", "GoldAwarded" }.Select(GoalKit.Text));
		Assert.Equal("4star", Stuff.level_unlocked[3]);
		Assert.Equal("open", Stuff.level_unlocked[4]);
		string[] files = GoalKit.Saves(saves);
		Assert.Equal(2, files.Length);
		// Neither save file may hold the new 4star grade or the 400 total.
		Assert.DoesNotContain(files, f => f.Contains("4star") || f.Contains("400"));
	}

	/// <summary>
	/// Negative kills show as 0 and add nothing to total_kills, five hits from one shot cap
	/// accuracy at 100%, and zero shots give 0%.
	/// </summary>
	[Theory]
	[InlineData(-5, 0, 0, "0", "0%", "0 Gold Coins")]
	[InlineData(10, 1, 5, "10", "100%", "10 Gold Coins")]
	public void KillsAndAccuracyStayInRange(int kills, int fired, int hit, string shown, string accuracy, string gold)
	{
		GoalKit.Stats();
		Stuff.level_kills = kills;
		Stuff.total_kills = 7;
		Stuff.shots_fired = fired;
		Stuff.shots_hit = hit;
		Engine.LoadScene("LevelStats");
		Assert.Equal(shown, GoalKit.Text("EnemyKills"));
		Assert.Equal(7 + int.Parse(shown), Stuff.total_kills);
		Assert.Equal(accuracy, GoalKit.Text("Accuracy"));
		Assert.Equal(gold, GoalKit.Text("GoldAwarded"));
	}

	// Grades: 0 open, 1 to 4 stars; a mega level keeps them in level_B with 5 for open.
	[Theory]
	[InlineData("level02", 0, false, 0, 1)]
	[InlineData("level02", 0, false, 2, 2)]
	[InlineData("level02", 1, false, 1, 2)]
	[InlineData("level02", 1, true, 3, 3)]
	[InlineData("level02", 2, true, 2, 3)]
	[InlineData("level02", 2, true, 4, 4)]
	[InlineData("level08", 2, false, 3, 4)]
	[InlineData("B_level03", 1, false, 0, 2)]
	[InlineData("B_level03", 0, false, 3, 3)]
	[InlineData("B_level08", 2, true, 0, 3)]
	public void LivesLeftGradeTheLevelAndOpenTheNext(string level, int lives, bool hit, int before, int after)
	{
		GoalKit.Stats();
		// The level number is the name's last digit, so these rows cover levels 2, 3 and 8.
		bool mega = level.StartsWith("B_");
		int n = level[level.Length - 1] - '0';
		if (mega) Stuff.level_B[n] = before == 0 ? 5 : before;
		else Stuff.level_unlocked[n] = Stars[before];
		Stuff.lastlevel = level;
		// In these rows the new grade is lives left plus one, with a fourth star only for 2 lives
		// and no kb_hit, and a lower new grade never replaces a higher one already stored.
		Stuff.lives = lives;
		Stuff.kb_hit = hit;
		Engine.LoadScene("LevelStats");
		// The next level must open, except after level 8, where level_B[9] stays 0 and
		// level_unlocked[9] stays locked.
		if (mega)
			Assert.Equal(new[] { after, n < 8 ? 5 : 0 }, new[] { Stuff.level_B[n], Stuff.level_B[n + 1] });
		else
			Assert.Equal(new[] { Stars[after], n < 8 ? "open" : "locked" }, new[] { Stuff.level_unlocked[n], Stuff.level_unlocked[n + 1] });
	}

	/// <summary>
	/// Survival adds level_kills to time_survival, so 120 seconds plus 30 kills makes 150. Against
	/// a best of 140 this becomes the new best and an extra save file is written; against 200 the
	/// best stays and only the total is shown.
	/// </summary>
	[Theory]
	[InlineData("survival01", 140, 150, "New Best Time!!   150s")]
	[InlineData("survival03", 200, 200, "Total Time:   150s")]
	public void SurvivalAddsKillsToTheTimeAndKeepsTheBest(string level, int best, int bestAfter, string shown)
	{
		string saves = GoalKit.Stats();
		int n = level[level.Length - 1] - '0';
		Stuff.lastlevel = level;
		Stuff.best_times[n] = best;
		Stuff.time_survival = 120;
		Stuff.level_kills = 30;
		Engine.LoadScene("LevelStats");
		Assert.EndsWith("120s  +  Level Score:  30", GoalKit.Text("LevelComplete"));
		Assert.Equal(150, Stuff.time_survival);
		Assert.Equal(bestAfter, Stuff.best_times[n]);
		Assert.Equal(shown, GoalKit.Text("BestTime"));
		Assert.Equal(best < 150 ? 2 : 1, GoalKit.Saves(saves).Length);
	}
}
