// The start: the engine's part for one play-through of the game's scripts. It registers plain layouts
// for the scenes (built in code from the objects, names, tags and fields the scripts look up; missing
// art and sounds are blank placeholders), steps frames, feeds touches and keys, and prints what happens.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene from code when the engine loads it, then drives one run through those scenes.
/// The steps in Main must keep their order, because each touch or click is aimed at the layout of
/// the scene that the step before it waited for.
/// </summary>
public static class Program
{
	/// <summary>
	/// Collects everything the engine logs. Errors prints the error and exception lines from it and
	/// then empties it, so each check sees only what was logged since the previous one.
	/// </summary>
	static readonly StringWriter engineLog = new StringWriter();

	public static void Main()
	{
		Engine.Reset();
		// Attached before any scene is registered or loaded, so lines logged from the first frame
		// on reach Errors.
		Engine.log = engineLog;
		// Each registration pairs a scene name with a builder that lays out that scene's objects
		// when the scene loads.
		Engine.RegisterScene("Start", () => Add<loadMusicLevel>("boot"));
		Engine.RegisterScene("MusicInit", BuildMusicInit);
		Engine.RegisterScene("Menu", () => Add<menubuttons>("menu").gameObject.AddComponent<AudioSource>());
		Engine.RegisterScene("PlayMode", () => Texture("button_story", 0.5f, 0.5f).gameObject.AddComponent<playScript>());
		Engine.RegisterScene("LoadLevel", BuildLoadLevel);
		Engine.RegisterScene("pre_screen_level01_A", () => Add<prescreen_Next>("next").next_level = "level01");
		Engine.RegisterScene("level01", BuildLevel01);
		Engine.RegisterScene("LevelStats", BuildLevelStats);

		Stuff.first_play = 1;
		Console.WriteLine("-> scene Start loads");
		Engine.LoadScene("Start");
		// Runs frames until the menu is up, or until 2 seconds of frame time have passed; any
		// scenes that load on the way are printed as they pass.
		Step(() => Application.loadedLevelName == "Menu", 2f);
		Show("the main menu");
		// The first sprite button the menu made is taken as Play.
		UIButton play = UIButton.all[0];
		Console.WriteLine("touch Play");
		// Touch positions count y up from the bottom of the screen, as in Unity, so the button's
		// centre is flipped against Screen.height.
		Input.Tap(new Vector2(play.center.x, Screen.height - play.center.y));
		Step(() => Application.loadedLevelName == "PlayMode", 2f);
		Console.WriteLine("touch the story button");
		Input.Tap(new Vector2(400, 240));
		Step(() => Application.loadedLevelName == "LoadLevel", 1f);
		Show("level select");
		// Each GUITexture starts with a blank named after its own object, so a texture named
		// level_on means a script has replaced it.
		foreach (GUITexture button in Engine.Components<GUITexture>().Where(t => t.texture != null && t.texture.name == "level_on")) Console.WriteLine("   " + button.name + " shows level_on: open");
		Console.WriteLine("touch level 1");
		// Aimed at the first level button, which BuildLoadLevel places at 0.1 of the screen's
		// width and 0.8 of its height.
		Input.Tap(new Vector2(105, 395));
		Step(() => Application.loadedLevelName == "pre_screen_level01_A", 1f);
		Show("the pre-screen");
		Console.WriteLine("click Next");
		GUI.Click(540, Screen.height - 80);
		Step(() => Application.loadedLevelName == "level01", 1f);
		Show("level 1");
		PlayLevel01();
		Show("the results");
		Console.WriteLine("level 2 is now " + Stuff.level_unlocked[2]);
	}

