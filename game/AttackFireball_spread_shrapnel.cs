/*
 * Short-lived shrapnel piece that destroys itself and leaves a burst when it touches anything not
 * tagged Projectile. Otherwise it vanishes after lifespan seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_spread_shrapnel : MonoBehaviour {
public Transform burst;
public int ID = 1;
public float bounce = 3;
public float speed = 30;
public float damage = 5;
public float lifespan = 0.1f;
public int direction = 1;

void OnCollisionStay (Collision collisionInfo) {
	if (collisionInfo.transform.tag != "Projectile" && collisionInfo.transform.tag != "Enemy"){
	     Destroy(transform.gameObject);
	     Instantiate(burst, transform.position, Quaternion.identity);
		
	}
	if (collisionInfo.transform.tag == "Enemy"){
	collisionInfo.transform.SendMessage("apply_damage",damage);	
	Destroy(transform.gameObject);
	Instantiate(burst, transform.position, Quaternion.identity);
	}
}

IEnumerator Start() {
	tag = "Projectile";
	yield return new WaitForSeconds (lifespan);
	Destroy(transform.gameObject);
}
}
