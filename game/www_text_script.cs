/*
 * Shows Stuff.version_www in the attached GUIText once, at start.
 */
using UnityEngine;

[System.Serializable]
public class www_text_script : MonoBehaviour
{ 
	
	void Start() {
		
		guiText.text=""+Stuff.version_www;
		
	}
}
