using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// A small level for the player's jobs: a floor, the player as the scripts find it, and the GUI they write to.
static class PlayerLevel
{
	static readonly string[] anims = { "Idle", "Walk", "Run", "Slide", "RunSlide", "Stop", "Jump", "Fall", "Hit", "Goal", "Climbing", "ClimbingIdle" };

	public static GameObject Box(string name, Vector3 at, Vector3 size, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.AddComponent<BoxCollider>().size = size;
		g.transform.position = at;
		return g;
	}

	public static GUIText Text(string name) { return new GameObject(name).AddComponent<GUIText>(); }

	public static T Button<T>(string name, float x) where T : Component
	{
		T b = new GameObject(name).AddComponent<T>();
		b.guiTexture.pixelInset = new Rect(x, 0, 50, 50);
		return b;
	}

	public static Vector2 At(Component button) { return new Vector2(button.guiTexture.pixelInset.x + 25, 25); }

	// The player stands on the floor at (0, 1, 0); it turns only its graphic, a child.
	public static GameObject Player()
	{
		PlayerMovement.movement_direction = PlayerMovement.shoot_direction = 1;
		Box("floor", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 2));
		Text("GUI_Health");
		Text("GUI_WeaponAmmo");
		GameObject p = new GameObject("KillerBean");
		p.tag = "Player";
		p.transform.position = Vector3.up;
		p.AddComponent<Rigidbody>();
		p.AddComponent<CapsuleCollider>();
		p.AddComponent<AudioSource>();
		p.AddComponent<Renderer>();
		p.AddComponent<Animation2D>().animations = anims.Select(n => new ani { name = n, graphics = new[] { new Texture2D(1, 1) }, speed = 10, loop = n != "Hit" }).ToArray();
		Transform graphic = new GameObject("graphic").transform;
		graphic.parent = p.transform;
		graphic.localPosition = Vector3.zero;
		p.AddComponent<PlayerMovement>().player_graphic_pointer = graphic;
		p.AddComponent<PlayerJumping>();
		p.AddComponent<PlayerHealth>();
		p.AddComponent<PlayerDead>();
		p.AddComponent<PlayerClimbing>();
		return p;
	}

	// A shot of the given script, in the air; its Transform fields point at prefabs named after them.
	public static GameObject Shot(Type script, Vector3 at, float turn = 0)
	{
		GameObject g = Box(script.Name, at, Vector3.one);
		g.transform.eulerAngles = new Vector3(0, turn, 0);
		g.AddComponent<Rigidbody>().useGravity = false;
		g.AddComponent<AudioSource>().clip = new AudioClip("boom", 0.5f);
		g.AddComponent<Renderer>();
		g.AddComponent<Animation>();
		Component s = g.AddComponent(script);
		foreach (FieldInfo f in Pieces(script))
		{
			GameObject p = Engine.Prefab(f.Name);
			p.AddComponent<Rigidbody>();
			f.SetValue(s, p.transform);
		}
		return g;
	}

	static FieldInfo[] Pieces(Type script) { return script.GetFields().Where(f => f.FieldType == typeof(Transform)).ToArray(); }
	// Each piece of the script has spawned, and only once.
	public static bool Spawned(Type script) { return Pieces(script).Length > 0 && Pieces(script).All(f => EnemyKit.Count(f.Name) == 1); }
}
