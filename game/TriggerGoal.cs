/*
 * Trigger-zone behaviours that react only to colliders tagged Player and read or write the shared
 * static Stuff state. The goal zone freezes the player, reframes the camera, fades out and loads
 * the LevelStats scene. The pickup either adds health or refills every ammo slot and refreshes the
 * HUD text. The respawner records itself as the player's checkpoint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerGoal : MonoBehaviour {

	public float wait_till_fadeout;
	public float wait_till_lvl_change;
	/// <summary>
	/// Set on the first qualifying stay so the exit sequence runs once, because OnTriggerStay fires
	/// again on every physics step while the player stays inside.
	/// </summary>
	private bool already_triggered;
	public bool can_trigger;
	public bool activate_boss;
	
	public TriggerGoal () {
		wait_till_fadeout = 3;
		wait_till_lvl_change = 4;
	}

	private static bool IsBLevel (string level) {
		return level == "B_level01" || level == "B_level02" || level == "B_level03" || level == "B_level04"
			|| level == "B_level05" || level == "B_level06" || level == "B_level07" || level == "B_level08";
	}

	/// <summary>
	/// Unity runs this as a coroutine. Any player contact raises activate_boss, even when
	/// can_trigger is false. The second wait is only the difference between the two settings. With
	/// the defaults, the fade starts 3 seconds after the goal is reached and the scene loads 1
	/// second later.
	/// </summary>
	public IEnumerator OnTriggerStay (Collider other) {
		if (other.transform.tag == "Player" && !activate_boss) {
			activate_boss = true;
		}
		if (other.transform.tag == "Player" && !already_triggered && can_trigger) {
			Stuff.level_goal = true;
			Destroy(GameObject.Find("/Walls/fall"));
			PlayerMovement playerMovement = other.GetComponent(typeof(PlayerMovement)) as PlayerMovement;
			PlayerCamera playercamera = other.GetComponent(typeof(PlayerCamera)) as PlayerCamera;
			playerMovement.player_can_move = false;
			playerMovement.play_animation(playerMovement.animation_goal);
			already_triggered = true;
			playercamera.extra_position = new Vector2(0, 0);
			// B levels pull the camera back to z -15 and let it move fast; all other levels bring
			// it in to z 2 and slow it to 3.
			if (IsBLevel(Stuff.lastlevel)) {
				playercamera.z_distance = -15;
				playercamera.max_speed = 30;
			} else {
				playercamera.z_distance = 2;
				playercamera.max_speed = 3;
			}
			yield return new WaitForSeconds(wait_till_fadeout);
			HelperFadeout helperFadeout = Camera.main.GetComponent(typeof(HelperFadeout)) as HelperFadeout;
			if (helperFadeout) {
				StartCoroutine(helperFadeout.circle_fade("out"));
			}
			yield return new WaitForSeconds(wait_till_lvl_change - wait_till_fadeout);
			Application.LoadLevel("LevelStats");
		}
	}
}

[System.Serializable]
public class TriggerPickupItem : MonoBehaviour {

	public float give_health;
	public bool kill_parent;
	public bool is_weapon;
	
	public Transform healthtext_obj;
	public Transform ammotext_obj;
	public PlayerAttack_mobile playerAttackMobile;
		
	public TriggerPickupItem () {
		give_health = 50;
		kill_parent = true;
	}

	/// <summary>
	/// Caches the component on the object named KillerBean; the weapon branch reads weaponselect
	/// from it.
	/// </summary>
	void Awake () {
		playerAttackMobile = GameObject.Find("KillerBean").GetComponent(typeof(PlayerAttack_mobile)) as PlayerAttack_mobile;
	}

	void OnTriggerStay (Collider collisionInfo) {
		if (collisionInfo.transform.tag != "Player") {
			return;
		}
		if (!is_weapon) {
			PlayerHealth playerHealth = collisionInfo.transform.GetComponent(typeof(PlayerHealth)) as PlayerHealth;
			if (playerHealth) {
				// PlayerHealth.health rises without a limit, while Stuff.health is clamped. For
				// example, 80 plus 50 with max_health 100 gives 130, which is shown as 100.
				playerHealth.health = playerHealth.health + give_health;
				Stuff.health = (int)(Stuff.health + give_health);
				Stuff.health = Mathf.Clamp(Stuff.health, 0, Stuff.max_health);
				GameObject.Find("GUI_Health").guiText.text = "" + Stuff.health;
				Instantiate(healthtext_obj, transform.position, Quaternion.identity);
			}
			if (kill_parent) {
				Destroy(transform.parent.gameObject);
			} else {
				Destroy(gameObject);
			}
		} else {
			for (int i = 0; i < Stuff.weapon_ammo.Length; i++) {
				Stuff.weapon_ammo[i] = Stuff.max_weapon_ammo[i];
			}
			for (int x = 0; x < Stuff.new_weapon_ammo.Length; x++) {
				Stuff.new_weapon_ammo[x] = Stuff.max_new_weapon_ammo[x];
			}
			// The HUD ammo text is refreshed only when this bonus slot does not hold "unerror".
			// Selections 1–9 index weapon_ammo directly, 10–12 map to new_weapon_ammo 0–2, and 0
			// blanks the text. Selections 13 and 14 leave the text unchanged.
			if (Stuff.new_bonus_items[1] != "unerror") {
				int weaponselect = playerAttackMobile.weaponselect;
				if (weaponselect > 0 && weaponselect < 10) {
					GameObject.Find("GUI_WeaponAmmo").guiText.text = "" + Stuff.weapon_ammo[weaponselect];
				} else if (weaponselect >= 10 && weaponselect < 15) {
					if (weaponselect == 10) {
						GameObject.Find("GUI_WeaponAmmo").guiText.text = "" + Stuff.new_weapon_ammo[0];
					} else if (weaponselect == 11) {
						GameObject.Find("GUI_WeaponAmmo").guiText.text = "" + Stuff.new_weapon_ammo[1];
					} else if (weaponselect == 12) {
						GameObject.Find("GUI_WeaponAmmo").guiText.text = "" + Stuff.new_weapon_ammo[2];
					}
				} else if (weaponselect == 0) {
					GameObject.Find("GUI_WeaponAmmo").guiText.text = "";
				}
			}
			Instantiate(ammotext_obj, transform.position, Quaternion.identity);
			// Weapon pickups always remove the parent, whatever kill_parent says.
			Destroy(transform.parent.gameObject);
		}
	}
}

[System.Serializable]
public class TriggerRespawner : MonoBehaviour {

	public TriggerRespawner () {}

	void Start () {
		// Layer 2 is Unity's built-in Ignore Raycast layer, and hiding the renderer makes the
		// marker invisible during play.
		gameObject.layer = 2;
		if (renderer) {
			renderer.enabled = false;
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.transform.tag == "Player") {
			PlayerDead playerDead = other.GetComponent(typeof(PlayerDead)) as PlayerDead;
			// Each new entry overwrites the last, so the marker touched most recently is the
			// respawn point.
			playerDead.last_respawn = transform;
		}
	}
}

[System.Serializable]
public class cheatMaster : MonoBehaviour {

	public cheatMaster () {}
}

[System.Serializable]
public class cheatMasterAddon : MonoBehaviour {

	public cheatMasterAddon () {}
}
