/*
 * Each frame, picks the health bar texture for the GUI_health object from the static HEALTH value,
 * which every script shares, in steps of ten.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{ 
	
	public Texture2D h00;
	public Texture2D h10;
	public Texture2D h20;
	public Texture2D h30;
	public Texture2D h40;
	public Texture2D h50;
	public Texture2D h60;
	public Texture2D h70;
	public Texture2D h80;
	
	static public int HEALTH=80;
	
	void Update() {
		// Looked up by name every frame; if no object has that name, GUI is null and the texture
		// write throws.
		GameObject GUI=GameObject.Find("GUI_health");
		
		// Branches are tested from the top down, so each texture covers a ten-point band: HEALTH
		// 45 fails >50, passes >40 and shows h50.
		if(HEALTH>70) {
			GUI.guiTexture.texture=h80;
			
		} else if(HEALTH>60) {
			GUI.guiTexture.texture=h70;
			
		} else if(HEALTH>50) {
			GUI.guiTexture.texture=h60;
			
		} else if(HEALTH>40) {
			GUI.guiTexture.texture=h50;
			
		} else if(HEALTH>30) {
			GUI.guiTexture.texture=h40;
			
		} else if(HEALTH>20) {
			GUI.guiTexture.texture=h30;
			
		} else if(HEALTH>10) {
			GUI.guiTexture.texture=h20;
			
		} else if(HEALTH>0) {
			GUI.guiTexture.texture=h10;
		} else if(HEALTH<=0) {
			GUI.guiTexture.texture=h00;
		}
		
	}
	
}
