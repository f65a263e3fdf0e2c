/*
 * Checks each shot script as PlayerLevel.Shot builds it: the damage it deals to a Target on
 * contact, its launch velocity, its lifespan, and whether it spawns its Transform-field prefabs.
 * Target keeps the last damage passed to apply_damage and starts at −1, so a shot that never
 * touched it is visible. PlayerLevel.Spawned is true only when the script has at least one
 * Transform field and every one of those prefabs has exactly one clone.
 */
using System;
using UnityEngine;
using Xunit;

public class ProjectileTests : GameTest
{
	public class Target : MonoBehaviour
	{
		public float hit = -1;
		public void apply_damage(float damage) { hit = damage; }
	}

	/// <summary>
	/// The enemy box is 1 wide and 20 high, so a shot at the origin overlaps it vertically wherever
	/// it stands.
	/// </summary>
	static Target Enemy(float x) { return PlayerLevel.Box("enemy", new Vector3(x, 0, 0), new Vector3(1, 20, 2), "Enemy").AddComponent<Target>(); }

	[Theory]
	[InlineData(typeof(AttackFireball_particle), 1, 50, true)]
	[InlineData(typeof(AttackFireball_grenade), 1, 50, true)]
	[InlineData(typeof(AttackFireball_grenade_soundtest), 1, -1, true)]
	[InlineData(typeof(AttackFireball_firebomb), 1, 100, true)]
	[InlineData(typeof(AttackFireball_10fires_firebomb), 1, 50, false)]
	[InlineData(typeof(AttackFireball_secondinstance), 1, 50, true)]
	[InlineData(typeof(AttackFireball_shrapnel_5piece), -1, 50, true)]
	[InlineData(typeof(AttackFireball_shrapnel_cluster_5piece), -1, 50, false)]
	[InlineData(typeof(AttackFireball_shrapnel_left), -1, 50, true)]
	[InlineData(typeof(AttackFireball_shrapnel_right), 1, 50, true)]
	[InlineData(typeof(AttackFireball_spread_shrapnel), 1, 5, true)]
	[InlineData(typeof(Hitall_shrapnel_5piece), -1, 50, true)]
	[InlineData(typeof(cluster_bomb_shrapnel), 1, 40, true)]
	[InlineData(typeof(TriggerAttack), 1, 0, false)]
	public void ShotHurtsTheEnemyItTouchesAndBursts(Type script, int side, float damage, bool bursts)
	{
		// With the enemy centred at side × 0.95, its near edge is 0.45 from the origin, inside the
		// shot's half-width of 0.5, so the two overlap from the first frame. A side of −1 mirrors
		// this to the left.
		Target enemy = Enemy(side * 0.95f);
		PlayerLevel.Shot(script, Vector3.zero);
		Engine.Frames(3);
		// −1 means apply_damage was never called, and 0 means it was called with zero.
		Assert.Equal(damage, enemy.hit);
		Assert.Equal(bursts, PlayerLevel.Spawned(script));
	}

	[Fact]
	public void FirebombOnTheFloorBesideAnEnemyBurstsOnce()
	{
		Target enemy = Enemy(0.95f);
		// This floor's top is at y −0.45, so the shot also touches it. Even so, the enemy takes
		// 100 and each piece spawns exactly once.
		PlayerLevel.Box("floor", new Vector3(0, -0.95f, 0), new Vector3(40, 1, 2));
		PlayerLevel.Shot(typeof(AttackFireball_firebomb), Vector3.zero);
		Engine.Frames(3);
		Assert.Equal(100, enemy.hit);
		Assert.True(PlayerLevel.Spawned(typeof(AttackFireball_firebomb)));
	}

