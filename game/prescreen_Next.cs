/*
 * Draws a Next button two-thirds across the screen, 100 px above the bottom, that loads
 * next_level, and it also draws in the editor.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class prescreen_Next : MonoBehaviour
{
	public Font thefont;	
	public string next_level;
	
	void OnGUI()
	{
		GUI.skin.font = thefont;
		
		if (GUI.Button (new Rect ((Screen.width/3)+(Screen.width/3), Screen.height-100, 120, 40), "Next"))
			Application.LoadLevel (next_level);
	}
}
