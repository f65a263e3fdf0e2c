/*
 * Tests how the player takes damage, dies, respawns and heals, and the helpers around that:
 * checkpoint arrows, HUD text, keep_position, Respawn and the jump text. Each test starts with a
 * fresh player. Shoot sets Stuff.health, puts the player at x and fires an enemy fireball 0.95
 * units to its right, then runs three frames.
 */
using UnityEngine;
using Xunit;

public class DamageTests : GameTest
{
	readonly GameObject player;
	public DamageTests() { player = PlayerLevel.Player(); }
	string Health { get { return GameObject.Find("GUI_Health").guiText.text; } }

	void Shoot(float x, int health)
	{
		// Stuff.health is the value that both PlayerHealth and the GUI_Health text follow.
		Stuff.health = health;
		player.transform.position = new Vector3(x, 1, 0);
		PlayerLevel.Shot(typeof(AttackFireball_secondinstance_enemy), new Vector3(x + 0.95f, 1, 0));
		Engine.Frames(3);
	}

	[Fact]
	public void EnemyBulletHurtsThePlayer()
	{
		Shoot(0, 100);
		// A fireball deals 40: health drops from 100 to 60, kb_hit is set and the player enters
		// the Hit state.
		Assert.Equal(60, Stuff.health);
		Assert.Equal(60, player.GetComponent<PlayerHealth>().health);
		Assert.True(Stuff.kb_hit);
		Assert.Equal("60", Health);
		Assert.Equal(playerStates.Hit, player.GetComponent<PlayerMovement>().current_mode);
	}

	[Fact]
	public void DeathCostsALifeAndRespawnsAtTheCheckpoint()
	{
		GameObject checkpoint = PlayerLevel.Box("checkpoint", new Vector3(0, 1, 0), Vector3.one);
		checkpoint.collider.isTrigger = true;
		checkpoint.AddComponent<TriggerRespawner>();
		Engine.Frame();
		// With 40 health the hit is fatal: lives is left at 1, one death is counted, health
		// refills to 100 and the player goes back to the checkpoint at x 0.
		Shoot(6, 40);
		Assert.Equal(new[] { 1, 1, 100 }, new[] { Stuff.lives, Stuff.level_deaths, Stuff.health });
		Assert.Equal("100", Health);
		Assert.Equal(0, player.transform.position.x);
		Assert.True(Stuff.player_spawned);
	}

	[Theory]
	[InlineData("level03", "GameOver", 0)]
	[InlineData("survival02", "LevelStats", 1)]
	public void WithNoLifeLeftTheRunEnds(string level, string next, int survived)
	{
		// A Timer on Timer_object counts survival seconds, and after 1.1 seconds one second has
		// been counted.
		PlayerLevel.Text("Timer_object").gameObject.AddComponent<Timer>();
		Engine.Run(1.1f);
		Stuff.lives = 0;
		Stuff.lastlevel = level;
		// With lives at 0, death in a story level goes to GameOver with no time kept; in survival
		// it goes to LevelStats and keeps the 1 second.
		Shoot(0, 40);
		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(survived, Stuff.time_survival);
	}

	[Fact]
	public void HealthPickupAddsUpToMaxAndPopsItsText()
	{
		Stuff.health = 80;
		GameObject item = PlayerLevel.Box("item", Vector3.up, Vector3.one);
		item.collider.isTrigger = true;
		// The item sits under a medkit parent, and picking it up removes that parent.
		item.transform.parent = new GameObject("medkit").transform;
		item.AddComponent<TriggerPickupItem>().healthtext_obj = Engine.Prefab("healthtext").transform;
		Engine.Frames(3);
		// 80 plus the pickup is capped at 100.
		Assert.Equal(100, Stuff.health);
		Assert.Equal("100", Health);
		Assert.NotNull(GameObject.Find("healthtext(Clone)"));
		Assert.Null(GameObject.Find("medkit"));
	}

	[Fact]
	public void CheckpointArrowSoundsAndPopsOnceThenItsChildAnimates()
	{
		GameObject arrow = PlayerLevel.Box("arrow", new Vector3(3, 1, 0), Vector3.one);
		arrow.collider.isTrigger = true;
		arrow.AddComponent<AudioSource>().clip = new AudioClip("ding", 1);
		arrow.AddComponent<checkpoint_arrow_activate>().popup = Engine.Prefab("popup").transform;
		Animation anim = new GameObject("flag").AddComponent<Animation>();
		anim.AddClip("wave", 1, true);
		anim.transform.parent = arrow.transform;
		anim.gameObject.AddComponent<checkpoint_playanim>();
		Engine.Frame();
		Assert.False(anim.isPlaying);
		// Entering, leaving and entering the arrow again plays its sound and starts the child's
		// animation, but only one popup is created.
		foreach (float x in new[] { 3f, 0f, 3f })
		{
			player.transform.position = new Vector3(x, 1, 0);
			Engine.Frames(2);
		}
		Assert.True(arrow.audio.isPlaying && anim.isPlaying);
		Assert.Single(Engine.SceneObjects(), g => g.name == "popup(Clone)");
	}

	[Fact]
	public void HealthAndLivesShowAtWake()
	{
		Stuff.health = 70;
		// At wake the HUD shows Stuff.health and max_lives.
		Stuff.max_lives = 3;
		GUIText lives = PlayerLevel.Text("lives");
		lives.gameObject.AddComponent<GUI_livesScript>();
		GameObject.Find("GUI_Health").AddComponent<GUI_healthScript>();
		Engine.Frame();
		Assert.Equal("70", Health);
		Assert.Equal("3", lives.text);
	}

	[Fact]
	public void KeepPositionPutsThePlayerBackWhenAPauseEnds()
	{
		player.AddComponent<keep_position>();
		// keep_position holds the spot from the paused frame, so the x of 5 set during the pause
		// is undone when the pause ends.
		Stuff.paused = true;
		Engine.Frame();
		player.transform.position = new Vector3(5, 1, 0);
		Stuff.paused = false;
		Engine.Frames(3);
		Assert.Equal(0, player.transform.position.x);
	}

	[Fact]
	public void RespawnPutsAFallenObjectBackAtTheStart()
	{
		GameObject crate = new GameObject("crate");
		crate.AddComponent<Respawn>();
		// Falling to y -21 sends the object to (0, 2, 0) within one frame.
		crate.transform.position = new Vector3(4, -21, 1);
		Engine.Frame();
		Assert.Equal(new Vector3(0, 2, 0), crate.transform.position);
	}

	[Theory]
	[InlineData(false, 0.8f)]
	[InlineData(true, 0.02f)]
	public void JumpTextRisesGrowsAndGoes(bool paused, float more)
	{
		GameObject text = Add<jumptext_script>("text").gameObject;
		Engine.Run(1);
		Assert.InRange(text.transform.position.y, 0.9f, 1.1f);
		Assert.Equal(1.25f, text.transform.localScale.x, 3);
		Stuff.paused = paused;
		Engine.Run(more);
		Assert.False(text);
	}
}
