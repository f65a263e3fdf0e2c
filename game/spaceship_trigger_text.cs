/*
 * The first Player-tagged collider to enter shows the Text_destroyer GUI text, and text_found
 * blocks any repeat.
 */
using UnityEngine;

[System.Serializable]
public class spaceship_trigger_text : MonoBehaviour
{	
		public bool text_found = false;
	
	public void OnTriggerEnter(Collider other)
	{		
		if (text_found == false && other.transform.tag == "Player")
		{
			GameObject.Find("Text_destroyer").guiText.enabled = true;
			text_found = true;
		}
	}
}
