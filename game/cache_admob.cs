/*
 * After 0.7 s, requests an AdMob interstitial, but only if none is ready and both Stuff entries
 * differ from the listed values.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cache_admob : MonoBehaviour
{
	public virtual IEnumerator Start ()
    {
		yield return new WaitForSeconds(.7f);
		
		if(AdMobAndroid.isInterstitalReady() == false && Stuff.weapon_id[9] != "armed" && Stuff.new_bonus_items[1] != "unerror")
		{	// Request interstital and cache it
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		}
	}
}
