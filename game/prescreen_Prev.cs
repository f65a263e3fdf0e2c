/*
 * Draws a Prev button a ninth of the way across the screen, 100 px above the bottom, that loads
 * prev_level.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class prescreen_Prev : MonoBehaviour
{
	public Font thefont;	
	public string prev_level;
	
	void OnGUI()
	{
		GUI.skin.font = thefont;
		
		if (GUI.Button (new Rect ((Screen.width/9), Screen.height-100, 120, 40), "Prev"))
			Application.LoadLevel (prev_level);
	}
}
