/*
 * Checks small input-driven scripts: a crate-throwing shooter and a pickup controller sharing the
 * static grenade ammo, a banded health bar, and a tilt-rolled ball. It also covers an oblique
 * near-plane camera and a gesture listener.
 */
using UnityEngine;
using Xunit;

public class DemoScriptTests : GameTest
{
	[Fact]
	public void ShootSpendsAGrenadeOnACratePushedForward()
	{
		// GRENADE_AMMO is static on collisions, so each test sets it first.
		collisions.GRENADE_AMMO = 1;
		var count = Add<GUIText>("GUIgrenadecount");
		var crate = Engine.Prefab("crate");
		crate.AddComponent<Rigidbody>().useGravity = false;
		var gun = Add<Shoot>("gun");
		gun.cratePrefab = crate.transform;
		gun.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Frame();
		Input.PressButton("Fire1");
		// One press spends the only grenade, spawns a crate moving along the gun's +x facing and
		// updates the count text; a second press at zero ammo spawns nothing.
		Engine.Frames(2);
		Assert.True(GameObject.Find("crate(Clone)").transform.position.x > 0);
		Assert.Equal(0, collisions.GRENADE_AMMO);
		Assert.Equal("0", count.text);
		Input.PressButton("Fire1");
		Engine.Frame();
		Assert.Single(Engine.SceneObjects(), o => o.name == "crate(Clone)");
		Assert.Equal(0, collisions.GRENADE_AMMO);
	}

	[Fact]
	public void ControllerOpensDoorWithin5AndPicksUpGrenadeCrate()
	{
		collisions.GRENADE_AMMO = 3;
		var count = Add<GUIText>("GUIgrenadecount");
		var player = Add<CharacterController>("player");
		player.gameObject.AddComponent<collisions>();
		var door = Add<BoxCollider>("door");
		door.tag = "Door";
		door.transform.position = new Vector3(0, 0, 5.6f);
		var anim = door.gameObject.AddComponent<Animation>();
		anim.AddClip("door_open", 1f);
		var crate = Add<BoxCollider>("crate");
		crate.tag = "Grenadescrate";
		crate.transform.position = new Vector3(1.2f, 0, 0.2f);
		Engine.Frame();
		// The door does not open while the player is at the origin, but it starts door_open once
		// the player moves to z 0.2, without spending ammo.
		Assert.False(anim.isPlaying);
		player.transform.position = new Vector3(0, 0, 0.2f);
		Engine.Frame();
		Assert.True(anim.IsPlaying("door_open"));
		Assert.Equal(3, collisions.GRENADE_AMMO);
		player.transform.position = new Vector3(0.3f, 0, 0.2f);
		Engine.Frames(2);
		// Touching the crate adds 8 grenades to the 3, updates the text and removes the crate.
		Assert.Equal(11, collisions.GRENADE_AMMO);
		Assert.Equal("11", count.text);
		Assert.DoesNotContain(crate.gameObject, Engine.SceneObjects());
	}

	[Theory]
	[InlineData(71, "h80")]
	[InlineData(70, "h70")]
	[InlineData(21, "h30")]
	[InlineData(10, "h10")]
	[InlineData(3, "h10")]
	[InlineData(0, "h00")]
	public void HealthBarShowsTheTenPointBand(int health, string texture)
	{
		var bar = Add<GUITexture>("GUI_health");
		var p = Add<Player>("player");
		// Every Texture2D field gets a texture named after the field, so bar.texture.name reveals
		// which field was chosen.
		foreach (var f in typeof(Player).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(p, new Texture2D(1, 1) { name = f.Name });
		Player.HEALTH = 15;
		Engine.Frame();
		Assert.Equal("h20", bar.texture.name);
		Player.HEALTH = health;
		Engine.Frame();
		// HEALTH is static, so it is restored before the assertion, which could throw and skip the
		// reset.
		Player.HEALTH = 80;
		Assert.Equal(texture, bar.texture.name);
	}

	[Fact]
	public void BallRollsByTiltAndTurnsAsItMoves()
	{
		var ball = Add<RollABall>("ball");
		ball.gameObject.AddComponent<CapsuleCollider>();
		ball.rigidbody.useGravity = false;
		ball.speed = 50;
		Input.acceleration = new Vector3(0.5f, -1, 0);
		Engine.Frames(20);
		Vector3 p = ball.transform.position;
		Assert.True(p.x > 0.05f);
		// Tilt of 0.5 in x and -1 in y must move the ball in both x and z, with z exactly half of
		// x.
		Assert.Equal(p.x / 2, p.z, 4);
		// Rolling without slipping for a ball of diameter 1: distance d gives d/π full turns about
		// the horizontal axis perpendicular to travel.
		Quaternion turned = Quaternion.AngleAxis(p.magnitude / Mathf.PI * 360, new Vector3(p.z, 0, -p.x));
		Assert.True(Quaternion.Angle(turned, ball.transform.rotation) < 0.5f);
	}

	/// <summary>
	/// Projects a world point to clip space and returns normalized depth, with -1 on the near plane
	/// and 1 on the far plane.
	/// </summary>
	static float NdcZ(Camera cam, Vector3 world)
	{
		Vector3 v = cam.worldToCameraMatrix.MultiplyPoint(world);
		Vector4 c = cam.projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
		return c.z / c.w;
	}

	[Fact]
	public void ObliqueNearPlanePassesThroughThePlaneObject()
	{
		var cam = Add<Camera>("cam");
		var o = cam.gameObject.AddComponent<ObliqueNear>();
		o.plane = new GameObject("water").transform;
		o.plane.position = new Vector3(0, -1, 5);
		Matrix4x4 p0 = cam.projectionMatrix;
		Engine.Frames(2);
		Matrix4x4 p = cam.projectionMatrix;
		// Only the depth row may change; the x, y and w rows must match the original projection.
		foreach (int r in new[] { 0, 1, 3 }) Assert.Equal(p0.GetRow(r), p.GetRow(r));
		// A point at the plane object's height lands exactly on the near plane, while a point
		// above it falls in front of the near plane and is clipped.
		Assert.Equal(-1, NdcZ(cam, new Vector3(0.3f, -1, 4)), 3);
		Assert.True(NdcZ(cam, new Vector3(0, -0.5f, 4)) < -1);
		// Maps the original far corner back to view space and projects it again, so depth 1 shows
		// the far plane is kept.
		Vector4 far = p * (p0.inverse * new Vector4(1, -1, 1, 1));
		Assert.Equal(1, far.z / far.w, 3);
	}

	public class CountingListener : Listener
	{
		public int pinches, drags;
		public override void OnPinch(float val) { pinches++; }
		public override void OnDragging(DragInfo dir) { drags++; }
	}

	[Fact]
	public void ListenerHearsGesturesOnlyWhileEnabled()
	{
		var l = Add<CountingListener>("listener");
		Engine.Frame();
		Gesture.Pinch(1);
		Gesture.Dragging(new DragInfo());
		l.enabled = false;
		Gesture.Pinch(1);
		Gesture.Dragging(new DragInfo());
		l.enabled = true;
		Gesture.Pinch(1);
		Object.Destroy(l.gameObject);
		Engine.Frame();
		Gesture.Pinch(1);
		// Two pinches count, one before disabling and one after re-enabling; one drag counts, from
		// before disabling; and the pinch after destruction adds nothing.
		Assert.Equal(2, l.pinches);
		Assert.Equal(1, l.drags);
	}
}
