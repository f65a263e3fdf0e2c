/*
 * Runs each boss script through simulated frames and checks movement, damage thresholds, kill
 * tallies and what each death unlocks. Most tests place the player, build the boss from the
 * BossScene helpers with a shared boom prefab, and run the engine. They then apply damage directly
 * and read Stuff.level_kills, boom clone counts and the goal or door state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : BossScene
{
	/// <summary>
	/// A bare transform used only as a patrol border position; it has no collider.
	/// </summary>
	static Transform Mark(float x) { var t = new GameObject("mark").transform; t.position = new Vector3(x, 0, 0); return t; }

	/// <summary>
	/// Borders at -5 and 5. Equal min and max wait times fix every pause at 0.5 s, so the sampled
	/// range below does not depend on a random wait.
	/// </summary>
	static tankboss_AI Drive(GameObject tank)
	{
		var ai = tank.AddComponent<tankboss_AI>();
		ai.borderL = Mark(-5); ai.borderR = Mark(5); ai.speed = 5; ai.min_waittime = ai.max_waittime = 0.5f;
		return ai;
	}

	[Fact]
	public void TankBossDrivesBetweenItsBordersAndDiesWithItsThreeGuns()
	{
		var goal = Goal();
		var tank = Make<tankboss_dead>("tank_boss_mover", 0, 2);
		tank.blowup_Prefab = Prefab("boom");
		Drive(tank.gameObject);
		var wheel = Add<tankboss_wheelturn>("wheel"); wheel.tankboss = tank.transform;
		var spiked = Add<tankboss_wheelturn_spike>("spiked"); spiked.tankboss = tank.transform;
		var guns = Enumerable.Range(0, 3).Select(i => Make<tankboss_health>("gun", i)).ToList();
		guns.ForEach(g => g.blowup_Prefab = Prefab("boom"));
		var xs = new List<float>();
		// Records x on each of 500 frames so the range check sees the whole span travelled, not a
		// single position.
		for (int i = 0; i < 500; i++) { Engine.Frame(); xs.Add(tank.transform.position.x); }
		// The tank must stay within half a unit of its borders yet cover more than 3 units, so it
		// both moves and is held between them.
		Assert.True(xs.Min() > -5.5f && xs.Max() < 5.5f && xs.Max() - xs.Min() > 3);
		Assert.Equal(2, tank.transform.position.y);
		float x = tank.transform.position.x;
		// Wheel angles follow the tank's x: for example at x = 2 the plain wheel should be at
		// Euler(-90, -90, 0) and the spiked one at Euler(0, 180, 90).
		Assert.True(Quaternion.Angle(wheel.transform.rotation, Quaternion.Euler(x * -45, -90, 0)) < 1);
		Assert.True(Quaternion.Angle(spiked.transform.rotation, Quaternion.Euler(0, 180, x * 45)) < 1);
		// Two guns at 300 each die, but the tank must live on; the 8 kills counted at this point
		// come only from those two guns.
		guns[0].apply_damage(300); guns[1].apply_damage(300);
		Engine.Run(0.1f);
		Assert.True(tank);
		Assert.Equal(8, Stuff.level_kills);
		// The third gun also ends the tank: kills rise by 14 to 22, and four boom clones appear,
		// matching three guns plus the tank.
		guns[2].apply_damage(300);
		Engine.Run(0.1f);
		Assert.False(tank);
		Assert.True(goal.can_trigger);
		Assert.Equal(22, Stuff.level_kills);
		Assert.Equal(4, Count("boom"));
	}

	[Fact]
	public void NotBossTankEndsOnItsOwnHealthAndOpensTheDoor()
	{
		Player(50);
		var door = Make<sliding_door_boss_activated>("door_sliding_01", 50, 0, 2);
		door.start_postion = new Vector3(50, 0, 0); door.floor1 = new Vector3(50, 5, 0);
		var tank = Make<tankboss_dead_notBoss>("tank_boss_mover", 0);
		tank.blowup_Prefab = Prefab("boom");
		var gun = Make<tankboss_health_notboss>("gun", 0);
		gun.blowup_Prefab = Prefab("boom");
		Engine.Run(1);
		gun.apply_damage(300);
		// After the gun's death and 400 direct damage the tank keeps 150 health, and the door
		// stays at y 0 while it lives.
		tank.apply_damage(200); tank.apply_damage(200);
		Engine.Run(0.3f);
		Assert.False(gun);
		Assert.Equal(1, tank.guns_destroyed);
		Assert.Equal(150, tank.AI_health);
		Assert.Equal(0, door.transform.position.y);
		// The last 150 brings health to zero; kills reach 10 and the door moves to floor1's y of
		// 5.
		tank.apply_damage(150);
		Engine.Run(1);
		Assert.False(tank);
		Assert.Equal(10, Stuff.level_kills);
		Assert.Equal(5, door.transform.position.y);
	}

	[Fact]
	public void SpikeTankWakesWhenThePlayerEntersAndGivesTwentyKills()
	{
		Player(30);
		var goal = Goal();
		var mover = new GameObject("spike_tank_mover");
		// With its AI disabled the mover stays at x 0; the test expects it to start moving only
		// after the player reaches the trigger box at x 10.
		var ai = Drive(mover); ai.enabled = false;
		var tank = Make<spiketank_dead>("spike_tank", 0, 0, 0, mover.transform);
		tank.blowup_Prefab = Prefab("boom");
		Add<GUIText>("hp").gameObject.AddComponent<spiketank_showhealth>();
		Make<boss_trigger_spiketank_activate>("boss_trigger", 10, 0, 2);
		Engine.Run(1);
		Assert.Equal(0, mover.transform.position.x);
		// The health text shows the spike tank's full 350 before any damage.
		Assert.Equal(new[] { "hp: Spike Tank:  350" }, GUIText.Visible());
		MovePlayer(10);
		Engine.Run(1);
		Assert.NotEqual(0, mover.transform.position.x);
		// Exactly 350 damage ends it within one frame, and the parent mover is destroyed with it.
		tank.apply_damage(350);
		Engine.Frame();
		Assert.False(mover);
		Assert.True(goal.can_trigger);
		Assert.Equal(20, Stuff.level_kills);
	}

	[Fact]
	public void SpaceshipSwaysOnceTheBossIsActivatedAndEndsTheLevelOrOpensTheDoor()
	{
		Player(30);
		var goal = Make<TriggerGoal>("trigger_goal", 40, 0, 2);
		var ship = Make<spaceship_health>("spaceship", 0, 10);
		ship.blowup_Prefab = Prefab("boom");
		ship.gameObject.AddComponent<spaceship_move>().move_by = 3;
		var ufo = Make<ufo_translate>("ufo", 20, 10); ufo.move_by = 3;
		var other = Make<spaceship_health_notBoss>("other", 60);
		other.blowup_Prefab = Prefab("boom");
		var door = Make<sliding_door_boss_activated>("door_sliding_02", 70);
		Add<GUIText>("hp").gameObject.AddComponent<spaceship_showhealth>();
		Engine.Run(1);
		Assert.Equal(new Vector3(0, 10, 0), ship.transform.position);
		Assert.Equal(new[] { "hp: Destroyer:  1000" }, GUIText.Visible());
		// The player stands in the goal's trigger box for two frames and then leaves; the sway
		// checked below must keep going after that.
		MovePlayer(40);
		Engine.Frames(2);
		MovePlayer(30);
		Engine.Run(1);
		// Both bodies must have left their start x by at most move_by 3 and dropped below their
		// start y of 10 by at most 5; the ufo's start x of 20 is subtracted first.
		foreach (var p in new[] { ship.transform.position, ufo.transform.position - new Vector3(20, 0, 0) })
			Assert.True(p.x != 0 && Mathf.Abs(p.x) <= 3 && p.y < 10 && p.y >= 5);
		// Both ships die in one frame; the goal can then trigger, the door reports boss_dead, and
		// kills total 20.
		ship.apply_damage(1000); other.apply_damage(1000);
		Engine.Frame();
		Assert.False(ship);
		Assert.True(goal.can_trigger && door.boss_dead);
		Assert.Equal(20, Stuff.level_kills);
	}

	[Fact]
	public void HelicopterLosesRocketsThenGunAsItsHealthFalls()
	{
		Player(30);
		var hud = Add<GUIText>("GUI_Text");
		// A 40-wide trigger centred at (0, 10) spans x from -20 to 20, so it holds the player at x
		// 10 but not at x 30, and that gates all firing.
		var heli = Make<helicopter_canShoot>("helicopter", 0, 10, 40);
		var health = new GameObject("body").AddComponent<helicopter_health>();
		health.transform.parent = heli.transform;
		var boom = health.blowup_Prefab = Prefab("boom");
		var flash = Prefab("flash");
		var left = Make<helicopter_rocket_L>("rocketL", -1, 10, 0, heli.transform);
		left.bulletPrefab = Prefab("lr"); left.muzzleflash = flash; left.blowup_Prefab = boom;
		var right = Make<helicopter_rocket_R>("rocketR", 1, 10, 0, heli.transform);
		right.bulletPrefab = Prefab("rr"); right.muzzleflash = flash; right.blowup_Prefab = boom;
		var gun = Make<helicopter_gun>("gun", 0, 9, 0, heli.transform);
		gun.bulletPrefab = Prefab("gb"); gun.muzzleflash = flash;
		Make<helicopter_rocket>("rocket", 0, 11, 0, heli.transform).bulletPrefab = Prefab("hr");
		Engine.Run(2);
		Assert.Equal("Helicopter: 300", hud.text);
		Assert.Equal(0, Count("lr") + Count("rr") + Count("hr"));
		MovePlayer(10);
		Engine.Run(2);
		Assert.True(Count("lr") > 0 && Count("rr") > 0 && Count("hr") > 0);
		Assert.Equal(0, Count("gb"));
		// Starting from 300, at 150 left the left pod is gone and the right remains; at 50 left
		// the right pod is gone and the gun has fired; the last 50 destroys the helicopter.
		health.apply_damage(150);
		Engine.Run(0.3f);
		Assert.False(left);
		Assert.True(right);
		health.apply_damage(100);
		Engine.Run(2);
		Assert.False(right);
		Assert.True(Count("gb") > 0);
		Assert.Equal("Helicopter: 50", hud.text);
		health.apply_damage(50);
		Engine.Frame();
		Assert.False(heli);
		Assert.Equal("Helicopter: 0", hud.text);
		// One 100-point kill and one body; three hits, one per apply_damage call; and three boom
		// clones for both pods and the helicopter.
		Assert.Equal(new[] { 100, 1, 3, 3 }, new[] { Stuff.level_kills, Stuff.bodycount, Stuff.shots_hit, Count("boom") });
	}

	[Fact]
	public void BlackhawkSwaysAndFallsBladeHurtsThePlayerBeanLauncherGivesFourKills()
	{
		var hurt = Player(0);
		var hawk = Make<helicopter_blackhawk>("helicopter", 20, 10);
		hawk.move_by = 3;
		hawk.gameObject.AddComponent<helicopter_blackhawk_rotate>();
		var hp = hawk.gameObject.AddComponent<blackhawk_health>();
		hp.blowup_Prefab = Prefab("boom");
		var apache = Make<helicopter_apache>("apache", 40, 10);
		apache.move_by = 3;
		apache.gameObject.AddComponent<helicopter_apache_rotate>().rotateX = 10;
		var blade = Make<Attack_helicopterblade>("blade", 0, 1.5f);
		blade.gameObject.AddComponent<BoxCollider>();
		blade.explosivePrefab = Prefab("boom");
		Engine.Run(1);
		// Blade damage comes only in whole 500 blows, and at least one must land within the first
		// second.
		Assert.True(hurt.taken >= 500 && hurt.taken % 500 == 0);
		Assert.True(Count("boom") > 0);
		Assert.Equal("platform", hawk.tag);
		Assert.True(hawk.transform.position.x != 20 && Quaternion.Angle(hawk.transform.rotation, Quaternion.identity) > 1);
		// The apache must move off x 40 while its pitch is held at rotateX 10.
		Assert.True(apache.transform.position.x != 40 && Mathf.Abs(apache.transform.eulerAngles.x - 10) < 0.1f);
		hp.apply_damage(300);
		Engine.Frame();
		Assert.False(hawk);
		// The blackhawk's death adds 50 kills, 40 bodies and one hit.
		Assert.Equal(new[] { 50, 40, 1 }, new[] { Stuff.level_kills, Stuff.bodycount, Stuff.shots_hit });
		var bean = Add<bean_launcher_health>("bean");
		bean.blowup_Prefab = hp.blowup_Prefab;
		// 200 damage ends the bean launcher within two frames and adds 4 kills to the 50.
		bean.apply_damage(200);
		Engine.Frames(2);
		Assert.False(bean);
		Assert.Equal(54, Stuff.level_kills);
	}

	[Fact]
	public void HealthTextsFollowTheirBossAndTriggerTextsShowOnce()
	{
		Player(30);
		Add<spaceship_health>("mothership").AI_health = 700;
		// This text finds its boss by object name and health script by type-name string, then
		// shows the given title with the 700 health.
		var shown = Add<GUIText>("t1").gameObject.AddComponent<boss_showhealth>();
		shown.boss_object_name = "mothership"; shown.boss_healthscript_name = "spaceship_health"; shown.boss_text_title = "Mother";
		Add<tankboss_dead>("tank_darklauncher_mover");
		Add<GUIText>("t2").gameObject.AddComponent<beanlauncher_showhealth>();
		var texts = new[] { Text("text_boss_health"), Text("Text_destroyer") };
		Make<boss_trigger_text>("bt", 10, 0, 2);
		Make<spaceship_trigger_text>("st", 10, 0, 2);
		Engine.Frame();
		Assert.Equal(new[] { "t1: Mother:  700", "t2: Bean Launcher:  350" }, GUIText.Visible());
		MovePlayer(10);
		Engine.Frame();
		// Each trigger shows its text on the first entry only: after the texts are hidden and the
		// player leaves and re-enters, they must stay off.
		Assert.True(texts.All(t => t.enabled));
		foreach (var t in texts) t.enabled = false;
		MovePlayer(30); Engine.Frame();
		MovePlayer(10); Engine.Frame();
		Assert.DoesNotContain(texts, t => t.enabled);
	}
}