	static void PlayLevel01()
	{
		// Looked up once, before play starts; it is set to null after its death is printed, so
		// that line prints only once.
		GameObject enemy = GameObject.Find("enemy");
		Console.WriteLine("hold right and fire");
		Input.PressKey(KeyCode.RightArrow);
		bool pickedUp = false;
		// Stops after 1500 frames, or sooner once any other scene has loaded.
		for (int frame = 0; frame < 1500 && Application.loadedLevelName == "level01"; frame++)
		{
			// A tap every tenth frame (frames 0, 10, 20 and so on) on the attack button area in
			// the lower right.
			if (frame % 10 == 0) Input.Tap(new Vector2(720, 24));
			Engine.Frame();
			if (enemy != null && ((AImovement)enemy.GetComponent(typeof(AImovement))).AI_health <= 0)
			{
				Console.WriteLine("  the enemy dies: kills " + Stuff.level_kills + ", shots fired " + Stuff.shots_fired + ", hits " + Stuff.shots_hit);
				enemy = null;
			}
			// The pickup counts as taken once no object named health_pickup can be found; pickedUp
			// keeps this line to a single print.
			if (!pickedUp && GameObject.Find("health_pickup") == null)
			{
				pickedUp = true;
				Console.WriteLine("  the health pickup is taken: health " + Stuff.health);
			}
			// Releasing the key ends the player's run, and because this check needs the key held,
			// the goal line prints only once.
			if (Stuff.level_goal && Input.GetKey(KeyCode.RightArrow))
			{
				Console.WriteLine("  the goal is reached");
				Input.ReleaseKey(KeyCode.RightArrow);
			}
			// The fade cover is drawn with GUI.DrawTexture, so the first control of that kind
			// stands for it. Its alpha is printed only every tenth frame.
			GUI.Control cover = GUI.drawn.FirstOrDefault(c => c.kind == "DrawTexture");
			if (cover != null && frame % 10 == 0) Console.WriteLine("  the screen darkens: black cover at alpha " + cover.color.a.ToString("0.00"));
		}
		Console.WriteLine("-> scene " + Application.loadedLevelName + " loads");
		Errors();
	}

	static void BuildMusicInit()
	{
		GameObject music = new GameObject("MusicPlayer");
		music.AddComponent<AudioSource>();
		MusicPlayer player = music.AddComponent<MusicPlayer>();
		// Four 60-second clips fill the player's first four song slots.
		for (int i = 0; i < 4; i++) player.songs[i] = new AudioClip("song" + i, 60f);
		Add<loadMenuLevel>("loader");
	}

	static void BuildLoadLevel()
	{
		levelunlockScript unlock = Add<levelunlockScript>("unlock");
		unlock.level_on = Blank("level_on");
		unlock.star_1 = Blank("star_1"); unlock.star_2 = Blank("star_2"); unlock.star_3 = Blank("star_3");
		unlock.star_4 = Blank("star_4"); unlock.star_5 = Blank("star_5");
		for (int i = 1; i <= 8; i++)
		{
			float x = 0.1f * i;
			Texture("button_loadlevel_" + i, x, 0.8f);
			Texture("stars" + i, x, 0.7f);
			GUIText label = Text("level_text_" + i, x, 0.85f, "Level " + i);
			// Level 1 leads to pre_screen_level01_A and the others to pre_screen_level0 plus their
			// number; for example, 3 gives pre_screen_level03.
			label.gameObject.AddComponent<loadlevel_text>().levelString = i == 1 ? "pre_screen_level01_A" : "pre_screen_level0" + i;
		}
	}

