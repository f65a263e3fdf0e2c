/*
 * Drives an enemy pistol on the same plan as the machine gun, but caches the parent's AImovement
 * in Start and paces shots with a cooldown instead of one shot per second. Each TurretShoot
 * coroutine, started every frame of a firing second, either fires and starts the 0.8 s cooldown
 * or, if the cooldown is running, lowers it by one frame's deltaTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemygun : MonoBehaviour {

public Transform target;//passt
public Transform bulletPrefab;//passt
public Transform muzzleflash;//passt
public float speed = 1000;//passt
public object faireFeu;
public int cadence = 4;
public AudioClip gunshot;//passt
public float time_wait = 0.8f;
private float time_wait_count;
private AImovement badbean;
public void Start(){
	audio.clip = gunshot; 
	if (target == null) {
	GameObject player = GameObject.Find("KillerBean");
	target=player.transform;
	}
	// Start assumes the parent carries AImovement; Update reads this cached reference every frame.
	badbean = transform.parent.GetComponent(typeof(AImovement)) as AImovement;
}

public void Update () {
	if (badbean.direction == -1) {
		Vector3 angles = transform.eulerAngles;
		angles.y = -90;
		transform.eulerAngles = angles;
		} else {
		Vector3 angles = transform.eulerAngles;
		angles.y = 90;
		transform.eulerAngles = angles;
		}
	 if (badbean.current_mode ==aiStates.Attack) {
	 Quaternion direction= Quaternion.LookRotation(target.position - transform.position, Vector3.up);
	transform.rotation= Quaternion.Slerp(transform.rotation, direction, Time.deltaTime*4);
	int tick = (int)Time.time;
		// With cadence 4, seconds 0, 4 and 8 are quiet and the three seconds between each pair can
		// fire.
		int timing = tick%cadence;
		if (timing!=0 && ! Stuff.paused) {
		StartCoroutine(TurretShoot(tick));
		}
		}
	
}
	

public IEnumerator TurretShoot(object chrono){

	yield return new WaitForSeconds(0.17f);
	if (time_wait_count<=0) { 
	if (Stuff.volume_on) audio.Play();
    Transform startposition = transform.Find("shoot_from");
	
	Transform muzzlefire = (Transform) Instantiate(muzzleflash, startposition.position+new Vector3(0,0,-.2f), transform.rotation);
    Transform bullet = (Transform) Instantiate(bulletPrefab, startposition.position, Quaternion.identity);
    
    Physics.IgnoreLayerCollision (9, 2, true);
	Physics.IgnoreLayerCollision (9, 9, true);

	bullet.rigidbody.AddForce(transform.forward*speed);
	faireFeu = chrono;
	time_wait_count=time_wait;
	} else if (time_wait_count>0) { 
	time_wait_count = Mathf.Max(0, time_wait_count-Time.deltaTime);
	}
}
}
