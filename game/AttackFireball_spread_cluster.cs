/*
 * Performs the same five-way split as the plain spread, but with a steeper fan of 0.4 and 0.2
 * vertical. It also adds a fixed 0.2 upward push to every clone's force, then destroys itself
 * after lifespan seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_spread_cluster : MonoBehaviour {
public Transform right1;
public Transform right2;
public Transform right3;
public Transform right4;
public Transform right5;
public int direction = 1;
public float speed = 3;
public float lifespan = 0.1f;
private Transform rightA;
private Transform rightB;
private Transform rightC;
private Transform rightD;
private Transform rightE;
IEnumerator Start() {
	tag = "Projectile";
	// The comparison is exact, so a y rotation of 180, or any angle not exactly 0 or 90, yields
	// -1.
	if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
	rightA = (Transform)Instantiate(right1,transform.position,Quaternion.identity);
	rightB = (Transform)Instantiate(right2,transform.position,Quaternion.identity);
	rightC = (Transform)Instantiate(right3,transform.position,Quaternion.identity);
	rightD = (Transform)Instantiate(right4,transform.position,Quaternion.identity);
	rightE = (Transform)Instantiate(right5,transform.position,Quaternion.identity);

	
 	 // These calls switch off collisions scene-wide for layer 8 with itself and with layer 10, and
 	 // the setting persists.
 	 Physics.IgnoreLayerCollision(8,8,true);
 	 Physics.IgnoreLayerCollision(8,10,true);

	// The 0.2 lift is added after scaling, so direction never flips it. With speed 3 and direction
	// -1, the first clone gets (-2.4, -1.2 + 0.2, 0) = (-2.4, -1.0, 0).
	rightA.rigidbody.AddForce(new Vector3( 0.8f,0.4f,0)*(speed*direction) + new Vector3( 0,0.2f,0));
	rightB.rigidbody.AddForce(new Vector3( 0.9f,0.2f,0)*(speed*direction) + new Vector3( 0,0.2f,0));
	rightC.rigidbody.AddForce(new Vector3( 1,0,0)*(speed*direction) + new Vector3( 0,0.2f,0));
	rightD.rigidbody.AddForce(new Vector3( 0.9f,-0.2f,0)*(speed*direction) + new Vector3( 0,0.2f,0));
	rightE.rigidbody.AddForce(new Vector3( 0.8f,-0.4f,0)*(speed*direction) + new Vector3( 0,0.2f,0));

	yield return new WaitForSeconds (lifespan);
	Destroy(transform.gameObject);
}
}
