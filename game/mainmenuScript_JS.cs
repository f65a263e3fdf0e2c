/*
 * Draws a Main Menu button near the bottom centre that loads the Menu scene; it also draws in edit
 * mode.
 */
using UnityEngine;
[ExecuteInEditMode]
[System.Serializable]
public class mainmenuScript_JS : MonoBehaviour {
 public Font thefont;

 public void  OnGUI (){
GUI.skin.font = thefont;
if (GUI.Button(new Rect((Screen.width / 2 - 90), (Screen.height - 100), 170, 40), "Main Menu")) {
Application.LoadLevel("Menu");
}
}
}
