/*
 * Chooses this GUIText's font from the screen width in Awake, in three bands, and leaves the
 * inspector font for widths 600 to 999.
 */
using System;
using UnityEngine;

[Serializable]
public class screensize_textScript_tablet : MonoBehaviour
{
	public Font smallFont;
	
	public Font tabletFont;
	
	public Font hdFont;
	
	public screensize_textScript_tablet() {}
	
	public virtual void Awake()
	{
		if (UnityEngine.Screen.width < 600)
		{
			gameObject.guiText.font = smallFont;
		}
		if (UnityEngine.Screen.width >= 1000 && UnityEngine.Screen.width < 1700)
		{
			gameObject.guiText.font = tabletFont;
		}
		// From 1700 pixels up, hdFont is used if assigned and tabletFont otherwise.
		if (UnityEngine.Screen.width >= 1700)
		{
			if (hdFont != null)
			{
				gameObject.guiText.font = hdFont;
			}
			else
			{
				gameObject.guiText.font = tabletFont;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
