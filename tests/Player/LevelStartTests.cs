/*
 * Loads a registered scene whose builder adds levelInit, then checks what levelInit resets or sets
 * in the shared Stuff state, the gravity and the time scale.
 */
using UnityEngine;
using Xunit;

public class LevelStartTests : GameTest
{
	[Theory]
	[InlineData(480, "bought", -5.9f, 150)]
	[InlineData(800, "locked", -9.81f, 100)]
	public void AwakeFillsAmmoHealthAndLivesAndClearsTheLevelCounters(int width, string healthUp, float gravity, int health)
	{
		// The screen width and the health upgrade pick the case: width 480 with 'bought' expects
		// health 150 and gravity −5.9, while 800 with 'locked' expects 100 and −9.81.
		Screen.width = width;
		Stuff.bonus_items[2] = healthUp;
		// Every counter and flag is first set to 0, 3 or true, so the asserts show that the load
		// rewrote it.
		Stuff.weapon_ammo[3] = Stuff.new_weapon_ammo[1] = Stuff.health = Stuff.lives = 0;
		Stuff.level_deaths = Stuff.level_kills = Stuff.bodycount = Stuff.shots_fired = Stuff.shots_hit = 3;
		Stuff.time_survival = Stuff.gold_deposited = Stuff.level_awarded_gold = 3;
		Stuff.level_goal = Stuff.kb_hit = true;
		Time.timeScale = 0;
		// The scene name must match the name asserted in lastlevel; the scene's builder only adds
		// levelInit.
		Engine.RegisterScene("level03", () => Add<levelInit>("init"));
		Engine.LoadScene("level03");
		Assert.Equal(Stuff.max_weapon_ammo, Stuff.weapon_ammo);
		Assert.Equal(Stuff.max_new_weapon_ammo, Stuff.new_weapon_ammo);
		Assert.Equal(new[] { health, health, 2 }, new[] { Stuff.health, Stuff.max_health, Stuff.lives });
		Assert.Equal("level03", Stuff.lastlevel);
		Assert.False(Stuff.level_goal || Stuff.kb_hit);
		Assert.Equal(0, Stuff.level_deaths + Stuff.level_kills + Stuff.bodycount + Stuff.shots_fired + Stuff.shots_hit);
		Assert.Equal(0, Stuff.time_survival + Stuff.gold_deposited + Stuff.level_awarded_gold);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(gravity, Physics.gravity.y, 3);
	}

	[Theory]
	[InlineData("survival02", "bought", 0, 3)]
	[InlineData("level02", "locked", 2, 2)]
	public void StartGivesTripleJumpAndNoLivesInSurvival(string level, string tripleJump, int lives, int jumps)
	{
		Stuff.bonus_items[1] = tripleJump;
		Engine.RegisterScene(level, () => Add<levelInit>("init"));
		Engine.LoadScene(level);
		// One frame runs after the load before lives and the jump allowance are read. A survival
		// level gives 0 lives, and 'bought' gives 3 jumps.
		Engine.Frame();
		Assert.Equal(lives, Stuff.lives);
		Assert.Equal(jumps, Stuff.bought_multijump);
	}
}
