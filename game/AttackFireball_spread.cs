/*
 * Splits into five fireballs at spawn by cloning right1 to right5 at its own position and giving
 * each one force along a fan. It then destroys itself after lifespan seconds. Facing picks the
 * side: a y rotation of exactly 0 or 90 gives direction 1, and any other angle gives -1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_spread : MonoBehaviour {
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
	if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
	rightA = (Transform)Instantiate(right1,transform.position,Quaternion.identity);
	rightB = (Transform)Instantiate(right2,transform.position,Quaternion.identity);
	rightC = (Transform)Instantiate(right3,transform.position,Quaternion.identity);
	rightD = (Transform)Instantiate(right4,transform.position,Quaternion.identity);
	rightE = (Transform)Instantiate(right5,transform.position,Quaternion.identity);

	
 	 // IgnoreLayerCollision changes the scene-wide physics settings. Layer 8 stops colliding with
 	 // itself and with layer 10 for every object, and the change persists after this object is
 	 // gone.
 	 Physics.IgnoreLayerCollision(8,8,true);
 	 Physics.IgnoreLayerCollision(8,10,true);

	// Each force is the fan vector times speed*direction, so a negative direction flips y as well.
	// With speed 3 and direction -1, the first clone gets (-2.4, -0.9, 0).
	rightA.rigidbody.AddForce(new Vector3( 0.8f,0.3f,0)*(speed*direction));
	rightB.rigidbody.AddForce(new Vector3( 0.9f,0.15f,0)*(speed*direction));
	rightC.rigidbody.AddForce(new Vector3( 1,0,0)*(speed*direction));
	rightD.rigidbody.AddForce(new Vector3( 0.9f,-0.15f,0)*(speed*direction));
	rightE.rigidbody.AddForce(new Vector3( 0.8f,-0.3f,0)*(speed*direction));

	yield return new WaitForSeconds (lifespan);
	Destroy(transform.gameObject);
}
}
