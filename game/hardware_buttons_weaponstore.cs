/*
 * Pressing Escape (the Android back key) writes the device ID into slot 0 of the weapon and bonus
 * arrays, saves three arrays encrypted, then loads Menu.
 */
using UnityEngine;

[System.Serializable]
public class hardware_buttons_weaponstore : MonoBehaviour
{
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Stuff.weapon_id[0]  = Stuff.deviceID;
			Stuff.bonus_items[0] = Stuff.deviceID;
			EasySave.encryptionOn = true ;
			EasySave.encryptionPassword = Stuff.easysavePasswd;
			EasySave.save(Stuff.weapon_id, "fsj2hkj34");
			EasySave.save(Stuff.bonus_items, "gfdgjkl90fd");
			EasySave.save(Stuff.new_weapon_id, "nw4rdyrt75r4");
			Application.LoadLevel ("Menu");
		}
	}
}
