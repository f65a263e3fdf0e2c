/*
 * Forces a full garbage collection on every thirtieth rendered frame.
 */
using UnityEngine;

[System.Serializable]
public class garbage_collection : MonoBehaviour{

public void Update (){
	if (UnityEngine.Time.frameCount % 30 == 0){
	System.GC.Collect();
	}
}
}
