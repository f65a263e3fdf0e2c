/*
 * Drives an enemy turret that alternates two bullets with one grenade, using the same facing,
 * aiming and firing-second logic as the other enemy guns. TurretShoot shares time_wait_count and
 * shot_count across all its running coroutines. A coroutine fires only when the cooldown is zero,
 * and any that find it still running shorten it by one frame's deltaTime instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemygrenade : MonoBehaviour {

public Transform target;//passt
public Transform bulletPrefab;//passt
public Transform muzzleflash;//passt
public Transform grenadePrefab;//passt
public Transform smokeflash;//passt
public float speed = 1000;//passt
public object faireFeu;
public int cadence = 2;
public AudioClip gunshot;//passt
public AudioClip grenadeshot;//passt
public float time_wait = 0.7f;
private float time_wait_count;
private int shot_count;

public void Start(){
	// Unlike the other guns, this always replaces any target set in the editor.
	GameObject player = GameObject.Find("KillerBean");
	target=player.transform;
}

public void Update () {
	if ((transform.parent.GetComponent(typeof(AImovement)) as AImovement).direction == -1) {
		Vector3 angles = transform.eulerAngles;
		angles.y = -90;
		transform.eulerAngles = angles;
		} else {
		Vector3 angles = transform.eulerAngles;
		angles.y = 90;
		transform.eulerAngles = angles;
		}
	 if ((transform.parent.GetComponent(typeof(AImovement)) as AImovement).current_mode ==aiStates.Attack) {
	 Quaternion direction= Quaternion.LookRotation(target.position - transform.position, Vector3.up);
	transform.rotation= Quaternion.Slerp(transform.rotation, direction, Time.deltaTime*4);
	int tick = (int)Time.time;
		// With cadence 2, odd seconds fire and even seconds are quiet.
		int timing = tick%cadence;
		if (timing!=0 && ! Stuff.paused) {
		StartCoroutine(TurretShoot(tick));
		}
		}
	
}
	

public IEnumerator TurretShoot(object chrono){

	yield return new WaitForSeconds(0.15f);
    Transform startposition = transform.Find("shoot_from");
    
    	// Counts 0 and 1 fire bullets; the third eligible shot, at count 2, is a grenade and
    	// resets the count, so the pattern is bullet, bullet, grenade.
    	if (time_wait_count<=0 && shot_count<2) { 
    	if (Stuff.volume_on) {
    	audio.clip=gunshot;
    	audio.Play();
    	}
	Transform muzzlefire = (Transform) Instantiate(muzzleflash, startposition.position+new Vector3(0,0,-.2f), transform.rotation);
    Transform bullet = (Transform) Instantiate(bulletPrefab, startposition.position, Quaternion.identity);
    
    Physics.IgnoreLayerCollision (9, 2, true);
	Physics.IgnoreLayerCollision (9, 9, true);

	bullet.rigidbody.AddForce(transform.forward*speed);
	faireFeu = chrono;
	time_wait_count=time_wait;
	shot_count+=1;
	} else if (time_wait_count<=0 && shot_count>=2) { 
	    	if (Stuff.volume_on) {
    	audio.clip=grenadeshot;
    	audio.Play();
    	}
	Transform grenadesmoke = (Transform) Instantiate(smokeflash, startposition.position+new Vector3(0,0,-.2f), transform.rotation);
    Transform grenade = (Transform) Instantiate(grenadePrefab, startposition.position, Quaternion.identity);
    
    Physics.IgnoreLayerCollision (9, 2, true);
	Physics.IgnoreLayerCollision (9, 9, true);

	// The grenade leaves at half the bullet force, 500 with the default speed, plus a small
	// downward push.
	grenade.rigidbody.AddForce(transform.forward*speed/2);
		grenade.rigidbody.AddForce(new Vector3 (0,-50,0));
	faireFeu = chrono; 
	time_wait_count=time_wait;
	shot_count=0;
	}  else if (time_wait_count>0) { 
	time_wait_count = Mathf.Max(0, time_wait_count-Time.deltaTime);
	}
}
}
