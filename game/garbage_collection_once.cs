/*
 * Waits 0.3 s after the object starts, then forces one garbage collection.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class garbage_collection_once : MonoBehaviour{

	public IEnumerator Start (){
		yield return new WaitForSeconds (0.3f);
	System.GC.Collect();
	}

}
