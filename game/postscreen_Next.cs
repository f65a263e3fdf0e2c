/*
 * Draws a Next button two-thirds across the screen, 100 px above the bottom. A click zeroes the
 * level's deaths and kills, then loads next_level.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class postscreen_Next : MonoBehaviour
{
	public Font thefont;	
	public string next_level;
	
	void OnGUI()
	{
		GUI.skin.font = thefont;
		
		if (GUI.Button (new Rect ((Screen.width/3)+(Screen.width/3), Screen.height-100, 120, 40), "Next"))
		{
			Stuff.level_deaths = 0;
			Stuff.level_kills = 0;
			Application.LoadLevel (next_level);
		}
	}
}
