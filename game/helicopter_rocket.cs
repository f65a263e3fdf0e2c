/*
 * Drives a helicopter rocket launcher that always turns toward the KillerBean target and launches
 * while the player is inside the parent's trigger. It uses the same per-second firing check and
 * shared cooldown as the helicopter gun. The coroutine delay is the public yield_wait, and rockets
 * spawn with no muzzle flash.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class helicopter_rocket : MonoBehaviour {

public	Transform target;//passt
public	Transform bulletPrefab;//passt
	public	float speed = 1000;//passt
public	object faireFeu;
public	int cadence = 4;
public	AudioClip gunshot;//passt
public	float time_wait=0.8F;
public	float yield_wait;
private float time_wait_count;
private helicopter_canShoot parent;

public void Start (){
	audio.clip=gunshot; 
	if (target == null) {
		GameObject player = GameObject.Find("KillerBean");
		target=player.transform;
	}
	parent = transform.parent.GetComponent(typeof(helicopter_canShoot)) as helicopter_canShoot;
}

public void Update (){
		Quaternion direction=Quaternion.LookRotation(target.position - transform.position, Vector3.up);
		transform.rotation=Quaternion.Slerp(transform.rotation, direction, Time
	.deltaTime*4);
	var tick = (int)Time.time;
		var timing = tick%cadence;
		if (timing!=0 && parent.can_shoot) {
		StartCoroutine(TurretShoot(tick));
		}
}
	

public IEnumerator TurretShoot (object chrono){

	yield return new WaitForSeconds (yield_wait);
	if (time_wait_count<=0) { 
		if (Stuff.volume_on) audio.Play();
	Transform startposition= transform.Find("shoot_from");
	
	// Spawned with the launcher's rotation, unlike bullets, which use the identity rotation.
	Transform bullet= (Transform) Instantiate(bulletPrefab, startposition.position, transform.rotation);
	
	Physics.IgnoreLayerCollision (9, 2, true);
	Physics.IgnoreLayerCollision (9, 9, true);
	
	bullet.rigidbody.AddForce(transform.forward * speed);
	faireFeu = chrono;
	time_wait_count=time_wait;
	} else {time_wait_count = Mathf.Max (0, time_wait_count - Time.deltaTime);
		}
}
}
