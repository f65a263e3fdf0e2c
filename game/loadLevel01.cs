/*
 * Main loads the level01 scene.
 */
using UnityEngine;

[System.Serializable]
public class loadLevel01 : MonoBehaviour
{
	void Main()
	{
		Application.LoadLevel ("level01");
	}
}
