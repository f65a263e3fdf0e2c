/*
 * Writes the description text for earning coins into this GUIText on the first online frame, then
 * stops. The font and line breaks come from the screen width band. While offline, nothing is ever
 * written, because network_on is read only in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class weaponstore_descrip_Earn : MonoBehaviour
{
	public bool text_displayed;
	
	public string network_on;
	
	public Font smallFont;
	
	public Font biggerFont;
	
	public Font hdFont;
	
	public weaponstore_descrip_Earn() {}
	
	public virtual void Awake()
	{
		network_on = string.Empty + Application.internetReachability;
	}
	
	public virtual void Update()
	{
		// From 1200 to 1699 pixels wide, biggerFont is used; on a 1280 pixel screen, this branch
		// is taken. The text_displayed latch keeps this and every later branch from running again.
		if (network_on != "NotReachable" && !text_displayed && UnityEngine.Screen.width >= 1200 && UnityEngine.Screen.width < 1700)
		{
			guiText.font = biggerFont;
			guiText.text = "Earn virtual Gold Coins \nby completing free offers.";
			text_displayed = true;
		}
		else
		{
			if (network_on != "NotReachable" && !text_displayed && UnityEngine.Screen.width >= 1700)
			{
				guiText.font = hdFont;
				guiText.text = "Earn virtual Gold Coins \nby completing free offers.";
				text_displayed = true;
			}
			else
			{
				// From 600 to 1199 pixels wide, the inspector font is kept and only the text is
				// set.
				if (network_on != "NotReachable" && !text_displayed && UnityEngine.Screen.width >= 600 && UnityEngine.Screen.width < 1200)
				{
					guiText.text = "Earn virtual Gold Coins \nby completing free offers.";
					text_displayed = true;
				}
				else
				{
					// Below 600 pixels, smallFont is used and the text is broken into three
					// shorter lines to fit.
					if (network_on != "NotReachable" && !text_displayed && UnityEngine.Screen.width < 600)
					{
						guiText.font = smallFont;
						guiText.text = "Earn virtual Gold\nCoins by completing\nfree offers.";
						text_displayed = true;
					}
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
