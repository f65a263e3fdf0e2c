/*
 * Checks PlayerAttack_mobile: weapon selection with the back and forward buttons, spawning the
 * selected slot's shot and muzzle, spending ammo, falling back when a slot runs dry, the shot cap
 * and the ammo pickup. The constructor gives it 13 slots, each with a Projectile-tagged shot
 * prefab carrying HelperProjectile, a muzzle prefab and an icon. The tests index slots 10 to 12
 * against new_weapon entries 0 to 2. Tap touches a button's centre and runs two frames. Clones and
 * Shots find a slot's spawned copies by their "(Clone)" name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests : GameTest
{
	readonly GameObject player;
	readonly PlayerAttack_mobile attack;
	public ShootingTests()
	{
		player = PlayerLevel.Player();
		attack = player.AddComponent<PlayerAttack_mobile>();
		// The fire button is a button_simple_once, and the two weapon buttons are Joysticks placed
		// 100 px apart so their taps never overlap.
		attack.attack_button = PlayerLevel.Button<button_simple_once>("fire", 0);
		attack.weaponselect_button = PlayerLevel.Button<Joystick>("back", 100);
		attack.weaponselect_button_forward = PlayerLevel.Button<Joystick>("forward", 200);
		Add<GUITexture>("GUI_SelectedWeapon");
		attack.weaponLoaded = new Transform[13];
		attack.muzzleLoaded = new Transform[13];
		attack.weaponIcon = new Texture2D[13];
		attack.weaponSound = new AudioClip[13];
		for (int i = 0; i < 13; i++)
		{
			GameObject shot = Engine.Prefab("shot" + i);
			shot.tag = "Projectile";
			shot.AddComponent<HelperProjectile>();
			attack.weaponLoaded[i] = shot.transform;
			attack.muzzleLoaded[i] = Engine.Prefab("muzzle" + i).transform;
			attack.weaponIcon[i] = new Texture2D(1, 1);
		}
	}

	void Tap(Component button)
	{
		Input.Tap(PlayerLevel.At(button));
		Engine.Frames(2);
	}

	string Ammo { get { return GameObject.Find("GUI_WeaponAmmo").guiText.text; } }
	GameObject[] Clones(int slot) { return Engine.SceneObjects().Where(g => g.name == "shot" + slot + "(Clone)").ToArray(); }
	int Shots(int slot) { return Clones(slot).Length; }

	[Theory]
	[InlineData("armed", 2, 19, "19")]
	[InlineData("locked", 0, 100, "")]
	public void FireSpawnsTheSlotsShotBesideThePlayerAndSpendsItsAmmo(string slot2, int slot, int left, string text)
	{
		// With slot 2 armed, forward selects 2, and one shot spends 20 down to 19. With it locked,
		// the selection stays on slot 0, whose ammo stays 100 and shows as an empty text.
		Stuff.weapon_id[2] = slot2;
		Tap(attack.weaponselect_button_forward);
		Assert.Equal(slot, attack.weaponselect);
		Assert.Same(attack.weaponIcon[slot], GameObject.Find("GUI_SelectedWeapon").guiTexture.texture);
		Tap(attack.attack_button);
		GameObject shot = GameObject.Find("shot" + slot + "(Clone)");
		// The shot appears at (0.85, 1.45, 0), beside the player at (0, 1, 0) facing right. Its
		// muzzle flash sits at the same point but at z −0.2.
		Assert.Equal(new Vector3(0.85f, 1.45f, 0), shot.transform.position);
		Assert.Equal(new Vector3(0.85f, 1.45f, -0.2f), GameObject.Find("muzzle" + slot + "(Clone)").transform.position);
		Assert.Same(player, shot.GetComponent<HelperProjectile>().owner);
		// shots_fired counts exactly one shot for the one tap, whichever slot fired.
		Assert.Equal(1, Stuff.shots_fired);
		Assert.Equal(left, Stuff.weapon_ammo[slot]);
		Assert.Equal(text, Ammo);
	}

	[Fact]
	public void ADrySlotHandsOverToALowerOne()
	{
		// Slots 1 and 3 are armed, and slot 3 holds one round. Two forward taps reach 3, its
		// single shot empties it, and the selection drops to 1, with the ammo text and icon
		// switching to slot 1 at once.
		Stuff.weapon_id[1] = Stuff.weapon_id[3] = "armed";
		Stuff.weapon_ammo[3] = 1;
		Tap(attack.weaponselect_button_forward);
		Tap(attack.weaponselect_button_forward);
		Assert.Equal(3, attack.weaponselect);
		Tap(attack.attack_button);
		Assert.Equal(1, Shots(3));
		Assert.Equal(1, attack.weaponselect);
		Assert.Equal("15", Ammo);
		Assert.Same(attack.weaponIcon[1], GameObject.Find("GUI_SelectedWeapon").guiTexture.texture);
	}

	[Fact]
	public void TheLastRoundOfANewSlotFiresOnceAndHandsOver()
	{
		Stuff.weapon_id[1] = "armed";
		foreach (int slot in new[] { 10, 11, 12 })
		{
			// Each pass arms new slot (slot − 10) with 2 rounds. One back tap reaches slot 10, and
			// slots 11 and 12 take two taps. Two shots must empty it and hand the selection back
			// to slot 1.
			Stuff.new_weapon_id[slot - 10] = "armed";
			Stuff.new_weapon_ammo[slot - 10] = 2;
			Tap(attack.weaponselect_button);
			if (slot > 10) Tap(attack.weaponselect_button);
			Assert.Equal(slot, attack.weaponselect);
			Tap(attack.attack_button);
			Tap(attack.attack_button);
			Assert.Equal(2, Shots(slot));
			Assert.All(Clones(slot), g => Assert.Same(player, g.GetComponent<HelperProjectile>().owner));
			Assert.Equal(1, attack.weaponselect);
			Assert.Equal("15", Ammo);
			Assert.Same(attack.weaponIcon[1], GameObject.Find("GUI_SelectedWeapon").guiTexture.texture);
		}
		// Two shots from each of the three new slots make six, and slot 1 is never fired, so it
		// keeps 15.
		Assert.Equal(6, Stuff.shots_fired);
		Assert.Equal(0, Shots(1));
		Assert.Equal(15, Stuff.weapon_ammo[1]);
	}

	[Fact]
	public void WeaponButtonsStepThroughUnlockedSlotsWithAmmo()
	{
		// Slots 2 and 5 and new slot 11 are armed, but slot 5 has no ammo and is skipped. Back
		// goes to 11 and then 2, and forward goes to 11 and then 0, whose ammo text is empty.
		Stuff.weapon_id[2] = Stuff.weapon_id[5] = Stuff.new_weapon_id[1] = "armed";
		Stuff.weapon_ammo[5] = 0;
		Stuff.new_weapon_ammo[1] = 7;
		var steps = new[] { attack.weaponselect_button, attack.weaponselect_button, attack.weaponselect_button_forward, attack.weaponselect_button_forward };
		var seen = steps.Select(b => { Tap(b); return attack.weaponselect + ":" + Ammo; }).ToArray();
		Assert.Equal(new[] { "11:7", "2:20", "11:7", "0:" }, seen);
	}

	[Fact]
	public void NoMoreThanMaxShotsOfThePlayerAtOnce()
	{
		// With the cap at 2 and one loose clone placed first, three taps end with three clones.
		// shots_fired shows that only two of the taps fired.
		attack.max_shots_in_scene = 2;
		Object.Instantiate(attack.weaponLoaded[0]);
		for (int i = 0; i < 3; i++) Tap(attack.attack_button);
		Assert.Equal(3, Shots(0));
		Assert.Equal(2, Stuff.shots_fired);
	}

	[Theory]
	[InlineData(false, 100, 1)]
	[InlineData(true, 100, 0)]
	[InlineData(false, 0, 0)]
	public void NoFireWhilePausedOrWithNoHealth(bool paused, int health, int shots)
	{
		Stuff.paused = paused;
		Stuff.health = health;
		// JoystickButton3 is held for one frame as the fire input. It yields one slot-0 shot only
		// when the game is not paused and health is above 0.
		Input.PressKey(KeyCode.JoystickButton3);
		Engine.Frame();
		Assert.Equal(shots, Shots(0));
	}

	[Fact]
	public void AmmoPickupRefillsEveryWeaponAndShowsTheSelectedSlot()
	{
		Stuff.weapon_id[2] = "armed";
		Tap(attack.weaponselect_button_forward);
		Tap(attack.attack_button);
		// After one slot-2 shot leaves 19 and new slot 0 is set to 3, a trigger item placed at the
		// player's position refills both arrays to their maxima.
		Stuff.new_weapon_ammo[0] = 3;
		GameObject crate = new GameObject("crate");
		GameObject item = PlayerLevel.Box("item", Vector3.up, Vector3.one);
		item.collider.isTrigger = true;
		item.transform.parent = crate.transform;
		TriggerPickupItem pickup = item.AddComponent<TriggerPickupItem>();
		pickup.is_weapon = true;
		pickup.ammotext_obj = Engine.Prefab("ammotext").transform;
		Engine.Frames(3);
		Assert.Equal(Stuff.max_weapon_ammo, Stuff.weapon_ammo);
		Assert.Equal(Stuff.max_new_weapon_ammo, Stuff.new_weapon_ammo);
		Assert.Equal("20", Ammo);
		// Taking the pickup spawns an ammotext clone and removes the parent crate along with the
		// item.
		Assert.NotNull(GameObject.Find("ammotext(Clone)"));
		Assert.Null(GameObject.Find("crate"));
	}
}
