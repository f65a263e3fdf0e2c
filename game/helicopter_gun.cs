/*
 * Drives the helicopter's gun, which aims and fires at the KillerBean target only once the parent
 * helicopter_canShoot has enabled it and while the player is inside its trigger. Update starts a
 * TurretShoot coroutine each frame of a firing second. Each coroutine either fires and starts the
 * cooldown or, if the cooldown is running, lowers it by one frame's deltaTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class helicopter_gun : MonoBehaviour {

public Transform target;//passt
public Transform bulletPrefab;//passt
public Transform muzzleflash;//passt
public float speed = 1000;//passt
public object faireFeu;
public int cadence = 4;
public AudioClip gunshot;//passt
public float time_wait=0.8F;
private float time_wait_count;
private helicopter_canShoot parent;

public void Start (){
	audio.clip=gunshot; 
	if (target == null) {
			GameObject player = GameObject.Find("KillerBean");
			target=player.transform;
	}
	parent = transform.parent.GetComponent(typeof(helicopter_canShoot)) as helicopter_canShoot;
	// Sets the starting yaw to 180 degrees; Update only turns it toward the target once
	// gun_enabled is set.
	Vector3 angles = transform.eulerAngles;
	angles.y = 180;
	transform.eulerAngles = angles;
}

public void Update (){
	if (parent.gun_enabled) {
		Quaternion direction=Quaternion.LookRotation(target.position - transform.position, Vector3.up);
		transform.rotation=Quaternion.Slerp(transform.rotation, direction, Time
	.deltaTime*4);
	}
	var tick = (int)Time.time;
		var timing = tick%cadence;
		if (timing!=0 && parent.can_shoot && parent.gun_enabled) {
		StartCoroutine(TurretShoot(tick));
		}
}
	

public IEnumerator TurretShoot (object chrono){
	yield return new WaitForSeconds (0.3f);
	
		if (time_wait_count<=0) { 
			if (Stuff.volume_on) audio.Play();
	Transform startposition = transform.Find("shoot_from");
	
	// Unlike the enemy guns, the flash spawns at the muzzle point with no offset.
	Transform muzzlefire = (Transform) Instantiate(muzzleflash, startposition.position, transform.rotation);
	Transform bullet = (Transform) Instantiate(bulletPrefab, startposition.position, Quaternion.identity);
	
	Physics.IgnoreLayerCollision (9, 2, true);
	Physics.IgnoreLayerCollision (9, 9, true);
	
	bullet.rigidbody.AddForce(transform.forward * speed);
	faireFeu = chrono;
	time_wait_count=time_wait;
	} else {time_wait_count = Mathf.Max (0, time_wait_count - Time.deltaTime);
		}
}
}
