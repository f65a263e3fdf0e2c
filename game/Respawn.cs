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
			int y = 2;
			Vector3 v = transform.position;
			v.y = y;
			transform.position = v;
			
			int x = 0;
			Vector3 v1 = transform.position;
			v1.x = x;
			transform.position = v1;
			
			int z = 0;
			Vector3 v2 = transform.position;
			v2.z = z;
			transform.position = v2;
			
		}
	}
	
	
}
