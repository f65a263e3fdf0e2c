/*
 * Once this object drops below y = -20, puts it back at (0, 2, 0) by setting y, x and z in turn.
 */
using UnityEngine;

[System.Serializable]
public class Respawn : MonoBehaviour
{
	static public bool MS=true;
	
	public string myVar = "hello";
	
	void Update() {
		
		if(transform.position.y<-20) {
			Vector3 v = transform.position;
			v.y = 2;
			transform.position = v;
			
			Vector3 v1 = transform.position;
			v1.x = 0;
			transform.position = v1;
			
			Vector3 v2 = transform.position;
			v2.z = 0;
			transform.position = v2;
			
		}
	}
	
	
}
