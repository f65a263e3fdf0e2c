/*
 * Checks hazard and moving-part scripts: dead zones, saws, triggered smashers and platforms,
 * spinners, a follower, several elevator kinds, carry platforms and a layer-based collision rule.
 * Bodies are box-and-rigidbody objects without gravity unless a test turns it on. Each test moves
 * the player or flips Stuff flags between engine runs. It then reads positions, parents, layers,
 * renderer states and damage totals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : BossScene
{
	/// <summary>
	/// A collidable, gravity-free physics body; the layer argument lets the collision-rule test put
	/// one on layer 14.
	/// </summary>
	static GameObject Body(string name, float x, float y, int layer = 0)
	{
		var go = new GameObject(name) { layer = layer };
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>().useGravity = false;
		return go;
	}

	[Fact]
	public void DeadZonesHideOnLayerTwoAndTheSawHitsThePlayerOncePerLife()
	{
		// Four dead-zone kinds plus a dagger with render_enabled set; all five must move to layer
		// 2, and only that dagger keeps its renderer on.
		var zones = new MonoBehaviour[] { Add<TriggerDeadZone>("z"), Add<TriggerDeadZone_dagger_trigger>("t"), Add<TriggerDeadZone_spikes>("s"), Add<TriggerDeadZone_dagger>("d") };
		var shown = Add<TriggerDeadZone_dagger>("shown");
		shown.render_enabled = true;
		foreach (var z in zones.Append(shown)) z.gameObject.AddComponent<Renderer>();
		var hurt = Player(0);
		// The saw's capsule at y 1.5 overlaps the player's capsule at the origin; a second saw
		// sits the same way over a crate that records damage.
		var saw = Make<TriggerDeadZone_saw>("saw", 0, 1.5f);
		var blade = saw.gameObject.AddComponent<CapsuleCollider>();
		var crate = Body("crate", 5, 0).AddComponent<Hurt>();
		Make<TriggerDeadZone_saw>("saw2", 5, 1.5f).gameObject.AddComponent<CapsuleCollider>();
		Engine.Run(0.5f);
		Assert.All(zones.Append(shown), z => Assert.Equal(2, z.gameObject.layer));
		Assert.Equal(new[] { false, false, false, false, true }, zones.Append(shown).Select(z => z.renderer.enabled));
		// Each saw lands a single 500 hit and disables its blade collider, so neither total passes
		// 500 during the half second.
		Assert.Equal(500, hurt.taken);
		Assert.Equal(500, crate.taken);
		Assert.False(blade.enabled);
		// Raising player_spawned for exactly one frame lets the saw strike again: the player's
		// total rises to 1000 and the blade ends disabled once more.
		Stuff.player_spawned = true;
		Engine.Frame();
		Stuff.player_spawned = false;
		Engine.Run(0.5f);
		Assert.Equal(1000, hurt.taken);
		Assert.False(blade.enabled);
	}

	[Fact]
	public void PartsMoveWhileTheirTriggerHoldsAndSpinnersSpin()
	{
		Player(30);
		// Separate triggers for the smasher and the platform, plus one named gen, which the
		// generic part is pointed to through trigger_name.
		Make<smasher_trigger>("trigger_smasher", 10, 0, 2);
		Make<platform_trigger>("trigger_platform", 10, 0, 2);
		Make<platform_trigger>("gen", 10, 0, 2);
		var parts = new MonoBehaviour[] { Make<smasher_active>("smasher", 0, 20), Make<platform_active>("platform", 5, 20), Make<platform_active_generic>("generic", 15, 20) };
		((platform_active_generic)parts[2]).trigger_name = "gen";
		// dynamic lets one loop set move and move_by on three unrelated script types.
		foreach (dynamic p in parts) { p.move = true; p.move_by = new Vector3(0, -4, 0); }
		var saw = Make<saw_move>("saw", 20, 20);
		saw.move = true; saw.move_by = new Vector3(0, -4, 0);
		var spinZ = Add<rotate_z>("z"); spinZ.rotate = 90;
		var blade = Add<rotate_blade>("blade"); blade.rotate = 90;
		var helper = Add<HelperRotate>("helper"); helper.rotate = new Vector3(90, 0, 0);
		var body = Add<HelperRotate>("body"); body.rotate = new Vector3(90, 0, 0);
		body.gameObject.AddComponent<Rigidbody>().useGravity = false;
		var follow = Add<FollowTransform>("follow");
		follow.targetTransform = player.transform; follow.faceForward = true;
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(1);
		// With the player outside every trigger the parts hold at y 20, while the saw moves freely
		// but stays within its 4-unit move_by.
		Assert.All(parts, p => Assert.Equal(20, p.transform.position.y));
		Assert.True(saw.transform.position.y < 20 && saw.transform.position.y >= 16);
		Assert.All(parts.Append(saw), p => Assert.Equal("platform", p.tag));
		Assert.True(Quaternion.Angle(spinZ.transform.rotation, Quaternion.Euler(0, 0, 90)) < 1);
		Assert.True(Quaternion.Angle(blade.transform.rotation, Quaternion.Euler(0, 90, 0)) < 1);
		Assert.True(Quaternion.Angle(helper.transform.rotation, Quaternion.Euler(90, 0, 0)) < 1);
		Assert.True(Quaternion.Angle(body.transform.rotation, Quaternion.Euler(90, 0, 0)) < 1);
		Assert.Equal(player.transform.position, follow.transform.position);
		// faceForward copies the player's 90-degree yaw, so the follower faces +x.
		Assert.True(Vector3.Angle(follow.transform.forward, Vector3.right) < 1);
		MovePlayer(10);
		Engine.Run(1);
		Assert.All(parts, p => Assert.True(p.transform.position.y < 20));
		Assert.Equal(player.transform.position, follow.transform.position);
		MovePlayer(30);
		Engine.Frame();
		// After the player leaves, positions read one frame later must be unchanged half a second
		// on, so the parts stop where they are rather than carrying on.
		var ys = parts.Select(p => p.transform.position.y).ToList();
		Engine.Run(0.5f);
		Assert.Equal(ys, parts.Select(p => p.transform.position.y));
	}

	[Fact]
	public void StoryElevatorCarriesThePlayerUpAndBackTheLockedOneStaysUp()
	{
		// Two Player calls leave the first object riding the open lift while the player field
		// points at the second, which stands on the locked lift.
		Player(0);
		var rider = player;
		Player(10);
		var lift = Make<elevator_storyB>("lift", 0, 0, 3);
		lift.start_postion = Vector3.zero; lift.floor1 = new Vector3(0, 5, 0);
		var locked = Make<elevator_locked_storyB>("locked", 10, 0, 3);
		locked.start_postion = new Vector3(10, 0, 0); locked.floor1 = new Vector3(10, 5, 0);
		// 0.68 s brings both lifts and their riders to floor1's y of 5, and the rider is parented
		// to its lift while aboard.
		Engine.Run(0.68f);
		Assert.Equal(new[] { 5f, 5f, 5f, 5f }, new[] { lift.transform.position.y, rider.transform.position.y, locked.transform.position.y, player.transform.position.y });
		Assert.Equal(lift.transform, rider.transform.parent);
		// Another 0.68 s returns the open lift and its rider to 0, while the locked lift stays at
		// 5.
		Engine.Run(0.68f);
		Assert.Equal(new[] { 0f, 0f, 5f }, new[] { lift.transform.position.y, rider.transform.position.y, locked.transform.position.y });
	}

	/// <summary>
	/// A 10-frame ride is expected to sink back to 0 once the player steps off, and a 30-frame ride
	/// to finish at floor1's 5; no_stop_position at y 3 lies between them.
	/// </summary>
	[Theory]
	[InlineData(10, 0)]
	[InlineData(30, 5)]
	public void UpElevatorSinksBackWhenThePlayerLeavesBelowNoStop(int frames, float endY)
	{
		Player(0);
		var lift = Make<elevator_locked_storyB_up>("lift", 0, 0, 3);
		lift.start_postion = Vector3.zero; lift.floor1 = new Vector3(0, 5, 0); lift.no_stop_position = new Vector3(0, 3, 0);
		Engine.Frames(frames);
		Assert.True(lift.transform.position.y > 1);
		MovePlayer(30);
		Engine.Run(2);
		Assert.Null(player.transform.parent);
		Assert.Equal(endY, lift.transform.position.y);
	}

	[Fact]
	public void SurvivalElevatorPausesAtThreeFloorsAndRidersGoWithTheirPlatform()
	{
		Player(0);
		var lift = Make<survival_elevator>("lift", 0, 0, 3);
		lift.start_postion = Vector3.zero; lift.floor1 = new Vector3(0, 5, 0); lift.floor2 = new Vector3(0, 10, 0);
		var stay = Make<elevator_stayon>("stay", 20, 0, 2).transform;
		var simple = Make<survival_elevator_simple>("simple", 30, 0, 2).transform;
		var door = Make<trigger_door>("door", 40, 0, 2);
		var crates = new[] { Body("c1", 20, 0).transform, Body("c2", 30, 0).transform };
		// Select is lazy, so the runs happen while Assert.Equal enumerates ys. With cumulative run
		// times of 1, 2.5, 4, 5.9 and 7 s the lift is at floor1 twice, floor2 twice, then back at
		// 0. Enumerating ys again would run the engine again.
		var ys = new[] { 1, 1.5f, 1.5f, 1.9f, 1.1f }.Select(t => { Engine.Run(t); return lift.transform.position.y; });
		Assert.Equal(new[] { 5f, 5f, 10f, 10f, 0f }, ys);
		Assert.Equal(lift.transform, player.transform.parent);
		Assert.Equal(new[] { stay, simple }, crates.Select(c => c.parent));
		// Moving the platforms to y 3 moves their child crates at once, with no frame needed,
		// because children follow their parent's transform.
		stay.position = simple.position = new Vector3(25, 3, 0);
		Assert.All(crates, c => Assert.Equal(3, c.position.y));
		// Crates moved away from their platforms must be unparented within two frames, and the
		// door trigger must follow the player in and out.
		foreach (var c in crates) c.position = new Vector3(60, 0, 0);
		MovePlayer(40);
		Engine.Frames(2);
		Assert.All(crates, c => Assert.Null(c.parent));
		Assert.True(door.triggered);
		MovePlayer(50);
		Engine.Frame();
		Assert.False(door.triggered);
	}

	[Fact]
	public void CubesOnLayerFourteenPassThroughEachOther()
	{
		// The floor's top is at y 0. The layer-14 cube must fall through the layer-14 floor, while
		// the default-layer cube rests on it with its centre at 0.5.
		Add<cubes_nocollide>("rule");
		var floor = new GameObject("floor") { layer = 14 }.AddComponent<BoxCollider>();
		floor.size = new Vector3(40, 1, 2);
		floor.transform.position = new Vector3(0, -0.5f, 0);
		var cubes = new[] { Body("a", 0, 0.5f, 14), Body("b", 5, 0.5f) };
		foreach (var c in cubes) c.rigidbody.useGravity = true;
		Engine.Run(1);
		Assert.True(cubes[0].transform.position.y < -1);
		Assert.Equal(0.5f, cubes[1].transform.position.y, 2);
	}
}
