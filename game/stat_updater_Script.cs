/*
 * Paints the stats screen from the shared Stuff state when it loads. Start walks weapons 1 to 9,
 * then the two bonus items and weapons 10 to 12, and styles each slot's box, rectangle and label
 * as owned or locked. Coin text starts as a waiting message, and Update replaces it only after
 * Stuff.tapjoycoins_updated is raised elsewhere. Every object named in the GameObject.Find calls
 * must exist in the scene, because each result is used without a null check.
 */
using System;
using UnityEngine;

[Serializable]
public class stat_updater_Script : MonoBehaviour
{
	public int i;
	
	public stat_updater_Script() {}
	
	public virtual void Awake()
	{
		// Awake runs before Start, so this request is already made when Start writes the waiting
		// message.
		TapjoyAndroid.getPurchasedItems();
	}
	
	public virtual void Start()
	{
		i = 1;
		// weapon_id is read at indexes 1 to 9, so it needs at least 10 entries, and slot i maps to
		// the objects "weapon{i}_box", "weapon{i}_rectangle" and "Text_weapon_{i}".
		while (i <= 9)
		{
			// Values other than "armed" and "locked" leave the slot's objects as they are in the
			// scene.
			if (Stuff.weapon_id[i] == "armed")
			{
				GameObject.Find("weapon" + i + "_box").guiTexture.color = new Color(1, 1, 1, 1);
				Vector3 position = GameObject.Find("weapon" + i + "_rectangle").transform.position;
				// Moving the rectangle to z = -1 changes its draw order against the other GUI
				// elements, and only owned slots get this.
				position.z = -1;
				GameObject.Find("weapon" + i + "_rectangle").transform.position = position;
				GameObject.Find("weapon" + i + "_rectangle").guiTexture.color = new Color(0.7f, 0.7f, 1, 1);
				// The colour is set on the font's material, not on this GUIText alone.
				GameObject.Find("Text_weapon_" + i).guiText.font.material.color = new Color(1f, 1f, 1f, 1f);
			}
			else if (Stuff.weapon_id[i] == "locked")
			{
				// Locked slots get a black box and a grey rectangle at 65 percent alpha, and their
				// z is left alone.
				GameObject.Find("weapon" + i + "_box").guiTexture.color = new Color(0, 0, 0, 1);
				GameObject.Find("weapon" + i + "_rectangle").guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.65f);
			}
			i++;
		}

