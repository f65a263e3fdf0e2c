/*
 * Builds scenes for goal tests: a level with the player's full set of components, a timer, a
 * survival grenade prefab, and a LevelStats scene registered with a fresh save folder. Count, Text
 * and Saves read results back by object name, stats text and saved file contents.
 */
using System.IO;
using System.Linq;
using UnityEngine;

// Level goal, results and survival scenes built the way the game's scenes hold the scripts.
static class GoalKit
{
	public static T Box<T>(string name, Vector3 at, Vector3 size, string tag = "Untagged", bool trigger = false) where T : Component
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = at;
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		// Reuses a T already on the object, so Box<BoxCollider> returns the collider just added
		// rather than a second one.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// KillerBean on a floor, with the main camera (HelperFadeout), Walls/fall and GUI_Health.
	public static GameObject Level(float floorY = 0)
	{
		// The floor's top is at floorY, and the player starts one unit above it.
		Box<BoxCollider>("floor", new Vector3(0, floorY - 0.5f, 0), new Vector3(40, 1, 2));
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<HelperFadeout>();
		// Builds the "fall" object as a child of "Walls".
		new GameObject("fall").transform.parent = new GameObject("Walls").transform;
		new GameObject("GUI_Health").AddComponent<GUIText>();
		var p = new GameObject("KillerBean");
		p.transform.position = new Vector3(0, floorY + 1, 0);
		p.AddComponent<CapsuleCollider>();
		p.AddComponent<Rigidbody>();
		p.AddComponent<Renderer>();
		p.AddComponent<Animation2D>().animations = new[] { "Idle", "Walk", "Goal", "Jump", "Fall", "Hit" }
			.Select(n => new ani { name = n, graphics = new[] { new Texture2D(1, 1) }, loop = true }).ToArray();
		p.AddComponent<PlayerMovement>();
		p.AddComponent<PlayerJumping>();
		p.AddComponent<PlayerCamera>();
		p.AddComponent<PlayerHealth>();
		p.AddComponent<PlayerDead>();
		return p;
	}

	public static string Anim(GameObject player)
	{
		var a = player.GetComponent<Animation2D>();
		// Returns the name of the clip Animation2D is on, by indexing its animations with
		// current_animation.
		return a.animations[a.current_animation].name;
	}

	public static Timer Timer()
	{
		var go = new GameObject("Timer_object");
		go.AddComponent<GUIText>();
		return go.AddComponent<Timer>();
	}

	// A survival grenade prefab; every piece of its explosion is a "boom".
	public static Transform Grenade()
	{
		var g = Engine.Prefab("grenade");
		g.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
		g.AddComponent<Rigidbody>();
		var s = g.AddComponent<survival_grenade_script>();
		// All eight Transform fields point at one "boom" prefab, so Count("boom(Clone)") totals
		// every piece of an explosion.
		s.explosivePrefab = s.leftinstance = s.left2instance = s.center = s.rightinstance = s.right2instance
			= s.bottomleft = s.bottomright = Engine.Prefab("boom").transform;
		return g.transform;
	}

	/// <summary>
	/// Unlike EnemyKit.Count this matches the exact name, so callers add the "(Clone)" suffix
	/// themselves.
	/// </summary>
	public static int Count(string name) { return Engine.SceneObjects().Count(g => g.name == name); }

	// Registers LevelStats with its texts and levelStatsScript; saves go to a fresh folder, returned.
	public static string Stats()
	{
		// A random folder name keeps each test's saves apart from files left by earlier runs.
		EasySave.folder = Path.Combine(Path.GetTempPath(), "goal-saves-" + Path.GetRandomFileName());
		// The body runs when LevelStats is loaded, creating the Text_ objects for levelStatsScript
		// to fill.
		Engine.RegisterScene("LevelStats", () =>
		{
			foreach (string t in new[] { "EnemyKills", "TotalKills", "PlayerDeaths", "ShotsFired", "ShotsHit", "Accuracy", "GoldAwarded", "LevelComplete", "BestTime" })
				new GameObject("Text_" + t).AddComponent<GUIText>();
			new GameObject("stats").AddComponent<levelStatsScript>();
		});
		return EasySave.folder;
	}

	public static string Text(string name) { return GameObject.Find("Text_" + name).guiText.text; }

	public static string[] Saves(string folder)
	{
		// A missing folder gives an empty array, meaning nothing was saved; otherwise each file's
		// full text in GetFiles order.
		return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToArray() : new string[0];
	}
}
