/*
 * Restarts the level stored in Stuff.lastlevel when touched, first zeroing the per-level death and
 * kill counters so the retry begins with fresh counts.
 */
using UnityEngine;

public class tryagainScript : MonoBehaviour {
 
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
		       Stuff.level_deaths = 0;
		       Stuff.level_kills = 0;
		       Application.LoadLevel(Stuff.lastlevel);
		    }
	        ++i;
	     }
	}
}
