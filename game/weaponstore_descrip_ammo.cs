/*
 * Shows the ammo upgrade's store description in a GUIText, with the font and line breaks chosen by
 * screen width. Once Stuff.new_bonus_items[1] no longer reads "unerror", it shows OWNED in a
 * second GUIText instead. Awake records the network state once. Update redraws every frame, but
 * writes nothing at all if that recorded state was NotReachable.
 */
using UnityEngine;

[System.Serializable]
public class weaponstore_descrip_ammo : MonoBehaviour
{
	public string network_on;
	
	
	public Font smallFont;
	public Font medFont;
	public Font biggerFont;
	public Font hdFont;
	public GUIText owned_text;
	void Awake() {
		
		
		
		// Stored as the enum's name, so later checks compare against the string "NotReachable";
		// the value is never refreshed after Awake.
		network_on=""+Application.internetReachability;
		
	}
	
	void Update()
    	{
		
		if(Stuff.new_bonus_items[1]!="unerror") {
			owned_text.text="";
			
			
		if(network_on!="NotReachable" && Screen.width>=1200 && Screen.width<1700) {
			guiText.font=biggerFont;
			guiText.text="Unlimited ammo for all\nSuper Ammo that you own.\n\nIn-App purchase.\nAlso removes all ads.";
			
		} else if(network_on!="NotReachable" && Screen.width>=1700) {
			guiText.font=hdFont;
			guiText.text="Unlimited ammo for all\nSuper Ammo that you own.\n\nIn-App purchase.\nAlso removes all ads.";
		}   
		
			
		// Widths from 1000 to 1199 keep whatever font the GUIText already has; a width of 800
		// falls to the next branch and gets medFont.
		if(network_on!="NotReachable" && Screen.width>=1000 && Screen.width<1200)  {
			guiText.text="Unlimited ammo for all\nSuper Ammo that you own.\n\nIn-App purchase.\nAlso removes all ads.";
		} else if(network_on!="NotReachable" && Screen.width>=600 && Screen.width<1000) {
			guiText.font=medFont;
			guiText.text="Unlimited ammo for all\nSuper Ammo that you own.\n\nIn-App purchase.\nAlso removes all ads.";
		}  else if(network_on!="NotReachable" && Screen.width<600) {
			guiText.font=smallFont;
			guiText.text="Unlimited ammo for all\nSuper Ammo that\nyou own.\n\nAlso removes all ads.";
		}	
		} else if(network_on!="NotReachable") {
			owned_text.text="OWNED";
			guiText.text="";	
		}
	}	
		
}
