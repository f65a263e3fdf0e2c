/*
 * Waits 0.4 seconds after start, then loads the Menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadMenuLevel : MonoBehaviour
{
	public bool ready = false;
	
	IEnumerator Start()
	{
		
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("Menu");
	}
}
