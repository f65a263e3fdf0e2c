/*
 * Drives a fireball that rewrites its velocity every frame to a fixed right-and-up course, tags
 * itself Projectile, and destroys itself after lifespan seconds. On touching anything not tagged
 * Projectile, a contact below, right or left of it replaces it with a rightinstance clone at its
 * position. Touching an Enemy also sends apply_damage with damage.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_shrapnel_right : MonoBehaviour {
public Transform rightinstance;
public int direction = 1;
public float bounce = 3;
public float speed = 3;
public float damage = 50;
public float lifespan = 2.5f;
private bool exploded;

void OnCollisionStay (Collision collisionInfo) {
	if (collisionInfo.transform.tag != "Projectile"){
		for (int i = 0; i < collisionInfo.contacts.Length; i++) {
			// This runs unless the contact lies at least 0.8 below the centre, so a contact only
			// 0.5 below passes. It then sets y velocity to bounce and swaps the object for a
			// clone.
			if (!(transform.position.y - collisionInfo.contacts[i].point.y >= 0.8f) && !exploded)
			{
				exploded = true;
				Vector3 velocity = rigidbody.velocity;
				velocity.y = bounce;
				rigidbody.velocity = velocity;
						Destroy(transform.gameObject);
	     Instantiate(rightinstance, transform.position, Quaternion.identity);
			}
			// This fires when the contact is more than 0.3 right of the centre. The next test is
			// the mirror case, more than 0.3 to the left.
			if (!(transform.position.x - collisionInfo.contacts[i].point.x >= -0.3f) && !exploded)
			{
				exploded = true;
						Destroy(transform.gameObject);
	     Instantiate(rightinstance, transform.position, Quaternion.identity);		
			}
			if (!(transform.position.x - collisionInfo.contacts[i].point.x <= 0.3f) && !exploded)
			{
				exploded = true;
						Destroy(transform.gameObject);
	     Instantiate(rightinstance, transform.position, Quaternion.identity);
			}
	}
}
if (collisionInfo.transform.tag == "Enemy"){
	collisionInfo.transform.SendMessage("apply_damage",damage);	
	Destroy(transform.gameObject);
	if (exploded) return;
	exploded = true;
	Instantiate(rightinstance, transform.position, Quaternion.identity);
	}

}

void Update () {
// Both axes are overwritten each frame, so gravity never bends the path. With speed 3 the velocity
// is x = 3 and y = 1.
Vector3 velocity = rigidbody.velocity;
velocity.x = speed;
rigidbody.velocity = velocity;
velocity = rigidbody.velocity;
velocity.y = speed/3;
rigidbody.velocity = velocity;
}

IEnumerator Start() {
	tag = "Projectile";
	yield return new WaitForSeconds (lifespan);
	Destroy(transform.gameObject);
}
}
