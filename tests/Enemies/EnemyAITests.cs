/*
 * Checks AImovement on a test floor: the idle, walk, attack and death cycle, turning at obstacles
 * and ledges, hit recovery, boss and spawner bookkeeping, deactivation by distance, and jump pads.
 * Scenes come from EnemyKit, which places a "KillerBean" player and an enemy at given x positions;
 * most tests set random_stop_chance to 0 so walking is not interrupted at random. Several checks
 * read the static Stuff counters and flags that the AI updates.
 */
using System;
using UnityEngine;
using Xunit;
using static EnemyKit;

public class EnemyAITests : GameTest
{
	[Fact]
	public void WaitsWalksSeesRunsAttacksThenDiesAndGoes()
	{
		Floor();
		var player = Player(8);
		var ai = Enemy(0);
		ai.random_stop_chance = 0;
		// Timeline: idle through 0.9 s, walking at x speed 2 by 1.4 s, and after 3 more seconds it
		// has spotted the player at x 8, closed within 2 units and is attacking.
		Engine.Run(0.9f);
		Assert.Equal(aiStates.Idle, ai.current_mode);
		Engine.Run(0.5f);
		Assert.Equal(aiStates.Walking, ai.current_mode);
		Assert.Equal(2, ai.rigidbody.velocity.x, 3);
		Engine.Run(3);
		Assert.Equal(player, ai.attack_target);
		Assert.Equal(aiStates.Attack, ai.current_mode);
		Assert.Equal(ai.return_ani_ID("Attack"), ai.current_animation());
		Assert.True(player.transform.position.x - ai.transform.position.x < 2);

		// 25 damage kills a fresh enemy; death should retag it, move it to layer 15, remove the
		// gun child and raise the kill, body and hit counters once each.
		ai.SendMessage("apply_damage", 25f);
		Engine.Frame();
		Assert.Equal(aiStates.Dead, ai.current_mode);
		Assert.Equal("Untagged", ai.tag);
		Assert.Equal(15, ai.gameObject.layer);
		Assert.Null(ai.transform.Find("gun"));
		Assert.Equal(1, Stuff.level_kills);
		Assert.Equal(1, Stuff.bodycount);
		Assert.Equal(1, Stuff.shots_hit);
		Engine.Run(2.1f);
		// A destroyed Unity object converts to false, so this checks the body is removed within
		// about 2 s.
		Assert.False(ai);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Theory]
	[InlineData("Enemy")]
	[InlineData("Untagged")]
	public void TurnsBackAtAnEnemyItTouchesOrAWallItSees(string tag)
	{
		Floor();
		Box("block", new Vector3(3, 0.5f, 0), Vector3.one).tag = tag;
		var ai = Enemy(0);
		ai.random_stop_chance = 0;
		// For an Enemy-tagged block a huge sight interval rules out seeing it, so only touching
		// can turn the enemy; an untagged block has to be seen as a wall.
		if (tag == "Enemy") ai.sight_interval = 1000;
		Engine.Run(2.5f);
		Assert.Equal(-1, ai.direction);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TurnsAtALedgeUnlessSniper(bool sniper)
	{
		// A floor 6 wide ends at x 3; a normal enemy should turn back there, while a sniper walks
		// off and falls below y 0.
		Floor(6);
		var ai = Enemy(0);
		ai.random_stop_chance = 0;
		ai.is_Sniper = sniper;
		Engine.Run(4);
		Assert.Equal(sniper ? 1 : -1, ai.direction);
		Assert.Equal(sniper, ai.transform.position.y < 0);
	}

	[Fact]
	public void WalkingPausesByChance()
	{
		Floor();
		var ai = Enemy(0);
		// With a stop chance of 50 the walking enemy is expected to be back in Idle, with the Idle
		// animation, by 1.1 s.
		ai.random_stop_chance = 50;
		Engine.Run(1.1f);
		Assert.Equal(aiStates.Idle, ai.current_mode);
		Assert.Equal(ai.return_ani_ID("Idle"), ai.current_animation());
	}

	[Theory]
	[InlineData(false, aiStates.Idle)]
	[InlineData(true, aiStates.Sniper)]
	public void LosesTheTargetBeyondReach(bool sniper, aiStates after)
	{
		Floor();
		var player = Player(2.5f);
		var ai = Enemy(0);
		ai.is_Sniper = sniper;
		Engine.Run(1);
		Assert.Equal(aiStates.Attack, ai.current_mode);
		// Moving the player to x 17 should clear the target at once; a sniper falls back to Sniper
		// mode, others to Idle.
		player.transform.position = new Vector3(17, 0.5f, 0);
		Engine.Frame();
		Assert.Null(ai.attack_target);
		Assert.Equal(after, ai.current_mode);
	}

	[Fact]
	public void HitsTurnAnIdleEnemyAndAreIgnoredWhileRecovering()
	{
		Floor();
		var ai = Enemy(0);
		Engine.Frame();
		// The second hit lands during Hit recovery and is ignored: health drops only by 4 (25 - 4
		// = 21), shots_hit stays 0, and the idle enemy turns to face -1. After 1.1 s the next 10
		// counts, giving 11 and one hit, and the direction flips back.
		ai.apply_damage(4);
		ai.apply_damage(10);
		Assert.Equal(-1, ai.direction);
		Assert.Equal(21, ai.AI_health);
		Assert.Equal(0, Stuff.shots_hit);
		Assert.Equal(aiStates.Hit, ai.current_mode);
		Engine.Run(1.1f);
		ai.apply_damage(10);
		Assert.Equal(1, ai.direction);
		Assert.Equal(11, ai.AI_health);
		Assert.Equal(1, Stuff.shots_hit);
	}

	[Fact]
	public void JumpAttackKillGivesHealthUpToMaxAndPopsText()
	{
		var ai = Enemy(0);
		// The jumptext prefab is built without a Rigidbody, as it only needs to appear.
		ai.jumptext_obj = Prefab("jumptext", false);
		Stuff.health = 90;
		Engine.Frame();
		// Health equals the hit so a 4-point hit kills; player health 90 is expected to end at the
		// cap of 100, with one jumptext shown.
		ai.AI_health = 4;
		ai.apply_damage(4);
		Engine.Frame();
		Assert.Equal(100, Stuff.health);
		Assert.Equal(1, Count("jumptext"));
	}

	[Fact]
	public void BossKillLetsTheGoalTriggerLowersGroupBossesAndDropsItems()
	{
		Player(30);
		var goal = Add<TriggerGoal>("trigger_goal");
		var group = Add<kills_goal_group_script>("kills_goal_group");
		var ai = Enemy(0);
		// Both boss flags are set; the kill should enable the goal trigger, leave group.bosses at
		// 3 and drop one clone per spawn_items entry.
		ai.is_Boss = ai.is_groupboss = true;
		var item = Prefab("item");
		item.gameObject.AddComponent<BoxCollider>();
		ai.spawn_items = new[] { item, item };
		Engine.Frame();
		ai.apply_damage(30);
		Engine.Frame();
		Assert.True(goal.can_trigger);
		Assert.Equal(3, group.bosses);
		Assert.Equal(2, Count("item"));
	}

	[Theory]
	[InlineData("level03", "EnemySpawner", typeof(EnemySpawnerScript))]
	[InlineData("survival02", "EnemySpawner", typeof(SurvivalSpawnerScript))]
	[InlineData("B_level06", "tank_darklauncher_mover/tank_darklaunch/dark_launcher", typeof(DarkLauncherSpawnerScript))]
	[InlineData("B_level08", "bean_launcher/launcher_port", typeof(BeanLauncherScript))]
	public void SpawnedEnemyKillLowersItsSpawnersCount(string level, string path, Type type)
	{
		Stuff.lastlevel = level;
		Add<GUIText>("Timer_object").gameObject.AddComponent<Timer>();
		GameObject at = null;
		// Builds the path as nested objects, so the spawner script sits on the last name with each
		// earlier name as its parent.
		foreach (string n in path.Split('/')) at = at == null ? new GameObject(n) : Child(at, n);
		dynamic spawner = at.AddComponent(type);
		// Disabled so it spawns nothing itself; the test only checks that killing a from_spawner
		// enemy lowers enemy_amount from 2 to 1.
		spawner.enabled = false;
		spawner.enemy_amount = 2;
		if (type != typeof(DarkLauncherSpawnerScript)) spawner.enemy = new GameObject[0];
		if (type == typeof(BeanLauncherScript)) spawner.trigger_name = "launcher_port";
		var ai = Enemy(0);
		ai.from_spawner = true;
		Engine.Frame();
		ai.apply_damage(30);
		Engine.Frame();
		Assert.Equal(1, (int)spawner.enemy_amount);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Theory]
	[InlineData(typeof(enemygun))]
	[InlineData(typeof(enemy_machinegun))]
	[InlineData(typeof(enemygrenade))]
	public void BadguyActivateSwitchesTheEnemyOffBeyond60Units(Type weapon)
	{
		Floor();
		var player = Player(70);
		var ai = Enemy(0, weapon);
		ai.gameObject.AddComponent<badguy_activate>();
		// The weapon script lives on the "gun" child that EnemyKit builds.
		var gun = (Behaviour)ai.transform.Find("gun").GetComponent(weapon);
		// At x 70 the player is beyond 60 units, so after 1.1 s the AI, its Animation2D and the
		// gun should all be off; at x 59 all three should be back on within 0.5 s.
		Engine.Run(1.1f);
		Assert.False(ai.enabled || ai.GetComponent<Animation2D>().enabled || gun.enabled);
		player.transform.position = new Vector3(59, 0.5f, 0);
		Engine.Run(0.5f);
		Assert.True(ai.enabled && ai.GetComponent<Animation2D>().enabled && gun.enabled);
	}

	[Fact]
	public void TurnaroundTriggerReversesAnEnemyAndHides()
	{
		Floor();
		// A trigger box 2 units ahead; its renderer should be disabled once the enemy has turned
		// there.
		var t = Box("turn", new Vector3(2, 0.5f, 0), Vector3.one, true);
		var r = t.AddComponent<Renderer>();
		t.AddComponent<TriggerAITurnaround>();
		var ai = Enemy(0);
		ai.random_stop_chance = 0;
		Engine.Run(1.6f);
		Assert.Equal(-1, ai.direction);
		Assert.False(r.enabled);
	}

	[Theory]
	[InlineData(typeof(jumpad_hurt), false, 5)]
	[InlineData(typeof(jumpad_hurt_triggered), false, -25)]
	[InlineData(typeof(jumpad_hurt_triggered), true, 25)]
	public void JumpadsHurtAnEnemyLandingOnThem(Type pad, bool playerInTrigger, float health)
	{
		// The launch zone is at x 20; putting the player at 20 or -20 decides whether that
		// launcher_trigger is triggered, which the triggered pad reads through trigger_name.
		Box("launch", new Vector3(20, 0.5f, 0), new Vector3(4, 4, 2), true).AddComponent<launcher_trigger>();
		Player(playerInTrigger ? 20 : -20);
		dynamic p = Box("pad", Vector3.zero, new Vector3(4, 1, 2)).AddComponent(pad);
		if (pad == typeof(jumpad_hurt_triggered)) p.trigger_name = "launch";
		var ai = Enemy(0);
		// Dropped from y 3 onto the pad, it lands within 0.8 s; expected health is 5 for the plain
		// pad, -25 for a triggered pad with the player outside its zone and 25 with the player
		// inside.
		ai.transform.position = new Vector3(0, 3, 0);
		Engine.Run(0.8f);
		Assert.Equal(health, ai.AI_health);
	}
}
