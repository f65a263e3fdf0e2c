/*
 * Builds the shared fixtures for the boss, hazard and turret tests. It makes a tagged player
 * carrying a damage-recording component and script hosts with an audio source and a shoot_from
 * child. It also makes prefabs with a gravity-free rigidbody and looks up spawned copies by name.
 * Dispose runs after each test and fails it if the log holds any exception text.
 */
using System.Linq;
using UnityEngine;

// Shared builder for the turret, boss and hazard tests: the player the scripts find, guns, triggers, prefabs.
public abstract class BossScene : GameTest, System.IDisposable
{
	/// <summary>
	/// apply_damage only adds, so taken is the running sum of every hit, and a test can compare it
	/// with multiples of one blow.
	/// </summary>
	public class Hurt : MonoBehaviour { public float taken; public void apply_damage(float d) { taken += d; } }

	/// <summary>
	/// Set by Player and read by MovePlayer, so Player must run first; a second Player call
	/// repoints this field but leaves the earlier object in the scene.
	/// </summary>
	protected GameObject player;

	public void Dispose() { Xunit.Assert.DoesNotContain("Exception", log.ToString()); }

	protected Hurt Player(float x, float y = 0)
	{
		player = new GameObject("KillerBean") { tag = "Player" };
		player.transform.position = new Vector3(x, y, 0);
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<Rigidbody>().useGravity = false;
		return player.AddComponent<Hurt>();
	}

	protected void MovePlayer(float x, float y = 0) { player.transform.position = new Vector3(x, y, 0); }

	// An object with T, an AudioSource, a child shoot_from and, when size > 0, a trigger box of that size.
	protected static T Make<T>(string name, float x, float y = 0, float size = 0, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<AudioSource>();
		new GameObject("shoot_from").transform.parent = go.transform;
		if (size > 0) { var b = go.AddComponent<BoxCollider>(); b.size = Vector3.one * size; b.isTrigger = true; }
		return go.AddComponent<T>();
	}

	protected static Transform Prefab(string name)
	{
		var p = Engine.Prefab(name);
		p.AddComponent<Rigidbody>().useGravity = false;
		return p.transform;
	}

	/// <summary>
	/// Instantiated copies carry the (Clone) suffix, so this counts only spawned objects and never
	/// the prefab that Prefab made.
	/// </summary>
	protected static GameObject[] Clones(string name) { return Engine.SceneObjects().Where(g => g.name == name + "(Clone)").ToArray(); }
	protected static int Count(string name) { return Clones(name).Length; }
	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static TriggerGoal Goal() { return Add<TriggerGoal>("trigger_goal"); }
	protected static GUIText Text(string name) { var t = Add<GUIText>(name); t.enabled = false; return t; }
}
