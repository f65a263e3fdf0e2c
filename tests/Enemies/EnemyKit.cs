/*
 * Builds enemy scenes from plain GameObjects and colliders, so a test can set up floor, player,
 * enemy and weapon in a few calls. The player and enemy carry the names and tags "KillerBean",
 * "Player" and "Enemy", and Count finds spawned copies by name.
 */
using System;
using System.Linq;
using UnityEngine;

// Level pieces as the enemy scripts find them: floor, KillerBean, enemies (scene or prefab) and their weapons.
static class EnemyKit
{
	public static GameObject Box(string name, Vector3 at, Vector3 size, bool trigger = false)
	{
		var g = new GameObject(name);
		var b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		g.transform.position = at;
		return g;
	}

	/// <summary>
	/// The floor's top face sits at y 0, centred on the origin, so the default width spans x -20 to
	/// 20.
	/// </summary>
	public static GameObject Floor(float width = 40) { return Box("floor", new Vector3(0, -0.5f, 0), new Vector3(width, 1, 2)); }

	public static GameObject Player(float x)
	{
		var p = Box("KillerBean", new Vector3(x, 0.5f, 0), Vector3.one);
		p.tag = "Player";
		// Kinematic so physics never moves it; tests move it by setting transform.position.
		p.AddComponent<Rigidbody>().isKinematic = true;
		return p;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		var c = new GameObject(name);
		c.transform.parent = parent.transform;
		c.transform.localPosition = Vector3.zero;
		return c;
	}

	public static Transform Prefab(string name, bool body = true)
	{
		var p = Engine.Prefab(name);
		// Gravity off so clones fly straight at whatever velocity the firing script gives them;
		// body false gives a purely visual prefab with no Rigidbody.
		if (body) p.AddComponent<Rigidbody>().useGravity = false;
		return p.transform;
	}

	/// <summary>
	/// Counts only instantiated copies, matched by the "(Clone)" suffix, so the prefab itself is
	/// never counted.
	/// </summary>
	public static int Count(string name) { return Engine.SceneObjects().Count(o => o.name == name + "(Clone)"); }

	// An enemy at x on the floor (scene object) or a prefab when x is null; weapon: enemygun, enemy_machinegun or enemygrenade.
	public static AImovement Enemy(float? x, Type weapon = null, string name = "badguy")
	{
		var go = x.HasValue ? new GameObject(name) : Engine.Prefab(name);
		go.tag = "Enemy";
		// y 0.5 puts the 1-high capsule on the floor top; prefabs get x 0.
		go.transform.position = new Vector3(x ?? 0, 0.5f, 0);
		go.AddComponent<Rigidbody>();
		go.AddComponent<CapsuleCollider>().height = 1;
		go.AddComponent<AudioSource>();
		go.AddComponent<Renderer>();
		go.AddComponent<Animation2D>().animations = new[] { "Idle", "Walk", "Run", "OnSight", "Attack", "Hit", "Dead" }
			.Select(n => new ani { name = n, graphics = new[] { new Texture2D(1, 1) }, speed = 5, loop = n != "Hit" && n != "OnSight" }).ToArray();
		var ai = go.AddComponent<AImovement>();
		ai.ai_graphic_pointer = Child(go, "graphic").transform;
		// An empty array means no drops unless a test sets items.
		ai.spawn_items = new Transform[0];
		// The "gun" child is created even when no weapon is given.
		var gun = Child(go, "gun");
		if (weapon != null)
		{
			gun.AddComponent<AudioSource>();
			// The muzzle point is one unit ahead of the gun along its local z.
			Child(gun, "shoot_from").transform.localPosition = new Vector3(0, 0, 1);
			dynamic w = gun.AddComponent(weapon);
			w.bulletPrefab = Prefab("bullet");
			w.muzzleflash = Prefab("flash", false);
			if (weapon == typeof(enemygrenade)) { w.grenadePrefab = Prefab("grenade"); w.smokeflash = Prefab("smoke", false); }
		}
		return ai;
	}
}
