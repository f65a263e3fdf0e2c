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
Vector3 velocity;
// With speed 30, ID 1 moves left at 30 and up at 3.75. ID 5 is its mirror to the right.
if (ID == 1){
velocity = rigidbody.velocity;
velocity.x = speed* -1;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed/8;
rigidbody.velocity = velocity;
}

if (ID == 2){
// IDs 2 and 4 go up-left and up-right: speed 30 gives x = ∓20 and y = 25.
velocity = rigidbody.velocity;
velocity.x = speed/1.5f* -1;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed/1.2f;
rigidbody.velocity = velocity;
}

if (ID == 3){
// ID 3 sets only y, so it rises at speed and keeps whatever x it already has.
velocity = rigidbody.velocity;
velocity.y = speed;
rigidbody.velocity = velocity;
}

if (ID == 4){
velocity = rigidbody.velocity;
velocity.x = speed/1.5f;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed/1.2f;
rigidbody.velocity = velocity;
}

if (ID == 5){
velocity = rigidbody.velocity;
velocity.x = speed;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed/8;
rigidbody.velocity = velocity;
}

if (ID == 6){
// IDs 6 and 7 dive down-left and down-right: speed 30 gives x = ∓30 and y = -36.
velocity = rigidbody.velocity;
velocity.x = speed*-1;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed*-1.2f;
rigidbody.velocity = velocity;
}

if (ID == 7){
velocity = rigidbody.velocity;
velocity.x = speed;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed*-1.2f;
rigidbody.velocity = velocity;
}
}
IEnumerator Start() {
	tag = "Projectile";
	yield return new WaitForSeconds (lifespan);
	Destroy(transform.gameObject);
}
}
