/*
 * Asks PlayHavenContentRequester for content unless weapon_id[9] is "armed" or new_bonus_items[1]
 * is "unerror".
 */
using UnityEngine;

[System.Serializable]
public class load_ad : MonoBehaviour
{
	void Start()
	{	
		if(Stuff.weapon_id[9] != "armed" && Stuff.new_bonus_items[1] != "unerror")
			GameObject.Find("PlayHavenContentRequester").SendMessage("RequestPlayHavenContent");
	}
}
