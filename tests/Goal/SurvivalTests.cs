/*
 * Tests the survival pieces: a grenade launcher that fires at intervals, the grenades it fires,
 * bounce pads that throw what stands on them, and how a survival run ends. Launcher and Pad build
 * those objects along with the child object, prefabs and components their scripts use. Most tests
 * first create the GoalKit timer, and the launch and pad waits are checked against elapsed
 * Time.time as they shrink.
 */
using UnityEngine;
using Xunit;

public class SurvivalTests : GameTest
{
	static survival_grenade Launcher(Vector3 at)
	{
		var l = Add<survival_grenade>("survival_grenade");
		l.transform.position = at;
		l.gameObject.AddComponent<AudioSource>();
		// The launcher fires from a child named shoot_from, placed at the launcher's own position.
		new GameObject("shoot_from").transform.parent = l.transform;
		l.transform.Find("shoot_from").localPosition = Vector3.zero;
		l.bulletPrefab = GoalKit.Grenade();
		l.muzzleflash = Engine.Prefab("flash").transform;
		return l;
	}

	static BouncePad Pad()
	{
		var pad = GoalKit.Box<BouncePad>("bounce_pad", Vector3.zero, new Vector3(2, 1, 2));
		pad.gameObject.AddComponent<Renderer>();
		pad.gameObject.AddComponent<AudioSource>();
		return pad;
	}

	[Fact]
	public void GrenadeKillsThePlayerAndTheRunEndsWithTheTimeLasted()
	{
		GoalKit.Stats();
		Stuff.lastlevel = "survival01";
		// With no lives left and 30 health, one grenade hit ends the run.
		Stuff.lives = 0;
		Stuff.health = 30;
		var player = GoalKit.Level();
		var timer = GoalKit.Timer();
		Launcher(new Vector3(0, 6, 1));
		// No grenade is out by 19.9 seconds, and the first muzzle flash appears by 20.1.
		Engine.Run(19.9f);
		Assert.Equal("Time:    19s", timer.guiText.text);
		Assert.Equal(0, GoalKit.Count("grenade(Clone)"));
		Engine.Run(0.2f);
		Assert.Equal(1, GoalKit.Count("flash(Clone)"));
		Engine.Run(1f);
		Assert.Equal("LevelStats", Application.loadedLevelName);
		// The run lasted 20 seconds with no kills, and LevelStats shows these as time plus score.
		Assert.Equal(20, Stuff.time_survival);
		Assert.Equal("Time:  20s  +  Level Score:  0", GoalKit.Text("LevelComplete"));
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Theory]
	[InlineData("Enemy", 160f, 8)]
	[InlineData("Untagged", 200f, 0)]
	public void GrenadeExplodesOnEnemiesElseWhenItsTimeIsUp(string tag, float health, int booms)
	{
		var target = GoalKit.Box<bean_launcher_health>("target", Vector3.zero, new Vector3(2, 1, 2), tag);
		var grenade = (Transform)Object.Instantiate(GoalKit.Grenade(), new Vector3(0, 1, 0), Quaternion.identity);
		grenade.GetComponent<survival_grenade_script>().hop = 1;
		Engine.Run(1f);
		Assert.Equal(health, target.AI_health);
		Assert.Equal(booms, GoalKit.Count("boom(Clone)"));
		Engine.Run(1.2f);
		Assert.Equal(0, GoalKit.Count("grenade(Clone)"));
		Assert.Equal(8, GoalKit.Count("boom(Clone)"));
	}

	[Fact]
	public void LaunchesAndPadsSpeedUpAsTimeGoesOn()
	{
		GoalKit.Timer();
		new GameObject("KillerBean");
		var launcher = Launcher(new Vector3(5, 0, 0));
		var pad = Pad();
		var waits = new[] { 10, 70, 130, 190, 250 };
		var launches = new[] { 45f, 30, 20, 15, 15 };
		var pads = new[] { 4f, 3, 2, 1.5f, 1.2f };
		for (int i = 0; i < waits.Length; i++)
		{
			// Each step runs only up to the next checkpoint, so Engine.Run gets the gap from the
			// current Time.time.
			Engine.Run(waits[i] - Time.time);
			Assert.Equal(new[] { launches[i], pads[i] }, new[] { launcher.time_wait, pad.time_wait });
		}
		// shots at 20, 65, 95, 125, 145, 165, 185, 200, 215, 230, 245
		Assert.Equal(11, GoalKit.Count("flash(Clone)"));
	}

	[Fact]
	public void PadThrowsThePlayerStandingOnItAndFlashes()
	{
		GoalKit.Timer();
		var pad = Pad();
		var player = GoalKit.Level(0.5f);
		var body = player.rigidbody;
		// The pad does not throw within 3.9 seconds; frames are then stepped, at most 20, until
		// the player rises.
		Engine.Run(3.9f);
		Assert.Equal(playerStates.Idle, player.GetComponent<PlayerMovement>().current_mode);
		for (int i = 0; i < 20 && body.velocity.y < 1; i++) Engine.Frame();
		// The throw sets vertical speed to exactly 21 and switches the player to Jumping with the
		// Jump animation.
		Assert.Equal(21f, body.velocity.y);
		Assert.Equal(playerStates.Jumping, player.GetComponent<PlayerMovement>().current_mode);
		Assert.Equal("Jump", GoalKit.Anim(player));
		// The pad flashes a bright color when it throws and is gray again 0.2 seconds later.
		Assert.Equal(new Color(5, 7, 10, 10), pad.renderer.material.color);
		Engine.Run(0.2f);
		Assert.Equal(Color.gray, pad.renderer.material.color);
		Assert.True(player.transform.position.y > 2);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Theory]
	[InlineData(0f, false, 14f)]
	[InlineData(1.5f, false, 0f)]
	[InlineData(0f, true, 0f)]
	public void PadThrowsEnemiesOnlyFromAboveAndStillOn(float x, bool leaves, float thrown)
	{
		GoalKit.Timer();
		Pad();
		var enemy = GoalKit.Box<Rigidbody>("enemy", new Vector3(x, x > 0 ? 0 : 1, 0), Vector3.one, "Enemy");
		enemy.useGravity = x == 0;
		Engine.Run(1f);
		if (leaves) { enemy.useGravity = false; enemy.transform.position = new Vector3(10, 5, 0); }
		Engine.Run(2.9f);
		for (int i = 0; i < 20 && enemy.velocity.y < 1; i++) Engine.Frame();
		Assert.Equal(thrown, enemy.velocity.y, 3);
	}
}