	static void BuildLevel01()
	{
		Add<levelInit>("levelInit");
		// The floor is 80 wide and centred at x 30, so it spans x -10 to 70, with its top at y 0.
		// On it stand the player at x 0, the enemy at 9, the pickup at 20, the goal at 35 and the
		// fall box at 40.
		Box("floor", new Vector3(30, -0.5f, 0), new Vector3(80, 1, 4), false);
		Box("wall_left", new Vector3(-3, 3, 0), new Vector3(1, 8, 4), false);
		GameObject walls = new GameObject("Walls");
		Box("fall", new Vector3(40, 3, 0), new Vector3(1, 8, 4), false).transform.parent = walls.transform;
		// PlayerHealth and PlayerDead find GUI_Health by name and write the health into it.
		foreach (string name in new[] { "GUI_Health", "GUI_WeaponAmmo", "GUI_Lives" }) Text(name, 0.05f, 0.95f, "");
		Texture("GUI_SelectedWeapon", 0.9f, 0.9f);

		GameObject camera = new GameObject("Main Camera");
		// The MainCamera tag lets Camera.main find this camera when PlayerCamera.Start has no
		// camera_pointer set.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<HelperFadeout>().cover_texture = Blank("fade_cover");
		camera.transform.position = new Vector3(0, 2, -10);

		GameObject player = new GameObject("KillerBean");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<AudioSource>();
		// Animation2D.Update shows each frame through this renderer's material.
		player.AddComponent<Renderer>();
		// Only Idle, Walk and Run loop (see Animations), so Hit ends, as PlayerHealth requires.
		Animations(player.AddComponent<Animation2D>(), "Idle", "Walk", "Run", "Stop", "Slide", "RunSlide", "Jump", "Fall", "Goal", "Hit");
		player.AddComponent<PlayerMovement>();
		player.AddComponent<PlayerJumping>();
		PlayerAttack_mobile attack = player.AddComponent<PlayerAttack_mobile>();
		attack.attack_button = Texture("attack_button", 0.9f, 0.05f).gameObject.AddComponent<button_simple_once>();
		attack.weaponselect_button = Texture("weapon_back", 0.8f, 0.05f).gameObject.AddComponent<Joystick>();
		attack.weaponselect_button_forward = Texture("weapon_forward", 0.7f, 0.05f).gameObject.AddComponent<Joystick>();
		// Slot 0 holds the basic gun that the player fires in this run.
		attack.weaponLoaded[0] = Projectile().transform;
		attack.muzzleLoaded[0] = Engine.Prefab("muzzle").transform;
		player.AddComponent<PlayerHealth>();
		player.AddComponent<PlayerDead>();
		player.AddComponent<PlayerCamera>();

		GameObject enemy = new GameObject("enemy");
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(9, 1, 0);
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Renderer>();
		Animations(enemy.AddComponent<Animation2D>(), "Idle", "Walk", "Run", "OnSight", "Attack", "Hit", "Dead");
		AImovement ai = enemy.AddComponent<AImovement>();
		ai.is_Boss = true;
		// The enemy faces -1, toward the player, who starts at x 0 to its left.
		ai.direction = -1;
		ai.ai_graphic_pointer = enemy.transform;
		GameObject gun = new GameObject("gun");
		gun.transform.parent = enemy.transform;
		gun.transform.localPosition = new Vector3(0, 0.4f, 0);
		// The gun's shots start from a child named shoot_from, looked up by name.
		new GameObject("shoot_from").transform.parent = gun.transform;
		gun.AddComponent<AudioSource>();
		enemygun enemyGun = gun.AddComponent<enemygun>();
		enemyGun.muzzleflash = Engine.Prefab("enemy_muzzle").transform;
		GameObject bullet = Engine.Prefab("enemy_bullet");
		// The enemy bullet flies without gravity, driven only by the push it is given.
		bullet.AddComponent<Rigidbody>().useGravity = false;
		bullet.AddComponent<CapsuleCollider>().radius = 0.1f;
		bullet.AddComponent<AttackFireball_secondinstance_enemy>();
		enemyGun.bulletPrefab = bullet.transform;

		GameObject pickup = new GameObject("health_pickup");
		pickup.transform.position = new Vector3(20, 1, 0);
		GameObject pickupZone = Box("pickup_trigger", new Vector3(20, 1, 0), new Vector3(1, 2, 2), true);
		// The trigger is a child of health_pickup, whose disappearance PlayLevel01 reports as the
		// pickup being taken.
		pickupZone.transform.parent = pickup.transform;
		pickupZone.AddComponent<TriggerPickupItem>().healthtext_obj = Engine.Prefab("health_text").transform;

		Box("trigger_goal", new Vector3(35, 2, 0), new Vector3(2, 4, 4), true).AddComponent<TriggerGoal>();
	}

