/*
 * Swaps this GUIText's font in Awake: smallFont below 600 pixels wide, and bigFont above 1600 if
 * it is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class screensize_textScript : MonoBehaviour
{
	public Font smallFont;
	
	public Font bigFont;
	
	public screensize_textScript() {}
	
	public virtual void Awake()
	{
		if (UnityEngine.Screen.width < 600)
		{
			gameObject.guiText.font = smallFont;
		}
		// Widths from 600 to 1600 keep the font set in the inspector.
		if (UnityEngine.Screen.width > 1600 && bigFont != null)
		{
			gameObject.guiText.font = bigFont;
		}
	}
	
	public virtual void Main()
	{
	}
}
