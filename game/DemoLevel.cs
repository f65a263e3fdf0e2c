/*
 * Draws two buttons along the bottom screen edge, and each click loads a test scene by name.
 */
using UnityEngine;

[System.Serializable]
public class DemoLevel : MonoBehaviour {
void OnGUI () { 
    if( GUI.Button( new Rect(10, Screen.height -35, 100, 25 ), "Block Level")) {
        Application.LoadLevel( "testscene" );
    }
    if( GUI.Button( new Rect(120, Screen.height -35, 150, 25 ), "RageSpline Level")) {
        Application.LoadLevel( "testsceneragespline" );
    }
}
}
