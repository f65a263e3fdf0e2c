/*
 * Shows the three Stuff.new_weapon_ammo values separated by commas, for example "10, 0, 5", and
 * rebuilds the string every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class text_check_new_ammo : MonoBehaviour
{
	public text_check_new_ammo() {}
	
	public virtual void Update()
	{
		guiText.text = string.Empty + Stuff.new_weapon_ammo[0] + ", " + Stuff.new_weapon_ammo[1] + ", " + Stuff.new_weapon_ammo[2];
	}
	
	public virtual void Main()
	{
	}
}
