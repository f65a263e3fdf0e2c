/*
 * Checks the spawner and launcher scripts: spawn caps and goals, alternating prefabs, holding off
 * while the player stands inside, survival bands set by the timer, launch velocities and trigger
 * zone state. Prefabs builds enemy prefabs named e0, e1 and so on, and Spawned lists the
 * AImovement components in the scene, dead ones included until removed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static EnemyKit;

public class SpawnerTests : GameTest
{
	/// <summary>
	/// Enemy(null) makes prefabs, and the Single checks below show Spawned then sees only spawned
	/// clones.
	/// </summary>
	static GameObject[] Prefabs(int n) { return Enumerable.Range(0, n).Select(i => Enemy(null, null, "e" + i).gameObject).ToArray(); }
	static AImovement[] Spawned() { return Engine.Components<AImovement>().ToArray(); }

	[Fact]
	public void SpawnsAlternatingEnemiesUpToItsCapAndGoal()
	{
		Floor();
		Player(-30);
		// The player waits at x -30, well outside the spawner box.
		var spawner = Box("EnemySpawner", new Vector3(5, 1, 0), new Vector3(2, 2, 2), true).AddComponent<EnemySpawnerScript>();
		spawner.enemy = Prefabs(2);
		spawner.time_wait = 1;
		spawner.enemy_amount_max = 2;
		spawner.enemy_goal_limit = 3;
		spawner.enemy_direction = -1;
		Engine.Frame();
		// The first spawn should appear in the first frame, at the spawner's position, flagged
		// from_spawner and facing enemy_direction.
		var first = Spawned().Single();
		Assert.Equal(new Vector3(5, 1, 0), first.transform.position);
		Assert.True(first.from_spawner);
		Assert.Equal(-1, first.direction);
		Engine.Run(1.1f);
		// By 1.1 s the second spawn uses the other prefab; the cap of 2 then holds the count for 2
		// more seconds.
		Assert.Equal(new[] { "e0(Clone)", "e1(Clone)" }, Spawned().Select(a => a.name).OrderBy(n => n));
		Engine.Run(2);
		Assert.Equal(2, Spawned().Length);
		// After one kill the spawner refills and enemy_amount reads 2; once the goal of 3 is
		// reached, a further kill leaves one living enemy.
		first.apply_damage(30);
		Engine.Run(3);
		Assert.Equal(2, spawner.enemy_amount);
		Spawned().Last().apply_damage(30);
		Engine.Run(3);
		Assert.Equal(1, Spawned().Count(a => a.current_mode != aiStates.Dead));
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Theory]
	[InlineData(typeof(EnemySpawnerScript), false)]
	[InlineData(typeof(EnemySpawnerScript_level06), true)]
	[InlineData(typeof(EnemySpawnerScript_original), true)]
	[InlineData(typeof(EnemySpawnerScript_original_broken), false)]
	public void SpawnsNothingWhileThePlayerStandsInIt(Type type, bool writesTime)
	{
		var text = Add<GUIText>("enemy_text");
		var player = Player(0);
		dynamic spawner = Box("EnemySpawner", new Vector3(0, 1, 0), new Vector3(2, 2, 2), true).AddComponent(type);
		spawner.enemy = Prefabs(2);
		// With the player inside the box nothing spawns for 1 s; one frame after leaving, exactly
		// one enemy should appear.
		Engine.Run(1);
		Assert.Empty(Spawned());
		player.transform.position = new Vector3(-30, 0.5f, 0);
		Engine.Frame();
		Assert.Single(Spawned());
		// Prefixing "" turns a null text into an empty string so StartsWith cannot throw; only
		// some variants are expected to write "time 4.9".
		Assert.Equal(writesTime, ("" + text.text).StartsWith("time 4.9"));
	}

	[Theory]
	[InlineData(typeof(EnemySpawnerScript))]
	[InlineData(typeof(EnemySpawnerScript_level06))]
	public void Level06AddsOneMajorFirepowerAt49(Type type)
	{
		Add<GUIText>("enemy_text");
		// Both counters at 49 and a cap of 0 leave only the MajorFirepower spawn: one "major"
		// clone, flagged from_spawner.
		Stuff.bodycount = Stuff.level_kills = 49;
		dynamic spawner = new GameObject("EnemySpawner").AddComponent(type);
		spawner.enemy = Prefabs(2);
		spawner.enemy_amount_max = 0;
		spawner.MajorFirepower = Enemy(null, null, "major").gameObject;
		spawner.level06 = true;
		Engine.Run(1);
		Assert.Equal(1, Count("major"));
		Assert.True(Spawned().Single().from_spawner);
	}

	[Fact]
	public void SurvivalSpawnerWidensItsCapAsTimeGoesOn()
	{
		Floor();
		Add<GUIText>("Timer_object").gameObject.AddComponent<Timer>();
		var spawner = new GameObject("EnemySpawner").AddComponent<SurvivalSpawnerScript>();
		spawner.enemy = Prefabs(8);
		Engine.Frame();
		Assert.True(Spawned().Single().from_spawner);
		// With the timer running: one enemy at start, three after 29 s, and a cap and count of 4
		// by 34 s.
		Engine.Run(29);
		Assert.Equal(3, Spawned().Length);
		Engine.Run(5);
		Assert.Equal(4, spawner.enemy_amount_max);
		Assert.Equal(4, Spawned().Length);
	}

	[Theory]
	[InlineData(29, 0, 2, 3)]
	[InlineData(30, 0, 3, 4)]
	[InlineData(60, 0, 4, 4)]
	[InlineData(120, 0, 6, 4)]
	[InlineData(180, 3, 7, 5)]
	[InlineData(240, 4, 8, 5)]
	[InlineData(360, 5, 8, 3)]
	public void SurvivalBandsSetPoolAndCap(int seconds, int low, int high, int cap)
	{
		var timer = Add<GUIText>("Timer_object").gameObject.AddComponent<Timer>();
		// The timer is disabled so time_lasted stays at the band's value; 3 s is then expected to
		// fill the spawner exactly to that band's cap.
		timer.enabled = false;
		timer.time_lasted = seconds;
		var spawner = new GameObject("EnemySpawner").AddComponent<SurvivalSpawnerScript>();
		spawner.enemy = Prefabs(9);
		spawner.time_wait = 0;
		spawner.time_wait_count = 1;
		Engine.Run(3);
		Assert.Equal(cap, spawner.enemy_amount_max);
		Assert.Equal(cap, Spawned().Length);
		// Prefab names are e0 to e8, so the second character minus '0' is the prefab index; at 180
		// s only e3 to e7 are allowed.
		Assert.All(Spawned(), a => Assert.InRange(a.name[1] - '0', low, high));
	}

	[Fact]
	public void BeanLauncherLaunchesWhileItsTriggerIsTriggered()
	{
		Box("zone", new Vector3(20, 1, 0), new Vector3(4, 4, 2), true).AddComponent<launcher_trigger>();
		var player = Player(-20);
		var launcher = new GameObject("port").AddComponent<BeanLauncherScript>();
		launcher.enemy = Prefabs(2);
		launcher.trigger_name = "zone";
		launcher.time_wait = 1;
		launcher.launcher_direction = -1;
		Engine.Run(1);
		Assert.Empty(Spawned());
		player.transform.position = new Vector3(20, 0.5f, 0);
		Engine.Frames(2);
		var bean = Spawned().Single();
		// Within two frames of the player entering the zone one bean is launched upward at 8 to
		// 15; 0.12 s later its x speed lies between -8 and -20, matching launcher_direction -1.
		Assert.InRange(bean.rigidbody.velocity.y, 8, 15);
		Assert.True(bean.from_spawner);
		Engine.Run(0.12f);
		Assert.InRange(bean.rigidbody.velocity.x, -20, -8);
		Engine.Run(1);
		Assert.Equal(2, Spawned().Length);
		player.transform.position = new Vector3(-20, 0.5f, 0);
		// With the player back outside the zone, no more launches follow.
		Engine.Run(2);
		Assert.Equal(2, Spawned().Length);
	}

	[Fact]
	public void DarkLauncherLaunchesWhileThePlayerStandsInIt()
	{
		var player = Player(1.5f);
		var launcher = Box("dark_launcher", new Vector3(0, 1, 0), new Vector3(4, 4, 2), true).AddComponent<DarkLauncherSpawnerScript>();
		launcher.enemy_prefab = Enemy(null).gameObject;
		// With the player inside from the start, the first launch is expected between 3.9 and 4.1
		// s and the bean moves to negative x; once the player leaves, no second launch follows.
		Engine.Run(3.9f);
		Assert.Empty(Spawned());
		Engine.Run(0.2f);
		var bean = Spawned().Single();
		Assert.True(bean.from_spawner);
		Engine.Frames(2);
		Assert.True(bean.transform.position.x < -1);
		player.transform.position = new Vector3(-30, 0.5f, 0);
		Engine.Run(3);
		Assert.Single(Spawned());
	}

	[Theory]
	[InlineData(typeof(launcher_trigger))]
	[InlineData(typeof(platform_trigger))]
	[InlineData(typeof(smasher_trigger))]
	public void TriggersHoldWhileThePlayerIsInside(Type type)
	{
		dynamic t = Box("zone", new Vector3(0, 1, 0), new Vector3(2, 2, 2), true).AddComponent(type);
		var player = Player(5);
		Engine.Frame();
		// triggered must be false while the player is outside, true within three frames inside,
		// and false one frame after leaving.
		Assert.False(t.triggered);
		player.transform.position = new Vector3(0, 0.5f, 0);
		Engine.Frames(3);
		Assert.True(t.triggered);
		player.transform.position = new Vector3(5, 0.5f, 0);
		Engine.Frame();
		Assert.False(t.triggered);
	}
}
