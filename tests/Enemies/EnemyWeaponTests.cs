/*
 * Checks the enemy weapon scripts on the "gun" child: when and how often they fire, which way they
 * face, and what enemy bullets do on impact. Attacker parks a disabled AImovement in Attack mode
 * facing a player, so each weapon runs without the movement script changing its state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static EnemyKit;

public class EnemyWeaponTests : GameTest
{
	static GameObject Last(string name) { return Engine.SceneObjects().Last(o => o.name == name + "(Clone)"); }

	[Fact]
	public void AttackingEnemyAimsAndFiresAtMostOnceEveryTimeWait()
	{
		Floor();
		Player(2.5f);
		var ai = Enemy(0, typeof(enemygun));
		// Attacking after 1 s but no shot yet; by 1.2 s one bullet and one flash moving along +x;
		// 0.7 s later still one; 2.1 s after that four in all.
		Engine.Run(1);
		Assert.Equal(aiStates.Attack, ai.current_mode);
		Assert.Equal(0, Count("bullet"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("bullet"));
		Assert.Equal(1, Count("flash"));
		Assert.True(Last("bullet").rigidbody.velocity.normalized.x > 0.99f);
		Engine.Run(0.7f);
		Assert.Equal(1, Count("bullet"));
		Engine.Run(2.1f);
		Assert.Equal(4, Count("bullet"));
	}

	static AImovement Attacker(Type weapon, int direction = 1)
	{
		Player(2.5f * direction);
		var ai = Enemy(0, weapon);
		// Disabled so the mode and direction set here stay fixed while the weapon reads them.
		ai.enabled = false;
		ai.direction = direction;
		ai.current_mode = aiStates.Attack;
		return ai;
	}

	[Fact]
	public void MachinegunFiresEachSecondOfItsCadence()
	{
		Attacker(typeof(enemy_machinegun));
		// Samples the bullet count at 0.5, 1.5, 2.5, 3.5 and 4.5 s; the expected cadence is
		// 0,1,2,2,3.
		var counts = Enumerable.Range(0, 5).Select(s => { Engine.Run(s == 0 ? 0.5f : 1); return Count("bullet"); }).ToArray();
		Assert.Equal("0,1,2,2,3", string.Join(",", counts));
	}

	[Fact]
	public void GrenadeFiresTwoBulletsThenAGrenade()
	{
		Attacker(typeof(enemygrenade));
		// Two bullets by 3.5 s, then a grenade and one smoke flash within the next 0.5 s, with no
		// further bullet.
		Engine.Run(3.5f);
		Assert.Equal(2, Count("bullet"));
		Assert.Equal(0, Count("grenade"));
		Engine.Run(0.5f);
		Assert.Equal(2, Count("bullet"));
		Assert.Equal(1, Count("grenade"));
		Assert.Equal(1, Count("smoke"));
	}

	[Theory]
	[InlineData(typeof(enemygun))]
	[InlineData(typeof(enemy_machinegun))]
	[InlineData(typeof(enemygrenade))]
	public void NoneFiresWhilePausedAndEachFacesItsEnemysWay(Type weapon)
	{
		Stuff.paused = true;
		var ai = Attacker(weapon, -1);
		Engine.Run(3);
		Assert.Equal(0, Count("bullet"));
		// Even while paused, facing -1 should turn the gun to a yaw of 270 degrees.
		Assert.Equal(270, ai.transform.Find("gun").eulerAngles.y, 1);
	}

	[Theory]
	[InlineData(typeof(AttackFireball_secondinstance_enemy), "Untagged", 160, true)]
	[InlineData(typeof(AttackFireball_secondinstance_enemy_rocket), "Player", 160, true)]
	[InlineData(typeof(AttackFireball_secondinstance_enemy_rocket), "Untagged", 200, true)]
	[InlineData(typeof(AttackFireball_secondinstance_enemy), "Enemy", 200, false)]
	public void EnemyBulletsBurstOnceHurtingWhatTheyMayHit(Type type, string tag, float health, bool burst)
	{
		var target = Box("launcher", new Vector3(2, 0, 0), Vector3.one);
		target.tag = tag;
		var hurt = target.AddComponent<bean_launcher_health>();
		var bullet = Box("shot", Vector3.zero, Vector3.one * 0.2f);
		var body = bullet.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(10, 0, 0);
		var piece = Prefab("piece", false);
		var script = bullet.AddComponent(type);
		// Every public Transform field is set to the "piece" prefab, so any fragment the bullet
		// spawns is counted as a piece.
		foreach (var f in type.GetFields()) if (f.FieldType == typeof(Transform)) f.SetValue(script, piece);
		Engine.Run(0.5f);
		// Expected 160 where the bullet may hurt the target and 200 where it may not.
		Assert.Equal(health, hurt.AI_health);
		// A burst makes 8 pieces and removes the bullet at once; against an Enemy target it passes
		// on, yet is gone within 2 more seconds with some pieces made by then.
		Assert.Equal(burst ? 8 : 0, Count("piece"));
		Assert.Equal(burst, !bullet);
		Engine.Run(2);
		Assert.False(bullet);
		Assert.True(Count("piece") > 0);
	}
}
