/*
 * Loads the MusicInit scene as soon as this object starts.
 */
using UnityEngine;

[System.Serializable]
public class loadMusicLevel : MonoBehaviour
{
	void Start()
	{		
		
		Application.LoadLevel("MusicInit");
	}
}
