/*
 * Shows the Weapons Pack store description in a GUIText, with the font and wording chosen by
 * screen width. Once Stuff.bonus_items[3] reads "bought", it blanks that text and shows OWNED in
 * owned_text instead. The network state is read once in Awake, and no text changes while it was
 * NotReachable.
 */
using UnityEngine;

[System.Serializable]
public class weaponstore_descrip_pack : MonoBehaviour
{
	public string network_on;
	
	
	public Font smallFont;
	public Font medFont;
	public Font biggerFont;
	public Font hdFont;
	public GUIText owned_text;
	void Awake() {
		
		
		
		// Kept as the enum's name string and never refreshed, so a connection gained or lost after
		// load is not seen.
		network_on=""+Application.internetReachability;
		
	}
	
	void Update()
    	{
		
		if(Stuff.bonus_items[3]!="bought") {
			
			owned_text.text="";
		if(network_on!="NotReachable" && Screen.width>=1200 && Screen.width<1700) {
			guiText.font=biggerFont;
			guiText.text="Weapons Pack contains every\nSuper Ammo and Power Up\navailable.\n\nIn-App purchase.\nAlso removes all ads.";
			
		} else if(network_on!="NotReachable" && Screen.width>=1700) {
			guiText.font=hdFont;
			guiText.text="Weapons Pack contains every\nSuper Ammo and Power Up\navailable.\n\nIn-App purchase.\nAlso removes all ads.";
			
			}
			
		// At 1000 to 1199 the font set earlier is left in place; below 1000 the text is rewrapped
		// into shorter lines, and below 600 the purchase line is dropped.
		if(network_on!="NotReachable" && Screen.width>=1000 && Screen.width<1200)  {
			guiText.text="Weapons Pack contains every\nSuper Ammo and Power Up\navailable.\n\nIn-App purchase.\nAlso removes all ads.";
		} else if(network_on!="NotReachable" && Screen.width>=600 && Screen.width<1000) {
			guiText.font=medFont;
			guiText.text="The Weapons Pack\ncontains every\nSuper Ammo and\nPower Up available.\n\nIn-App purchase.\nAlso removes all ads.";
		}  else if(network_on!="NotReachable" && Screen.width<600) {
			guiText.font=smallFont;
			guiText.text="The Weapons Pack\ncontains every\nSuper Ammo and\nPower Up available.\n\nAlso removes all ads.";
		}	
		} else if(network_on!="NotReachable") {
		owned_text.text="OWNED";
		guiText.text="";	
		}
	}	
		
}