	static void BuildLevelStats()
	{
		Add<levelStatsScript>("stats");
		string[] names = { "Text_LevelComplete", "Text_EnemyKills", "Text_TotalKills", "Text_PlayerDeaths", "Text_ShotsFired", "Text_ShotsHit", "Text_Accuracy", "Text_GoldAwarded", "Text_BestTime" };
		// The nine lines step down 0.08 at a time from 0.9, so the last one sits at 0.26.
		for (int i = 0; i < names.Length; i++) Text(names[i], 0.5f, 0.9f - 0.08f * i, "");
	}

	// scene parts

	static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	/// <summary>
	/// Every placeholder image is a named 64 by 64 blank, so scripts and printouts can tell images
	/// apart by name.
	/// </summary>
	static Texture2D Blank(string name) { Texture2D t = new Texture2D(64, 64); t.name = name; return t; }

	static GUITexture Texture(string name, float x, float y)
	{
		GUITexture t = Add<GUITexture>(name);
		t.transform.position = new Vector3(x, y, 0);
		// The inset runs from -32 to 32 pixels, centring the 64-pixel image on the position.
		t.pixelInset = new Rect(-32, -32, 64, 64);
		t.texture = Blank(name);
		return t;
	}

	static GUIText Text(string name, float x, float y, string text)
	{
		GUIText t = Add<GUIText>(name);
		t.transform.position = new Vector3(x, y, 0);
		t.text = text;
		return t;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static void Animations(Animation2D animation2D, params string[] names)
	{
		// Every animation gets two frames at 10 frames a second. Only Idle, Walk and Run loop, so
		// the others stop on their last frame.
		animation2D.animations = names.Select(n => new ani { name = n, graphics = new[] { Blank(n), Blank(n) }, speed = 10, loop = n == "Idle" || n == "Walk" || n == "Run" }).ToArray();
		animation2D.start_animation = "Idle";
	}

	static GameObject Projectile()
	{
		GameObject shot = Engine.Prefab("shot");
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<CapsuleCollider>().radius = 0.2f;
		shot.AddComponent<HelperProjectile>();
		AttackFireball_particle fireball = shot.AddComponent<AttackFireball_particle>();
		fireball.explosivePrefab = Engine.Prefab("explosion").transform;
		return shot;
	}

	// stepping and printing

	static void Step(Func<bool> until, float seconds)
	{
		string scene = Application.loadedLevelName;
		// Up to seconds divided by frameTime frames; for example, a frameTime of 0.02 gives 2
		// seconds as 100 frames. The loop stops early once until is true.
		for (int i = 0; i < seconds / Engine.frameTime && !until(); i++)
		{
			Engine.Frame();
			// The assignment inside the call updates scene, so each change of scene is printed
			// only once.
			if (Application.loadedLevelName != scene) Console.WriteLine("-> scene " + (scene = Application.loadedLevelName) + " loads");
		}
		Errors();
	}

	static void Show(string what)
	{
		// One frame first, so the new scene's OnGUI controls and texts are in place before they
		// are listed.
		Engine.Frame();
		Console.WriteLine("== " + what + " (" + Application.loadedLevelName + ")");
		foreach (string text in GUIText.Visible()) Console.WriteLine("   text " + text);
		foreach (GUI.Control control in GUI.drawn) Console.WriteLine("   " + control);
		foreach (UIButton button in UIButton.all) Console.WriteLine("   sprite button at " + button.center);
		foreach (AudioSource sound in Engine.Components<AudioSource>().Where(a => a.isPlaying)) Console.WriteLine("   " + sound.name + " plays " + sound.clip.name);
		Errors();
	}

	static void Errors()
	{
		// Distinct prints an error that repeats on every frame only once per check.
		foreach (string line in engineLog.ToString().Split('\n').Where(l => l.StartsWith("Error") || l.StartsWith("Exception")).Distinct()) Console.WriteLine("   ! " + line);
		engineLog.GetStringBuilder().Clear();
	}
}
