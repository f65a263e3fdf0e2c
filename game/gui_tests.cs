/*
 * Draws two controls at fixed pixel positions on every OnGUI call. The first is a toggle drawn
 * with mySkin, and the second is a plain button drawn with the default skin.
 */
using UnityEngine;

/// <summary>
/// This script shows how to apply a GUI skin to a set of GUI controls.
/// </summary>
[System.Serializable]
public class gui_tests : MonoBehaviour
{
	
	public GUISkin mySkin;
	
	/// <summary>
	/// Keeps the toggle's state between OnGUI calls; GUI.Toggle returns the new value after a
	/// click.
	/// </summary>
	public bool toggle = true;
	void OnGUI ()
	{
		GUI.skin = mySkin;
		
		// This toggle is drawn in the button style of the skin set above
		toggle = GUI.Toggle(new Rect(10,10,150,20), toggle, "Skinned Button", "button");
		
		GUI.skin = null;
		
		// This button will use the default GUI skin,
		// not the one we used previously.
		GUI.Button(new Rect(10,35,150,20), "Built-in Button");
	}
	
}
