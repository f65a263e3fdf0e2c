/*
 * Hides this object's renderer whenever Main is called.
 */
using UnityEngine;

[System.Serializable]
public class gunvisibility : MonoBehaviour {

	public void Main (){
		renderer.enabled = false;
	}
}
