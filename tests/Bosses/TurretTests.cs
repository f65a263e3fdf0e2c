/*
 * Checks when turrets, sentries and rockets fire. The sentries wait until the player is inside
 * their 4-wide trigger, and TurretControl needs the player in range with a clear line. Homing
 * rockets steer, then burst into one explosion and seven pieces on timeout or contact. Shots are
 * counted through their (Clone) copies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TurretTests : BossScene
{
	[Fact]
	public void TurretsAndSentriesFireAtThePlayerOnTheirRules()
	{
		Player(10);
		var flash = Prefab("flash");
		var turret = Make<turret_gun>("turret", 0);
		turret.bulletPrefab = Prefab("tb"); turret.muzzleflash = flash;
		var sentry = Make<sentry_gun_script>("sentry", 20, 0, 4);
		sentry.bulletPrefab = Prefab("sb"); sentry.muzzleflash = flash;
		var laser = Make<sentry_laser_script>("laser", 20, 0, 4);
		laser.bulletPrefab = Prefab("lb"); laser.muzzleflash = flash;
		var spike = Make<spiketank_gun_script>("spike", 20, 0, 4);
		spike.bulletPrefab = Prefab("kb"); spike.muzzleflash = flash;
		var flag = Make<sentry_canShoot>("flag", 20, 0, 4);
		Make<homingrocket_shoot>("launcher", 0).bulletPrefab = Prefab("rb");

		Engine.Run(1);
		// The plain turret fires at the player twice in the first second, while the sentries stay
		// silent until the player enters their box spanning x 18 to 22.
		Assert.Equal(2, Count("tb"));
		Assert.Equal(0, Count("sb") + Count("lb") + Count("kb"));
		MovePlayer(20);
		Engine.Run(1);
		Assert.True(flag.can_shoot);
		// After a second inside, the flag's can_shoot is set, the turret has turned toward +x, and
		// its latest bullet is moving in +x.
		Assert.Equal(new[] { 3, 2, 2, 6, 0 }, new[] { Count("tb"), Count("sb"), Count("lb"), Count("kb"), Count("rb") });
		Assert.True(turret.transform.forward.x > 0.99f);
		Assert.True(Clones("tb").Last().rigidbody.velocity.x > 0);
		MovePlayer(10);
		Engine.Run(4);
		// Leaving clears can_shoot and freezes the sentry counts; the homing launcher fires its
		// first rocket only after this.
		Assert.False(flag.can_shoot);
		Assert.Equal(new[] { 2, 2, 6, 1 }, new[] { Count("sb"), Count("lb"), Count("kb"), Count("rb") });
	}

	[Fact]
	public void TurretControlShootsInRangeWithAClearLineOnly()
	{
		Player(5);
		var turret = Make<TurretControl>("turret", 0);
		turret.bulletPrefab = Prefab("b");
		// Nothing fires in the first 2 s at range 5; by 3.02 s three shots have gone and mode
		// reads attack.
		Engine.Run(2);
		Assert.Equal(0, Count("b"));
		Engine.Run(1.02f);
		Assert.Equal(3, Count("b"));
		Assert.Equal("attack", turret.mode);
		Assert.True(turret.transform.forward.x > 0.9f);
		MovePlayer(20);
		Engine.Run(1);
		Assert.Equal(3, Count("b"));
		MovePlayer(5);
		// A wall at x 2.5 between turret and player blocks every shot for 3 s, and the next shot
		// follows within 2.1 s of removing it.
		var wall = new GameObject("wall").AddComponent<BoxCollider>();
		wall.transform.position = new Vector3(2.5f, 0, 0);
		Engine.Run(3);
		Assert.Equal(3, Count("b"));
		Object.Destroy(wall.gameObject);
		Engine.Run(2.1f);
		Assert.Equal(4, Count("b"));
	}

	[Fact]
	public void TwoTurretControlsKeepTheirOwnModes()
	{
		Player(6);
		var near = Make<TurretControl>("near", 0);
		near.bulletPrefab = Prefab("a");
		// The far turret is 40 units from the player and never fires; the crate then stops the
		// near one and sets it to idle, so each instance keeps its own mode.
		Make<TurretControl>("far", 46).bulletPrefab = Prefab("b");
		Engine.Run(3.02f);
		Assert.Equal(new[] { 3, 0 }, new[] { Count("a"), Count("b") });
		new GameObject("crate").AddComponent<BoxCollider>().transform.position = new Vector3(3, 0, 0);
		Engine.Run(2);
		Assert.Equal(new[] { 3, 0 }, new[] { Count("a"), Count("b") });
		Assert.Equal("idle", near.mode);
	}

	homing_rocket_script Rocket(float lifespan)
	{
		var r = Make<homing_rocket_script>("rocket", 0);
		r.gameObject.AddComponent<BoxCollider>().size = Vector3.one * 0.4f;
		r.gameObject.AddComponent<Rigidbody>().useGravity = false;
		r.lifespan = lifespan;
		r.explosivePrefab = Prefab("boom");
		// All seven piece slots share one prefab, so a burst shows up as seven piece clones.
		r.leftinstance = r.left2instance = r.center = r.rightinstance = r.right2instance = r.bottomleft = r.bottomright = Prefab("piece");
		return r;
	}

	[Fact]
	public void HomingRocketSteersToThePlayerAndBurstsAfterItsLifespan()
	{
		Player(20);
		var r = Rocket(0.5f);
		Engine.Run(0.4f);
		// With an identity start rotation the rocket has moved along +z past 1 while turning its
		// forward toward the player at +x.
		Assert.True(r.transform.forward.x > 0.1f && r.transform.position.z > 1);
		Engine.Run(0.2f);
		Assert.False(r);
		Assert.Equal(new[] { 1, 7 }, new[] { Count("boom"), Count("piece") });
	}

	[Theory]
	[InlineData("Player", 50)]
	[InlineData("Enemy", 0)]
	[InlineData("Untagged", 0)]
	public void HomingRocketBurstsOnceOnContactHurtingOnlyThePlayer(string tag, float damage)
	{
		Player(30);
		var r = Rocket(10);
		var thing = Add<Hurt>("thing");
		thing.tag = tag;
		thing.transform.position = new Vector3(0, 0, 2);
		thing.gameObject.AddComponent<BoxCollider>();
		Engine.Run(0.5f);
		Assert.False(r);
		Assert.Equal(damage, thing.taken);
		Assert.Equal(new[] { 1, 7 }, new[] { Count("boom"), Count("piece") });
	}
}
