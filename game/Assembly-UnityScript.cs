/*
 * MonoBehaviour components for a Unity game: enemy spawners and a launcher that instantiate
 * prefabs and flag their AImovement, a bounce pad that throws players and enemies upward after a
 * delay that shortens as the Timer's time_lasted grows, particle-emitter timing coroutines, a MOGA
 * controller monitor, and small text and sound helpers. Every spawner follows one loop in Update:
 * check a count cap, a cooldown counter and a flag driven by trigger callbacks, instantiate, then
 * lower the counter by deltaTime clamped at zero. State crosses objects through static fields on
 * Stuff and through scene objects looked up by name with GameObject.Find, so those named objects
 * must exist when the lookups run.
 */
#pragma warning disable 1591

/// <summary>
/// Each frame, writes new_position as text onto the scene object named "Text_position"; nothing in
/// this class assigns new_position, so it shows whatever the inspector or other code put there.
/// </summary>
[System.Serializable]
public class world_to_screen : UnityEngine.MonoBehaviour {
	
	public UnityEngine.Transform object_to_track;
	public UnityEngine.Vector3 new_position;
	
	public virtual void Update() {
		// The lookup repeats every frame; if no object has that name, Find returns null and the
		// guiText access throws. Concatenating with "" turns the Vector3 into its string form.
		UnityEngine.GameObject.Find("Text_position").guiText.text = ("" + new_position);
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Mirrors the controller state into Stuff.MOGA_connected and Stuff.is_MOGA_Pro. Awake sets the
/// first values, Start begins a one-second poll, and a lost connection shows a four-second notice
/// on this object's GUIText before the flag is cleared.
/// </summary>
[System.Serializable]
public class MOGA_connection_check : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject mogaManagerObject;
	public Moga_ControllerManager mogaManagerScript;
	public bool notice_given;
	
	/// <summary>
	/// Awake only ever raises the flags to true, so a value already true in Stuff stays true even
	/// if no manager is found.
	/// </summary>
	public virtual void Awake() {
		mogaManagerObject = UnityEngine.GameObject.Find("MogaControllerManager");
		if (mogaManagerObject != null) {
			mogaManagerScript = (mogaManagerObject.GetComponent(typeof(Moga_ControllerManager)) as Moga_ControllerManager);
			if (mogaManagerScript != null) {
				if (mogaManagerScript.isControllerConnected()) {
					Stuff.MOGA_connected = true;
				}
				if (mogaManagerScript.isControllerMogaPro()) {
					Stuff.is_MOGA_Pro = true;
				}
			}
		}
	}
	
	public virtual void Start() {
		// Keeps this object across scene loads so the poll keeps running.
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
		// First call after 1 s, then one call every 1 s.
		InvokeRepeating("CheckMOGA", 1, 1);
	}
	
	public virtual void CheckMOGA() {
		// If Awake found no manager object or component, each poll returns at once.
		if (mogaManagerScript == null) return;
		if (mogaManagerScript.isControllerConnected()) {
			Stuff.MOGA_connected = true;
			// Clearing notice_given lets a later disconnect show the notice again.
			notice_given = false;
			guiText.text = "";
		} else {
			// Starts a new coroutine on every poll while disconnected; the guard in GiveNotice
			// makes each repeat end at once after the first has taken the notice.
			StartCoroutine(GiveNotice());
		}
	}
	
	public virtual System.Collections.IEnumerator GiveNotice() {
		// Only a drop from a known-connected state warns. Example: a disconnect seen at t shows
		// the text until t+4, then the flag goes false; polls in between start coroutines that
		// fail this check.
		if (!notice_given && Stuff.MOGA_connected == true) {
			notice_given = true;
			guiText.text = "Lost MOGA Connection";
			yield return new UnityEngine.WaitForSeconds(4);
			guiText.text = "";
			// If the controller comes back during the 4 s wait, CheckMOGA sets the flag true first
			// and this line then sets it false, so it can read false for up to a second until the
			// next poll restores it.
			Stuff.MOGA_connected = false;
		}
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Main drives the attached legacy particle emitter: off for 0.1 s, emitting for 1 s, then off.
/// </summary>
[System.Serializable]
public class Delay : UnityEngine.MonoBehaviour {
	
	public virtual void Update() {
	}
	
	public virtual System.Collections.IEnumerator Main() {
		particleEmitter.emit = false;
		yield return new UnityEngine.WaitForSeconds(0.1f);
		particleEmitter.emit = true;
		yield return new UnityEngine.WaitForSeconds(1);
		particleEmitter.emit = false;
	}
}

/// <summary>
/// Main keeps the emitter off for 1.05 s, emits for 0.7 s, then stops.
/// </summary>
[System.Serializable]
public class DelaySmoke : UnityEngine.MonoBehaviour {
	
	public virtual void Update() {
	}
	
	public virtual System.Collections.IEnumerator Main() {
		particleEmitter.emit = false;
		yield return new UnityEngine.WaitForSeconds(1.05f);
		particleEmitter.emit = true;
		yield return new UnityEngine.WaitForSeconds(0.7f);
		particleEmitter.emit = false;
	}
}

/// <summary>
/// Main emits for 2 s, then stops the emitter.
/// </summary>
[System.Serializable]
public class EmitStop : UnityEngine.MonoBehaviour {
	
	public virtual void Update() {
	}
	
	public virtual System.Collections.IEnumerator Main() {
		particleEmitter.emit = true;
		yield return new UnityEngine.WaitForSeconds(2);
		particleEmitter.emit = false;
	}
}

/// <summary>
/// Main emits for 3 s, then stops the emitter.
/// </summary>
[System.Serializable]
public class EmitStopLate : UnityEngine.MonoBehaviour {
	
	public virtual void Update() {
	}
	
	public virtual System.Collections.IEnumerator Main() {
		particleEmitter.emit = true;
		yield return new UnityEngine.WaitForSeconds(3);
		particleEmitter.emit = false;
	}
}

/// <summary>
/// Main emits for 1 s, then stops the emitter.
/// </summary>
[System.Serializable]
public class EmitStopSoon : UnityEngine.MonoBehaviour {
	
	public virtual void Update() {
	}
	
	public virtual System.Collections.IEnumerator Main() {
		particleEmitter.emit = true;
		yield return new UnityEngine.WaitForSeconds(1);
		particleEmitter.emit = false;
	}
}

/// <summary>
/// Plays a clip on the attached AudioSource, replacing any clip it held.
/// </summary>
[System.Serializable]
public class SFX_player : UnityEngine.MonoBehaviour {
	
	public UnityEngine.AudioClip sound;
	
	public virtual void PlaySFX(object songSelect) {
		// The argument is cast, so anything that is neither an AudioClip nor null throws
		// InvalidCastException.
		audio.clip = (UnityEngine.AudioClip)songSelect;
		audio.Play();
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Launches random enemies from this position once the named launcher_trigger reports triggered,
/// giving each an upward velocity and, 0.1 s later, a sideways one.
/// </summary>
[System.Serializable]
public class BeanLauncherScript : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject[] enemy;
	public UnityEngine.GameObject last_enemy;
	/// <summary>
	/// Cap on enemies this launcher spawns; enemy_amount counts up by one per spawn.
	/// </summary>
	public int enemy_amount_max = 4;
	public int enemy_amount;
	public int enemy_goal_limit = 40;
	private int enemy_goal_count;
	private int enemy_select;
	private UnityEngine.GameObject enemy_spawned;
	/// <summary>
	/// -1 or 1, passed to each spawned enemy's AImovement; redrawn per spawn when
	/// enemy_direction_random is set.
	/// </summary>
	public int enemy_direction = 1;
	public bool enemy_direction_random;
	private int random_one;
	/// <summary>
	/// Seconds between spawns; time_wait_count is the countdown that enforces it.
	/// </summary>
	public float time_wait = 5;
	public float time_wait_count;
	private bool can_spawn = true;
	/// <summary>
	/// Sign applied to the horizontal push in push_x.
	/// </summary>
	public int launcher_direction = 1;
	public launcher_trigger can_bean_launch;
	/// <summary>
	/// Name of the scene object whose launcher_trigger gates spawning.
	/// </summary>
	public string trigger_name = "nothing";
	
	public virtual void Awake() {
		// The float Range includes its maximum and the cast truncates, so 4 prefabs give Range(0,
		// 3.5) and indices 0 to 3 with 3.5 mapping to 3. The array needs at least one entry, or
		// Update indexing enemy[0] throws.
		enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5f));
		enemy_goal_count = 0;
		// If no object has trigger_name, Find returns null and GetComponent throws.
		can_bean_launch = (UnityEngine.GameObject.Find(trigger_name).GetComponent(typeof(launcher_trigger)) as launcher_trigger);
	}
	
	public virtual void Update() {
		// The prefab check means the same prefab never spawns twice in a row; with a single
		// prefab, only the first spawn ever happens.
		if (last_enemy != enemy[enemy_select] 
					&& enemy_amount < enemy_amount_max 
					&& time_wait_count <= 0 && can_bean_launch.triggered) {
			time_wait_count = time_wait;
			if (enemy_direction_random) {
				// Range(0, 1.5) truncated gives 0 or 1, so direction becomes -1 or 1.
				random_one = (int)UnityEngine.Random.Range(0, 1.5F);
				if (random_one == 0) {
					enemy_direction = -1;
				} else {
					if (random_one == 1) {
						enemy_direction = 1;
					}
				}
			}
			enemy_spawned = (UnityEngine.Object.Instantiate(enemy[enemy_select], transform.position, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject);
			// Velocity is a struct, so it is copied, changed and assigned back.
			UnityEngine.Vector3 velocity = enemy_spawned.rigidbody.velocity;
			velocity.y = UnityEngine.Random.Range(8f, 15f);
			enemy_spawned.rigidbody.velocity = velocity;
			// The horizontal speed comes 0.1 s after the vertical one.
			StartCoroutine(push_x());
			(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).direction = enemy_direction;
			(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
			// Disables collisions between layers 12 and 2 for the whole physics world, not just
			// this enemy; the setting outlasts this object.
			UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
			last_enemy = enemy[enemy_select];
			enemy_amount++;
			enemy_goal_count++;
		} else {
			// Rerolls whenever a spawn is refused, so a repeated prefab choice gets replaced.
			enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
		}
		// Runs after the spawn check, so with time_wait 5 the next spawn is at least 5 s after the
		// last.
		time_wait_count = UnityEngine.Mathf.Max(0, (time_wait_count - UnityEngine.Time.deltaTime));
	}
	
	public virtual System.Collections.IEnumerator push_x() {
		yield return new UnityEngine.WaitForSeconds(0.1f);
		// Reads enemy_spawned when it resumes, so it pushes whichever enemy the field holds at
		// that moment.
		UnityEngine.Vector3 velocity = enemy_spawned.rigidbody.velocity;
		velocity.x = UnityEngine.Random.Range(8f, 20f) * launcher_direction;
		enemy_spawned.rigidbody.velocity = velocity;
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Bounces a Player or Enemy that lands on it after time_wait seconds, flashing and pulsing its
/// color; the wait shrinks as the Timer's time_lasted grows.
/// </summary>
[System.Serializable]
public class BouncePad : UnityEngine.MonoBehaviour {
	
	public float power = 21;
	/// <summary>
	/// Set true and never changed in this class, so the contact-direction check always runs.
	/// </summary>
	private bool only_from_top = true;
	private bool not_on_top;
	private bool activated;
	private bool still_on;
	private UnityEngine.Color colorStart = UnityEngine.Color.gray;
	private UnityEngine.Color colorEnd = UnityEngine.Color.white;
	public float duration;
	public float time_wait = 4;
	private Timer get_time;
	
	public virtual void Start() {
		// Computed once: time_wait 4 gives a 0.4 s pulse, and later changes to time_wait leave it
		// unchanged.
		duration = (time_wait / 10);
		get_time = (UnityEngine.GameObject.Find("Timer_object").GetComponent(typeof(Timer)) as Timer);
	}
	
	/// <summary>
	/// Because it returns IEnumerator, Unity runs this collision message as a coroutine, so the
	/// wait below does not stall the frame.
	/// </summary>
	public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision collisionInfo) {
		if (collisionInfo.transform.tag == "Player" 
					|| collisionInfo.transform.tag == "Enemy") {
			if (only_from_top) {
				// Assumes the body is not on top until a contact proves otherwise.
				not_on_top = true;
				{
					UnityEngine.ContactPoint[] contacts = collisionInfo.contacts;
					for (int i = 0; i < contacts.Length; ++i) {
						UnityEngine.ContactPoint contact = contacts[i];
						{
							// Only a contact whose normal.y is below -0.9 clears the flag; if none
							// does, the coroutine ends with no bounce.
							if (contact.normal.y - 1 != 0 
										&& !(contact.normal.y >= -0.9f)) {
								not_on_top = false;
							}
						}
					}
				}
				if (not_on_top) {
					yield break;
				}
			}
			// activated makes Update pulse the color; still_on is cleared by OnCollisionExit
			// during the wait.
			activated = true;
			still_on = true;
			// Uses time_wait as it stands now, which Update lowers in steps as play time grows.
			yield return new UnityEngine.WaitForSeconds(time_wait);
			// The flash plays even if the body has already left.
			StartCoroutine(flash());
			if (still_on) {
				if (collisionInfo.transform.tag == "Enemy") {
					audio.Play();
					UnityEngine.Vector3 velocity = collisionInfo.rigidbody.velocity;
					// Enemies get power / 1.5 upward, 14 with the default power 21.
					velocity.y = power / 1.5f;
					collisionInfo.rigidbody.velocity = velocity;
					renderer.material.color = UnityEngine.Color.gray;
					// Cleared here because the break skips the resets at the end; still_on stays
					// true until an exit.
					activated = false;
					yield break;
				}
				// Assumes a Player-tagged object has PlayerJumping; without it the next line
				// throws.
				PlayerJumping jump_component = (collisionInfo.transform.GetComponent(typeof(PlayerJumping)) as PlayerJumping);
				// A first jump from a non-falling state counts as 1; otherwise the count is set to
				// 2.
				if (jump_component.jumped == 0 
							&& jump_component.playerMovement.current_mode != playerStates.Falling) {
					jump_component.jumped = (jump_component.jumped + 1);
				} else {
					jump_component.jumped = 2;
				}
				jump_component.playerMovement.current_mode = playerStates.Jumping;
				audio.Play();
				UnityEngine.Vector3 player_velocity = collisionInfo.transform.rigidbody.velocity;
				player_velocity.y = power;
				collisionInfo.transform.rigidbody.velocity = player_velocity;
				jump_component.playerMovement.play_animation(jump_component.animation_jump);
			}
			activated = false;
			still_on = false;
		}
	}
	
	public virtual void OnCollisionExit(UnityEngine.Collision collisionInfo) {
		// Any collider leaving clears still_on, not only the one that triggered the bounce.
		still_on = false;
	}
	
	public virtual void Update() {
		// PingPong over duration divided by duration gives a 0 to 1 to 0 ramp; with duration 0.4
		// it peaks every 0.8 s.
		float t = (UnityEngine.Mathf.PingPong(UnityEngine.Time.time, duration) / duration);
		if (activated) {
			renderer.material.color = UnityEngine.Color.Lerp(colorStart, colorEnd, t);
		}
		// Tiers by seconds lasted: under 60 gives 4, 60 to 119 gives 3, 120 to 179 gives 2, 180 to
		// 239 gives 1.5, 240 and up gives 1.2; e.g. 150 gives 2.
		if (get_time.time_lasted < 60) {
			time_wait = 4;
		} else {
			if (get_time.time_lasted >= 60 
						&& get_time.time_lasted < 120) {
				time_wait = 3;
			} else {
				if (get_time.time_lasted >= 120 
							&& get_time.time_lasted < 180) {
					time_wait = 2;
				} else {
					if (get_time.time_lasted >= 180 
								&& get_time.time_lasted < 240) {
						time_wait = 1.5f;
					} else {
						if (get_time.time_lasted >= 240) {
							time_wait = 1.2f;
						}
					}
				}
			}
		}
	}
	
	public virtual System.Collections.IEnumerator flash() {
		// Sets a bright color for 0.15 s, then returns to gray.
		renderer.material.color = new UnityEngine.Color(5, 7, 10, 10);
		yield return new UnityEngine.WaitForSeconds(0.15f);
		renderer.material.color = UnityEngine.Color.gray;
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Spawns one prefab while a Player stays inside this trigger, throwing each copy up and to the
/// left.
/// </summary>
[System.Serializable]
public class DarkLauncherSpawnerScript : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject enemy_prefab;
	private UnityEngine.GameObject enemy_spawned;
	public int enemy_amount_max = 3;
	public int enemy_amount;
	public float time_wait = 2;
	/// <summary>
	/// Starts at 4, so the first spawn comes no sooner than 4 s after load; the countdown runs
	/// whether or not the player is inside.
	/// </summary>
	public float time_wait_count = 4;
	private bool can_spawn;
	
	public virtual void Awake() {
	}
	
	/// <summary>
	/// Spawning is allowed only while a Player stays in the trigger and stops on exit.
	/// </summary>
	public virtual void OnTriggerStay(UnityEngine.Collider other) {
		if (other.transform.tag == "Player" 
					&& !can_spawn) {
			can_spawn = true;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = false;
		}
	}
	
	public virtual void Update() {
		if (enemy_amount < enemy_amount_max) {
			if (time_wait_count <= 0 && can_spawn) {
				time_wait_count = time_wait;
				enemy_spawned = (UnityEngine.Object.Instantiate(enemy_prefab, transform.position, UnityEngine.Quaternion.Euler(0, 0, 0)) as UnityEngine.GameObject);
				UnityEngine.Vector3 velocity = enemy_spawned.rigidbody.velocity;
				velocity.y = UnityEngine.Random.Range(8f, 15f);
				enemy_spawned.rigidbody.velocity = velocity;
				// A single force of -3000 to -2000 along x, applied in this frame with the default
				// force mode.
				enemy_spawned.rigidbody.AddForce(UnityEngine.Random.Range(-3000f, -2000f), 0, 0);
				(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
				UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
				enemy_amount++;
			}
		}
		// Counts down every frame, even when spawning is blocked.
		time_wait_count = UnityEngine.Mathf.Max(0, (time_wait_count - UnityEngine.Time.deltaTime));
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Spawns random enemy prefabs on a cooldown while no Player is inside this trigger, up to
/// enemy_amount_max alive and enemy_goal_limit in total; with level06 set it can add one
/// MajorFirepower.
/// </summary>
[System.Serializable]
public class EnemySpawnerScript : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject[] enemy;
	public UnityEngine.GameObject last_enemy;
	public int enemy_amount_max = 10;
	public int enemy_amount;
	public int enemy_goal_limit = 40;
	private int enemy_goal_count;
	private int enemy_select;
	private UnityEngine.GameObject enemy_spawned;
	public int enemy_direction = 1;
	public bool enemy_direction_random;
	private int random_one;
	public float time_wait = 5;
	public float time_wait_count;
	private bool can_spawn = true;
	public UnityEngine.GameObject MajorFirepower;
	public bool level06;
	
	public virtual void Awake() {
		enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5f));
		enemy_goal_count = 0;
	}
	
	/// <summary>
	/// The reverse of the dark launcher: a Player inside blocks spawning, leaving unblocks it.
	/// </summary>
	public virtual void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = false;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = true;
		}
	}
	
	public virtual void Update() {
		// All four checks must pass; the goal limit stops spawning for good after 40 spawns by
		// default.
		if (last_enemy != enemy[enemy_select] 
					&& enemy_amount < enemy_amount_max 
					&& time_wait_count <= 0 && can_spawn 
					&& enemy_goal_count < enemy_goal_limit) {
			time_wait_count = time_wait;
			if (enemy_direction_random) {
				random_one = (int)UnityEngine.Random.Range(0, 1.5F);
				if (random_one == 0) {
					enemy_direction = -1;
				} else {
					if (random_one == 1) {
						enemy_direction = 1;
					}
				}
			}
			enemy_spawned = (UnityEngine.Object.Instantiate(enemy[enemy_select], transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
			(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).direction = enemy_direction;
			(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
			UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
			last_enemy = enemy[enemy_select];
			enemy_amount++;
			enemy_goal_count++;
		} else {
			// Reached only on frames where a normal spawn is refused; spawns MajorFirepower once
			// when Stuff.bodycount is exactly 49, then clears level06. On that frame the prefab
			// index is not rerolled.
			if (level06 && can_spawn 
						&& Stuff.bodycount == 49) {
				enemy_spawned = (UnityEngine.Object.Instantiate(MajorFirepower, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
				(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
				UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
				level06 = false;
			} else {
				// Rerolls so a repeated prefab choice can change next frame.
				enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
			}
		}
		time_wait_count = UnityEngine.Mathf.Max(0, (time_wait_count - UnityEngine.Time.deltaTime));
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Same rules as EnemySpawnerScript, but the MajorFirepower spawn keys on Stuff.level_kills
/// reaching exactly 49, and the countdown is shown each frame.
/// </summary>
[System.Serializable]
public class EnemySpawnerScript_level06 : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject[] enemy;
	public UnityEngine.GameObject last_enemy;
	public int enemy_amount_max = 10;
	public int enemy_amount;
	public int enemy_goal_limit = 40;
	private int enemy_goal_count;
	private int enemy_select;
	private UnityEngine.GameObject enemy_spawned;
	public int enemy_direction = 1;
	public bool enemy_direction_random;
	private int random_one;
	public float time_wait = 5;
	public float time_wait_count;
	private bool can_spawn = true;
	public UnityEngine.GameObject MajorFirepower;
	public bool level06;
	
	public virtual void Awake() {
		enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5f));
		enemy_goal_count = 0;
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = false;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = true;
		}
	}
	
	public virtual void Update() {
		if (last_enemy != enemy[enemy_select] 
					&& enemy_amount < enemy_amount_max 
					&& time_wait_count <= 0 && can_spawn 
					&& enemy_goal_count < enemy_goal_limit) {
			time_wait_count = time_wait;
			if (enemy_direction_random) {
				random_one = (int)UnityEngine.Random.Range(0, 1.5F);
				if (random_one == 0) {
					enemy_direction = -1;
				} else {
					if (random_one == 1) {
						enemy_direction = 1;
					}
				}
			}
			enemy_spawned = (UnityEngine.Object.Instantiate(enemy[enemy_select], transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
			(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).direction = enemy_direction;
			(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
			UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
			last_enemy = enemy[enemy_select];
			enemy_amount++;
			enemy_goal_count++;
		} else {
			if (level06 && can_spawn 
						&& Stuff.level_kills == 49) {
				enemy_spawned = (UnityEngine.Object.Instantiate(MajorFirepower, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
				(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
				UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
				level06 = false;
			} else {
				enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
			}
		}
		time_wait_count = UnityEngine.Mathf.Max(0, (time_wait_count - UnityEngine.Time.deltaTime));
		// Looks up "enemy_text" every frame and shows "time " with the remaining cooldown; a
		// missing object makes this throw.
		UnityEngine.GameObject.Find("enemy_text").guiText.text = ("time " + time_wait_count);
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Same spawn rules as EnemySpawnerScript without the MajorFirepower branch, with the checks split
/// so a refused spawn rerolls the prefab on either path; it also shows the countdown on
/// "enemy_text".
/// </summary>
[System.Serializable]
public class EnemySpawnerScript_original : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject[] enemy;
	public UnityEngine.GameObject last_enemy;
	public int enemy_amount_max = 10;
	public int enemy_amount;
	public int enemy_goal_limit = 40;
	private int enemy_goal_count;
	private int enemy_select;
	private UnityEngine.GameObject enemy_spawned;
	public int enemy_direction = 1;
	public bool enemy_direction_random;
	private int random_one;
	public float time_wait = 5;
	public float time_wait_count;
	private bool can_spawn = true;
	
	public virtual void Awake() {
		enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5f));
		enemy_goal_count = 0;
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = false;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn = true;
		}
	}
	
	public virtual void Update() {
		// A repeated prefab choice rerolls without looking at the other conditions.
		if (last_enemy != enemy[enemy_select]) {
			if (enemy_amount < enemy_amount_max 
						&& time_wait_count <= 0 && can_spawn 
						&& enemy_goal_count < enemy_goal_limit) {
				time_wait_count = time_wait;
				if (enemy_direction_random) {
					random_one = (int)UnityEngine.Random.Range(0, 1.5F);
					if (random_one == 0) {
						enemy_direction = -1;
					} else {
						if (random_one == 1) {
							enemy_direction = 1;
						}
					}
				}
				enemy_spawned = (UnityEngine.Object.Instantiate(enemy[enemy_select], transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
				(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).direction = enemy_direction;
				(enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
				UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
				last_enemy = enemy[enemy_select];
				enemy_amount++;
				enemy_goal_count++;
			} else {
				enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
			}
		} else {
			enemy_select = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
		}
		time_wait_count = UnityEngine.Mathf.Max(0, (time_wait_count - UnityEngine.Time.deltaTime));
		UnityEngine.GameObject.Find("enemy_text").guiText.text = ("time " + time_wait_count);
	}
	
	public virtual void Main() {
	}
}

/// <summary>
/// Same logic as the class above with its own _copy fields and defaults of 3 alive, 30 in total and
/// 4 s between spawns, and no countdown text.
/// </summary>
[System.Serializable]
public class EnemySpawnerScript_original_broken : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject[] enemy;
	public UnityEngine.GameObject last_enemy;
	public int enemy_amount_copy_max_copy = 3;
	public int enemy_amount_copy;
	public int enemy_goal_limit_copy = 30;
	private int enemy_goal_count_copy;
	private int enemy_select_copy;
	private UnityEngine.GameObject enemy_spawned_copy;
	public int enemy_direction = 1;
	public bool enemy_direction_random;
	private int random_one;
	public float time_wait_copy = 4;
	public float time_wait_copy_count;
	private bool can_spawn_copy = true;
	
	public virtual void Awake() {
		enemy_select_copy = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5f));
		enemy_goal_count_copy = 0;
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn_copy = false;
		}
	}
	
	public virtual void OnTriggerExit(UnityEngine.Collider other) {
		if (other.transform.tag == "Player") {
			can_spawn_copy = true;
		}
	}
	
	public virtual void Update() {
		if (last_enemy != enemy[enemy_select_copy]) {
			if (enemy_amount_copy < enemy_amount_copy_max_copy 
						&& time_wait_copy_count <= 0 && can_spawn_copy 
						&& enemy_goal_count_copy < enemy_goal_limit_copy) {
				time_wait_copy_count = time_wait_copy;
				if (enemy_direction_random) {
					random_one = (int)UnityEngine.Random.Range(0, 1.5F);
					if (random_one == 0) {
						enemy_direction = -1;
					} else {
						if (random_one == 1) {
							enemy_direction = 1;
						}
					}
				}
				enemy_spawned_copy = (UnityEngine.Object.Instantiate(enemy[enemy_select_copy], transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject);
				(enemy_spawned_copy.GetComponent(typeof(AImovement)) as AImovement).direction = enemy_direction;
				(enemy_spawned_copy.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
				UnityEngine.Physics.IgnoreLayerCollision(12, 2, true);
				last_enemy = enemy[enemy_select_copy];
				enemy_amount_copy++;
				enemy_goal_count_copy++;
			} else {
				enemy_select_copy = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
			}
		} else {
			enemy_select_copy = (int)UnityEngine.Random.Range(0, (enemy.Length - 0.5F));
		}
		// Clamped at zero like the other spawners, so the counter never goes negative.
		time_wait_copy_count = UnityEngine.Mathf.Max(0, (time_wait_copy_count - UnityEngine.Time.deltaTime));
	}
	
	public virtual void Main() {
	}
}
