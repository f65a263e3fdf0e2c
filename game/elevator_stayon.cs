/*
 * Parents any entering collider to this object, whatever its tag, and unparents it on exit.
 */
using UnityEngine;

[System.Serializable]
public class elevator_stayon : MonoBehaviour {
	
 	public void OnTriggerEnter (UnityEngine.Collider other){
			other.transform.parent = gameObject.transform;
	}

	public void OnTriggerExit (UnityEngine.Collider other){
			other.transform.parent = null;
	}

}
