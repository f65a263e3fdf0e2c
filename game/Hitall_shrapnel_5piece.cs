/*
 * Shrapnel piece whose ID picks one of seven fixed velocities, reapplied every frame. It damages
 * whatever it touches and replaces itself with a burst, or vanishes after lifespan seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Hitall_shrapnel_5piece : MonoBehaviour {
public Transform burst;
public int ID = 1;
public float bounce = 3;
public float speed = 30;
public float damage = 50;
public float lifespan = 0.1f;

void OnCollisionStay (Collision collisionInfo) {
		// There is no tag check, so anything touched, including ground or other projectiles, is
		// sent apply_damage.
		collisionInfo.transform.SendMessage("apply_damage",damage);	
		Destroy(transform.gameObject);
		Instantiate(burst, transform.position, Quaternion.identity);
}

void Update () {
// An ID outside 1 to 7 leaves velocity untouched, so the piece moves under physics alone.
int ID2 = ID;
Vector3 velocity;
// With speed 30, ID 1 moves left at 30 and up at 3.75. ID 5 is its mirror to the right.
if (ID2 == 1){
float x = speed* -1;
velocity = rigidbody.velocity;
velocity.x = x;
rigidbody.velocity = velocity;
float y = speed/8;
velocity = rigidbody.velocity;
velocity.y = y;
rigidbody.velocity = velocity;
}

if (ID2 == 2){
// IDs 2 and 4 go up-left and up-right: speed 30 gives x = ∓20 and y = 25.
float x2 = speed/1.5f* -1;
velocity = rigidbody.velocity;
velocity.x = x2;
rigidbody.velocity = velocity;
float y2 = speed/1.2f;
velocity = rigidbody.velocity;
velocity.y = y2;
rigidbody.velocity = velocity;
}

if (ID2 == 3){
// ID 3 sets only y, so it rises at speed and keeps whatever x it already has.
float y3 = speed;
velocity = rigidbody.velocity;
velocity.y = y3;
rigidbody.velocity = velocity;
}

if (ID2 == 4){
float x4 = speed/1.5f;
velocity = rigidbody.velocity;
velocity.x = x4;
rigidbody.velocity = velocity;
float y4 = speed/1.2f;
velocity = rigidbody.velocity;
velocity.y = y4;
rigidbody.velocity = velocity;
}

if (ID2 == 5){
float x5 = speed;
velocity = rigidbody.velocity;
velocity.x = x5;
rigidbody.velocity = velocity;
float y5 = speed/8;
velocity = rigidbody.velocity;
velocity.y = y5;
rigidbody.velocity = velocity;
}

if (ID2 == 6){
// IDs 6 and 7 dive down-left and down-right: speed 30 gives x = ∓30 and y = -36.
float x6 = speed*-1;
velocity = rigidbody.velocity;
velocity.x = x6;
rigidbody.velocity = velocity;
float y6 = speed*-1.2f;
velocity = rigidbody.velocity;
velocity.y = y6;
rigidbody.velocity = velocity;
}

if (ID2 == 7){
float x7 = speed;
velocity = rigidbody.velocity;
velocity.x = x7;
rigidbody.velocity = velocity;
float y7 = speed*-1.2f;
velocity = rigidbody.velocity;
velocity.y = y7;
rigidbody.velocity = velocity;
}
}
IEnumerator Start() {
	tag = "Projectile";
	yield return new WaitForSeconds (lifespan);
	Destroy(transform.gameObject);
}
}
