/*
 * Saves Stuff.myweapon to a text file through EasySave when the GUITexture is touched, then writes
 * a confirmation into the object named gui_text.
 */
using UnityEngine;

public class saveScript : MonoBehaviour {
 
 	private GUITexture gui;
	
	// Use this for initialization
	public void Start () {
		gui = (GUITexture)GetComponent(typeof(GUITexture));
	}
	
	public void Update ()
	{
	    int i = 0;
	    while (i < Input.touchCount)
	    {
	        Touch touch = Input.GetTouch(i);
	        // ### Do something with the touch ###
	        if( gui.HitTest( touch.position ) == true )
		    {
			   EasySave.saveString(Stuff.myweapon, "KBGameSaves/KBgamesave.txt");
			   // If no object named gui_text exists, this line throws a NullReferenceException
			   // after the save has already been written.
			   GameObject.Find("gui_text").guiText.text = "you saved: " + Stuff.myweapon;
		    }
	        ++i;
	     }
	}
}
