/*
 * Sets the attached GUIText to 0 in Awake.
 */
using UnityEngine;

[System.Serializable]
public class count : MonoBehaviour
{ 

	void Awake () {
		
		guiText.text=""+0;
		
	}
}
