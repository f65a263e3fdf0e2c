/*
 * Handles the player's weapon choice and firing every frame. Update checks three inputs in order:
 * backward cycling, forward cycling, then firing. Cycling moves weaponselect until the static
 * Stuff tables show a slot that is unlocked and has ammo. It then points weaponInstance and
 * muzzleInstance at that slot's prefabs and refreshes the icon and ammo text. Firing first
 * compares check_for_shots_in_scene with max_shots_in_scene, spawns the muzzle and projectile
 * prefabs beside the player graphic, and spends ammo. When a slot runs dry, check_old_ammo steps
 * backward to another slot.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerAttack_mobile : MonoBehaviour
{
	[NonSerialized]
	private PlayerMovement playerMovement;

	/// <summary>
	/// Read through its pushed flag; any frame where it is true fires, subject to the shot cap,
	/// health and pause checks.
	/// </summary>
	public button_simple_once attack_button;

	/// <summary>
	/// Backward cycling input; IsFingerFrameDown is polled, so each press moves one slot.
	/// </summary>
	public Joystick weaponselect_button;

	/// <summary>
	/// Forward cycling input, polled the same way as the backward one.
	/// </summary>
	public Joystick weaponselect_button_forward;

	/// <summary>
	/// Projectile prefab of the current slot: slot 0 in Start, then replaced by cycling or
	/// check_old_ammo, and instantiated on every shot.
	/// </summary>
	[NonSerialized]
	private Transform weaponInstance;

	/// <summary>
	/// Slot index into weaponLoaded, muzzleLoaded, weaponIcon and weaponSound. Slots 0–9 read
	/// Stuff.weapon_id and weapon_ammo at the same index. Slots 10–12 read new_weapon_id and
	/// new_weapon_ammo at weaponselect - 10. Slot 0 never shows an ammo count.
	/// </summary>
	public int weaponselect;

	/// <summary>
	/// True while a cycling loop is still searching; clearing it on a qualifying slot is the only
	/// way the loop exits.
	/// </summary>
	private bool weapontoggle;

	/// <summary>
	/// Serves check_old_ammo's loop the way weapontoggle serves the cycling loops.
	/// </summary>
	private bool ammoEmpty;

	[NonSerialized]
	private Transform muzzleInstance;

	/// <summary>
	/// Length given to the four per-slot arrays when the component is constructed.
	/// </summary>
	public int weaponArraySize;

	public Transform[] weaponLoaded;

	public Transform[] muzzleLoaded;

	public Texture2D[] weaponIcon;

	public AudioClip[] weaponSound;

	public AudioClip weaponSelectSound;

	/// <summary>
	/// Sideways distance from the player graphic where shots appear, multiplied by
	/// PlayerMovement.shoot_direction; e.g. a direction of -1 gives x - 0.85.
	/// </summary>
	public float spawn_distance;

	/// <summary>
	/// When true, each projectile ignores collisions with this object's collider.
	/// </summary>
	public bool ignore_player_collision;

	[NonSerialized]
	private Transform attack_pointer;

	[NonSerialized]
	private Transform muzzle_fire;

	/// <summary>
	/// Cap on this player's projectiles alive at once; 0 removes the cap, because the fire check
	/// also accepts max_shots_in_scene == 0.
	/// </summary>
	public int max_shots_in_scene;

	/// <summary>
	/// Rotation shared by muzzle and projectile spawns, overwritten from the player graphic just
	/// before each shot.
	/// </summary>
	public Quaternion rot;

	/// <summary>
	/// Found by name in Start; stays null when the scene has no such object, and the controller
	/// fields then keep their defaults.
	/// </summary>
	public GameObject mogaManagerObject;

	public Moga_ControllerManager mogaManagerScript;

	public Moga_Input Input;

	/// <summary>
	/// Copied from the manager's player-one mapping in Start; without a manager these three stay at
	/// KeyCode.None.
	/// </summary>
	public KeyCode bButtonKeyCode;

	public KeyCode LeftShoulder;

	public KeyCode RightShoulder;

	/// <summary>
	/// Sets defaults before Unity applies serialized inspector values; every per-slot array gets
	/// weaponArraySize entries.
	/// </summary>
	public PlayerAttack_mobile()
	{
		weaponArraySize = 10;
		weaponLoaded = new Transform[weaponArraySize];
		muzzleLoaded = new Transform[weaponArraySize];
		weaponIcon = new Texture2D[weaponArraySize];
		weaponSound = new AudioClip[weaponArraySize];
		spawn_distance = 0.85f;
		ignore_player_collision = true;
		max_shots_in_scene = 7;
	}

	public virtual void Start()
	{
		playerMovement = (PlayerMovement)GetComponent(typeof(PlayerMovement));
		weaponInstance = weaponLoaded[0];
		muzzleInstance = muzzleLoaded[0];
		// The controller setup is optional; everything below runs only if the manager object and
		// its script both exist.
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		if (mogaManagerObject != null)
		{
			mogaManagerScript = (Moga_ControllerManager)mogaManagerObject.GetComponent(typeof(Moga_ControllerManager));
			if (mogaManagerScript != null)
			{
				// Needs an object named MogaInput in the scene whenever the manager script is
				// present.
				Input = (Moga_Input)GameObject.Find("MogaInput").GetComponent(typeof(Moga_Input));
				bButtonKeyCode = mogaManagerScript.p1ButtonB;
				LeftShoulder = mogaManagerScript.p1ButtonL1;
				RightShoulder = mogaManagerScript.p1ButtonR1;
			}
		}
	}

	/// <summary>
	/// Counts the scene's Projectile-tagged objects whose HelperProjectile owner is this object, so
	/// shots from others don't count against this player's cap. Each call scans the whole scene.
	/// </summary>
	public virtual int check_for_shots_in_scene()
	{
		GameObject[] projectiles = GameObject.FindGameObjectsWithTag("Projectile");
		int count = 0;
		for (int i = 0; i < projectiles.Length; i++)
		{
			// The bool test skips tagged objects that have no HelperProjectile before their owner
			// is read.
			if (projectiles[i].GetComponent(typeof(HelperProjectile)) && ((HelperProjectile)projectiles[i].GetComponent(typeof(HelperProjectile))).owner == this.gameObject)
			{
				count++;
			}
		}
		return count;
	}

	public virtual void Update()
	{
		// Backward cycling moves weaponselect down and wraps below 0 to Stuff.max_weapon_id.
		if (weaponselect_button.IsFingerFrameDown() || Moga_Input.GetKeyDown(KeyCode.LeftShift) || Moga_Input.GetKeyDown(KeyCode.Pause) || Moga_Input.GetKeyDown(LeftShoulder))
		{
			if (!Stuff.paused)
			{
				if (Stuff.volume_on)
				{
					audio.clip = weaponSelectSound;
					audio.Play();
				}
				weapontoggle = true;
				while (true)
				{
					weaponselect--;
					if (weaponselect < 0)
					{
						weaponselect = Stuff.max_weapon_id;
					}
					// A slot from 0 to 9 qualifies when it isn't "locked" and its ammo is above 0.
					// For example, from slot 3 with slot 2 locked and slot 1 holding 5 shots, the
					// loop stops at 1.
					if (weaponselect >= 0 && weaponselect < 10 && Stuff.weapon_id[weaponselect] != "locked" && Stuff.weapon_ammo[weaponselect] > 0)
					{
						weaponInstance = weaponLoaded[weaponselect];
						muzzleInstance = muzzleLoaded[weaponselect];
						weapontoggle = false;
					}
					// Slots 10–12 check the new_weapon tables at weaponselect - 10 instead.
					if (weaponselect >= 10 && weaponselect < 15)
					{
						switch (weaponselect)
						{
							case 10:
							{
								if (Stuff.new_weapon_id[0] != "locked" && Stuff.new_weapon_ammo[0] > 0)
								{
									weaponInstance = weaponLoaded[weaponselect];
									muzzleInstance = muzzleLoaded[weaponselect];
									weapontoggle = false;
								}
								break;
							}
							case 11:
							{
								if (Stuff.new_weapon_id[1] != "locked" && Stuff.new_weapon_ammo[1] > 0)
								{
									weaponInstance = weaponLoaded[weaponselect];
									muzzleInstance = muzzleLoaded[weaponselect];
									weapontoggle = false;
								}
								break;
							}
							case 12:
							{
								if (Stuff.new_weapon_id[2] != "locked" && Stuff.new_weapon_ammo[2] > 0)
								{
									weaponInstance = weaponLoaded[weaponselect];
									muzzleInstance = muzzleLoaded[weaponselect];
									weapontoggle = false;
								}
								break;
							}
						}
					}
					if (!weapontoggle)
					{
						break;
					}
				}
				GameObject.Find("GUI_SelectedWeapon").guiTexture.texture = weaponIcon[weaponselect];
				// Ammo text is blank for slot 0 or when Stuff.new_bonus_items[1] is "unerror";
				// otherwise it shows the chosen slot's remaining ammo.
				if (weaponselect == 0 || Stuff.new_bonus_items[1] == "unerror")
				{
					GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty;
				}
				else if (weaponselect > 0 && weaponselect < 10)
				{
					GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.weapon_ammo[weaponselect];
				}
				else if (weaponselect >= 10 && weaponselect < 15)
				{
					switch (weaponselect)
					{
						case 10:
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[0];
							break;
						}
						case 11:
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[1];
							break;
						}
						case 12:
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[2];
							break;
						}
					}
				}
			}
		}
		// Forward cycling moves weaponselect up. Wrapping past Stuff.max_weapon_id always selects
		// slot 0 without an ammo check, so this loop always ends.
		if (weaponselect_button_forward.IsFingerFrameDown() || Moga_Input.GetKeyDown(KeyCode.RightShift) || Moga_Input.GetKeyDown(RightShoulder))
		{
			if (!Stuff.paused)
			{
				if (Stuff.volume_on)
				{
					audio.clip = weaponSelectSound;
					audio.Play();
				}
				weapontoggle = true;
				while (true)
				{
					weaponselect++;
					if (weaponselect > Stuff.max_weapon_id)
					{
						weaponselect = 0;
						weaponInstance = weaponLoaded[0];
						muzzleInstance = muzzleLoaded[0];
						weapontoggle = false;
					}
					// Here slots 0–9 must be exactly "armed", not merely something other than
					// "locked" as in backward cycling.
					if (weaponselect >= 0 && weaponselect < 10 && Stuff.weapon_id[weaponselect] == "armed" && Stuff.weapon_ammo[weaponselect] > 0)
					{
						weaponInstance = weaponLoaded[weaponselect];
						muzzleInstance = muzzleLoaded[weaponselect];
						weapontoggle = false;
					}
					if (weaponselect >= 10 && weaponselect <= Stuff.max_weapon_id)
					{
						switch (weaponselect)
						{
							case 10:
							{
								if (Stuff.new_weapon_id[0] != "locked" && Stuff.new_weapon_ammo[0] > 0)
								{
									weaponInstance = weaponLoaded[weaponselect];
									muzzleInstance = muzzleLoaded[weaponselect];
									weapontoggle = false;
								}
								break;
							}
							case 11:
							{
								if (Stuff.new_weapon_id[1] != "locked" && Stuff.new_weapon_ammo[1] > 0)
								{
									weaponInstance = weaponLoaded[weaponselect];
									muzzleInstance = muzzleLoaded[weaponselect];
									weapontoggle = false;
								}
								break;
							}
							case 12:
							{
								if (Stuff.new_weapon_id[2] != "locked" && Stuff.new_weapon_ammo[2] > 0)
								{
									weaponInstance = weaponLoaded[weaponselect];
									muzzleInstance = muzzleLoaded[weaponselect];
									weapontoggle = false;
								}
								break;
							}
						}
					}
					if (!weapontoggle)
					{
						break;
					}
				}
				GameObject.Find("GUI_SelectedWeapon").guiTexture.texture = weaponIcon[weaponselect];
				if (weaponselect == 0 || Stuff.new_bonus_items[1] == "unerror")
				{
					GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty;
				}
				else if (weaponselect > 0 && weaponselect < 10)
				{
					GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.weapon_ammo[weaponselect];
				}
				else if (weaponselect >= 10 && weaponselect <= Stuff.max_weapon_id)
				{
					switch (weaponselect)
					{
						case 10:
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[0];
							break;
						}
						case 11:
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[1];
							break;
						}
						case 12:
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[2];
							break;
						}
					}
				}
			}
		}
		// Fire inputs: the on-screen button, two joystick buttons, or the controller's B mapping.
		if (attack_button.pushed || Moga_Input.GetKeyDown("joystick button 3") || Moga_Input.GetKeyDown("joystick button 1") || Moga_Input.GetKeyDown(bButtonKeyCode))
		{
			// The cap is checked first; with the default of 7, a press while seven owned
			// projectiles exist does nothing.
			if (check_for_shots_in_scene() < max_shots_in_scene || max_shots_in_scene == 0)
			{
				if (Stuff.health > 0)
				{
					if (!Stuff.paused)
					{
						// Copies the player graphic's facing into rot so muzzle and projectile
						// share it.
						rot.eulerAngles = playerMovement.player_graphic_pointer.transform.eulerAngles;
						if (Stuff.volume_on)
						{
							audio.clip = weaponSound[weaponselect];
							audio.Play();
						}
						if (weaponselect >= 10 && weaponselect < 15)
						{
							switch (weaponselect)
							{
								case 10:
								{
									// While new_bonus_items[1] is "unerror", no ammo is spent and
									// the count text is left alone.
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										Stuff.new_weapon_ammo[0] = Stuff.new_weapon_ammo[0] - 1;
									}
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[weaponselect - 10];
									}
									break;
								}
								case 11:
								{
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										Stuff.new_weapon_ammo[1] = Stuff.new_weapon_ammo[1] - 1;
									}
									// When slot 11 runs out, the selection drops to slot 10, and
									// its prefabs and icon load if slot 10 still qualifies.
									if (Stuff.new_weapon_ammo[1] <= 0)
									{
										weaponselect--;
										if (Stuff.new_weapon_id[0] != "locked" && Stuff.new_weapon_ammo[0] > 0)
										{
											weaponInstance = weaponLoaded[weaponselect];
											muzzleInstance = muzzleLoaded[weaponselect];
											GameObject.Find("GUI_SelectedWeapon").guiTexture.texture = weaponIcon[weaponselect];
										}
									}
									// Indexing with weaponselect - 10 after a drop shows the newly
									// selected slot's count, e.g. new_weapon_ammo[0] after falling
									// from 11 to 10.
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[weaponselect - 10];
									}
									break;
								}
								case 12:
								{
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										Stuff.new_weapon_ammo[2] = Stuff.new_weapon_ammo[2] - 1;
									}
									// Slot 12 falls back to 11, then to 10, taking the first that
									// is unlocked with ammo.
									if (Stuff.new_weapon_ammo[2] <= 0)
									{
										weaponselect--;
										if (Stuff.new_weapon_id[1] != "locked" && Stuff.new_weapon_ammo[1] > 0)
										{
											weaponInstance = weaponLoaded[weaponselect];
											muzzleInstance = muzzleLoaded[weaponselect];
											GameObject.Find("GUI_SelectedWeapon").guiTexture.texture = weaponIcon[weaponselect];
										}
										else
										{
											weaponselect--;
											if (Stuff.new_weapon_id[0] != "locked" && Stuff.new_weapon_ammo[0] > 0)
											{
												weaponInstance = weaponLoaded[weaponselect];
												muzzleInstance = muzzleLoaded[weaponselect];
												GameObject.Find("GUI_SelectedWeapon").guiTexture.texture = weaponIcon[weaponselect];
											}
										}
									}
									if (Stuff.new_bonus_items[1] != "unerror")
									{
										GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.new_weapon_ammo[weaponselect - 10];
									}
									break;
								}
							}
						}
						// Muzzle spawns 0.45 above the player graphic and 0.2 lower on z. The
						// projectile uses the same x and y at the graphic's own z. Both are
						// shifted sideways by spawn_distance × shoot_direction.
						muzzle_fire = (Transform)UnityEngine.Object.Instantiate(muzzleInstance, new Vector3(playerMovement.player_graphic_pointer.transform.position.x + (spawn_distance * PlayerMovement.shoot_direction), playerMovement.player_graphic_pointer.transform.position.y + 0.45f, playerMovement.player_graphic_pointer.transform.position.z - 0.2f), rot);
						attack_pointer = (Transform)UnityEngine.Object.Instantiate(weaponInstance, new Vector3(playerMovement.player_graphic_pointer.transform.position.x + (spawn_distance * PlayerMovement.shoot_direction), playerMovement.player_graphic_pointer.transform.position.y + 0.45f, playerMovement.player_graphic_pointer.transform.position.z), rot);
						// Setting the owner lets check_for_shots_in_scene count this projectile
						// toward the cap.
						if (attack_pointer.GetComponent(typeof(HelperProjectile)))
						{
							((HelperProjectile)attack_pointer.GetComponent(typeof(HelperProjectile))).owner = this.gameObject;
						}
						if (ignore_player_collision)
						{
							// Keeps the projectile from hitting the player who fired it.
							Physics.IgnoreCollision(attack_pointer.collider, this.collider);
							Physics.IgnoreLayerCollision(8, 8, true);
						}
						// Counts every shot that spawns, whichever slot fired it.
						Stuff.shots_fired++;
						if (weaponselect == 0 || Stuff.new_bonus_items[1] == "unerror")
						{
							GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty;
						}
						// Slots 1–9 spend ammo only after the shot has spawned. Reaching 0 calls
						// check_old_ammo before the refresh, so the text then shows the newly
						// selected slot.
						if (weaponselect > 0 && weaponselect < 10)
						{
							if (Stuff.new_bonus_items[1] != "unerror")
							{
								Stuff.weapon_ammo[weaponselect] = Stuff.weapon_ammo[weaponselect] - 1;
							}
							if (Stuff.weapon_ammo[weaponselect] <= 0)
							{
								check_old_ammo();
							}
							if (weaponselect == 0 || Stuff.new_bonus_items[1] == "unerror")
							{
								GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty;
							}
							else
							{
								GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.weapon_ammo[weaponselect];
							}
						}
						// A new slot that fired its last round, with no lower new slot left to take
						// over, hands over to the old slots once its shot has spawned.
						if (weaponselect >= 10 && (Stuff.new_weapon_id[weaponselect - 10] == "locked" || Stuff.new_weapon_ammo[weaponselect - 10] <= 0))
						{
							check_old_ammo();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Steps weaponselect backward, wrapping to Stuff.max_weapon_id, until weapon_id and
	/// weapon_ammo show a slot that isn't "locked" and has ammo. It then loads that slot's prefabs,
	/// ammo text and icon. For example, from slot 4 with slots 3 to 1 empty, it stops at 0 if slot
	/// 0 has ammo.
	/// </summary>
	public virtual void check_old_ammo()
	{
		ammoEmpty = true;
		while (true)
		{
			weaponselect--;
			if (weaponselect < 0)
			{
				weaponselect = Stuff.max_weapon_id;
			}
			if (Stuff.weapon_id[weaponselect] != "locked" && Stuff.weapon_ammo[weaponselect] > 0)
			{
				weaponInstance = weaponLoaded[weaponselect];
				muzzleInstance = muzzleLoaded[weaponselect];
				ammoEmpty = false;
			}
			if (!ammoEmpty)
			{
				break;
			}
		}
		// Uses the same blank-text rule as cycling: slot 0, or the "unerror" bonus.
		if (weaponselect == 0 || Stuff.new_bonus_items[1] == "unerror")
		{
			GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty;
		}
		else
		{
			GameObject.Find("GUI_WeaponAmmo").guiText.text = string.Empty + Stuff.weapon_ammo[weaponselect];
		}
		GameObject.Find("GUI_SelectedWeapon").guiTexture.texture = weaponIcon[weaponselect];
	}
}