	[Theory]
	[InlineData(typeof(AttackFireball_particle), 0, 3, 3.1f)]
	[InlineData(typeof(AttackFireball_particle), 270, -3, 3.1f)]
	[InlineData(typeof(AttackFireball_grenade), 0, 10, 4.5f)]
	[InlineData(typeof(AttackFireball_grenade_soundtest), 0, 3, 4.5f)]
	[InlineData(typeof(AttackFireball_firebomb), 270, -11, 0)]
	[InlineData(typeof(AttackFireball_secondinstance), 0, 3, 0)]
	[InlineData(typeof(AttackFireball_10fires_firebomb), 0, 10, 20)]
	[InlineData(typeof(AttackFireball_shrapnel_5piece), 0, -30, 3.75f)]
	[InlineData(typeof(AttackFireball_shrapnel_left), 0, -3, 1)]
	[InlineData(typeof(AttackFireball_shrapnel_right), 0, 3, 1)]
	[InlineData(typeof(Hitall_shrapnel_5piece), 0, -30, 3.75f)]
	[InlineData(typeof(cluster_bomb_shrapnel), 0, 0, 13.8f)]
	public void ShotMovesAsWritten(Type script, float turn, float vx, float vy)
	{
		// Placing the shot at y 50 keeps it clear of everything, so the velocity after one frame
		// is the script's own launch. The turn is the Y rotation; for example, 270 turns the
		// particle's x speed from 3 to −3.
		GameObject shot = PlayerLevel.Shot(script, Vector3.up * 50, turn);
		Engine.Frame();
		Assert.Equal(vx, shot.rigidbody.velocity.x, 3);
		Assert.Equal(vy, shot.rigidbody.velocity.y, 3);
	}

	[Theory]
	[InlineData(typeof(AttackFireball_particle), 2.5f, false)]
	[InlineData(typeof(AttackFireball_grenade), 2.1f, true)]
	[InlineData(typeof(AttackFireball_secondinstance_enemy), 2, true)]
	[InlineData(typeof(cluster_bomb_shrapnel), 2.7f, true)]
	[InlineData(typeof(GrenadeScript), 0.5f, true)]
	[InlineData(typeof(AttackFireball_spread), 0.1f, true)]
	[InlineData(typeof(AttackFireball_spread_cluster), 0.1f, true)]
	[InlineData(typeof(AttackFireball_10fires_firebomb), 0.1f, false)]
	[InlineData(typeof(TriggerAttack), 0.5f, false)]
	public void ShotGoesAtTheEndOfItsLifespan(Type script, float lifespan, bool bursts)
	{
		GameObject shot = PlayerLevel.Shot(script, Vector3.up * 50);
		Engine.Frame();
		// A live UnityEngine object converts to true, and a destroyed one to false.
		Assert.True(shot);
		// The extra 0.04 s past the lifespan leaves room for frame stepping before the shot must
		// be gone.
		Engine.Run(lifespan + 0.04f);
		Assert.False(shot);
		Assert.Equal(bursts, PlayerLevel.Spawned(script));
	}

	[Theory]
	[InlineData(typeof(AttackFireball_shrapnel_left))]
	[InlineData(typeof(AttackFireball_shrapnel_right))]
	public void ShrapnelSplitsAgainstACeiling(Type script)
	{
		// The ceiling's bottom is at y 0.45, inside the shot's top at 0.5, so the contact is from
		// above.
		PlayerLevel.Box("ceiling", new Vector3(0, 0.95f, 0), new Vector3(40, 1, 2));
		PlayerLevel.Shot(script, Vector3.zero);
		Engine.Frames(3);
		Assert.True(PlayerLevel.Spawned(script));
	}

	[Fact]
	public void GrenadeBlastHurtsEnemiesInsideExplodesOnItsSecondFrameAndGoesWithItsSound()
	{
		Target enemy = Enemy(0);
		GameObject blast = PlayerLevel.Shot(typeof(soundPlayer_grenade), Vector3.zero);
		// With its collider set as a trigger, the blast must not spawn on the first frame, must
		// spawn and deal 50 on the second, and must be gone within 0.5 s more.
		blast.collider.isTrigger = true;
		Engine.Frame();
		Assert.False(PlayerLevel.Spawned(typeof(soundPlayer_grenade)));
		Engine.Frame();
		Assert.True(PlayerLevel.Spawned(typeof(soundPlayer_grenade)));
		Assert.Equal(50, enemy.hit);
		Engine.Run(0.5f);
		Assert.False(blast);
	}
}