		// Bonus items use "bought" instead of "armed": index 1 drives the triple jump slot and
		// index 2 the health slot.
		if (Stuff.bonus_items[1] == "bought")
		{
			GameObject.Find("triplejump_box").guiTexture.color = new Color(1, 1, 1, 1);
			Vector3 position = GameObject.Find("triplejump_rectangle").transform.position;
			position.z = -1;
			GameObject.Find("triplejump_rectangle").transform.position = position;
			GameObject.Find("triplejump_rectangle").guiTexture.color = new Color(0.7f, 0.7f, 1, 1);
			GameObject.Find("triplejump_text").guiText.font.material.color = new Color(1f, 1f, 1f, 1f);
		}
		else if (Stuff.bonus_items[1] == "locked")
		{
			GameObject.Find("triplejump_box").guiTexture.color = new Color(0, 0, 0, 1);
			GameObject.Find("triplejump_rectangle").guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.65f);
		}
		if (Stuff.bonus_items[2] == "bought")
		{
			GameObject.Find("healthup_box").guiTexture.color = new Color(1, 1, 1, 1);
			Vector3 position = GameObject.Find("healthup_rectangle").transform.position;
			position.z = -1;
			GameObject.Find("healthup_rectangle").transform.position = position;
			GameObject.Find("healthup_rectangle").guiTexture.color = new Color(0.7f, 0.7f, 1, 1);
			GameObject.Find("healthup_text").guiText.font.material.color = new Color(1f, 1f, 1f, 1f);
		}
		else if (Stuff.bonus_items[2] == "locked")
		{
			GameObject.Find("healthup_box").guiTexture.color = new Color(0, 0, 0, 1);
			GameObject.Find("healthup_rectangle").guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.65f);
		}
		// new_weapon_id entries 0, 1 and 2 map to the weapon10, weapon11 and weapon12 objects.
		if (Stuff.new_weapon_id[0] == "armed")
		{
			GameObject.Find("weapon10_box").guiTexture.color = new Color(1, 1, 1, 1);
			Vector3 position = GameObject.Find("weapon10_rectangle").transform.position;
			position.z = -1;
			GameObject.Find("weapon10_rectangle").transform.position = position;
			GameObject.Find("weapon10_rectangle").guiTexture.color = new Color(0.7f, 0.7f, 1, 1);
			GameObject.Find("Text_weapon_10").guiText.font.material.color = new Color(1f, 1f, 1f, 1f);
		}
		else if (Stuff.new_weapon_id[0] == "locked")
		{
			GameObject.Find("weapon10_box").guiTexture.color = new Color(0, 0, 0, 1);
			GameObject.Find("weapon10_rectangle").guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.65f);
		}
		if (Stuff.new_weapon_id[1] == "armed")
		{
			GameObject.Find("weapon11_box").guiTexture.color = new Color(1, 1, 1, 1);
			Vector3 position = GameObject.Find("weapon11_rectangle").transform.position;
			position.z = -1;
			GameObject.Find("weapon11_rectangle").transform.position = position;
			GameObject.Find("weapon11_rectangle").guiTexture.color = new Color(0.7f, 0.7f, 1, 1);
			GameObject.Find("Text_weapon_11").guiText.font.material.color = new Color(1f, 1f, 1f, 1f);
		}
		else if (Stuff.new_weapon_id[1] == "locked")
		{
			GameObject.Find("weapon11_box").guiTexture.color = new Color(0, 0, 0, 1);
			GameObject.Find("weapon11_rectangle").guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.65f);
		}
		if (Stuff.new_weapon_id[2] == "armed")
		{
			GameObject.Find("weapon12_box").guiTexture.color = new Color(1, 1, 1, 1);
			Vector3 position = GameObject.Find("weapon12_rectangle").transform.position;
			position.z = -1;
			GameObject.Find("weapon12_rectangle").transform.position = position;
			GameObject.Find("weapon12_rectangle").guiTexture.color = new Color(0.7f, 0.7f, 1, 1);
			GameObject.Find("Text_weapon_12").guiText.font.material.color = new Color(1f, 1f, 1f, 1f);
		}
		else if (Stuff.new_weapon_id[2] == "locked")
		{
			GameObject.Find("weapon12_box").guiTexture.color = new Color(0, 0, 0, 1);
			GameObject.Find("weapon12_rectangle").guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.65f);
		}
		GameObject.Find("Text_score").guiText.text = "Total Score = " + Stuff.total_kills;
		// This stays until Update sees the coin flag.
		GameObject.Find("Text_Coins").guiText.text = "Gold Coins:  waiting for server...";
	}
	
	public virtual void OnGUI()
	{
		// The box sits at width / 2.2 and is 1 / 1.7 of the width wide. On 1280 x 720 that is x ≈
		// 581.8, y = 24 (integer 720 / 30), width ≈ 752.9 and height ≈ 266.7.
		GUI.Box(new Rect(UnityEngine.Screen.width / 2.2f, UnityEngine.Screen.height / 30, UnityEngine.Screen.width / 1.7f, UnityEngine.Screen.height / 2.7f), string.Empty);
	}
	
	public virtual void Update()
	{
		// The flag is cleared after use, so the label is rewritten once for each time the flag is
		// raised, not every frame.
		if (Stuff.tapjoycoins_updated)
		{
			GameObject.Find("Text_Coins").guiText.text = "Gold Coins: " + Stuff.coins;
			Stuff.tapjoycoins_updated = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
