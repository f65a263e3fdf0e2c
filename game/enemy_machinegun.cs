/*
 * Drives an enemy machine gun whose AImovement sits on the parent. Update faces it along the
 * walking direction and, in Attack mode, turns it toward the KillerBean target and starts a
 * TurretShoot coroutine every unpaused frame of a firing second. faireFeu keeps the last second
 * that fired, so only one coroutine per second shoots.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemy_machinegun : MonoBehaviour {

public Transform target;//passt
public Transform bulletPrefab;//passt
public Transform muzzleflash;//passt
public float speed = 1500;//passt
public object faireFeu;
public int cadence = 3;
public AudioClip gunshot;//passt

public void Start(){
	audio.clip = gunshot; 
	if (target == null) {
	GameObject player = GameObject.Find("KillerBean");
	target=player.transform;
	}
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
		// Whole seconds divisible by cadence are quiet: with cadence 3, seconds 1, 2, 4 and 5
		// fire, while 0, 3 and 6 do not.
		int timing = tick%cadence;
		if (timing!=0 && ! Stuff.paused) {
		StartCoroutine(TurretShoot(tick));
		}
		}
	
}
	

public IEnumerator TurretShoot(object chrono){

	yield return new WaitForSeconds(0.15f);
	if (!object.Equals(chrono, faireFeu) && !Stuff.paused) {
	// Set before the 0.1 s wait so coroutines resuming during it see the same boxed second and
	// skip.
	faireFeu = chrono;
	if (Stuff.volume_on) audio.Play();
	yield return new WaitForSeconds(0.1f);
    Transform startposition = transform.Find("shoot_from");
   
	Transform muzzlefire = (Transform) Instantiate(muzzleflash, startposition.position+new Vector3(0,0,-.2f), transform.rotation);
    Transform bullet = (Transform) Instantiate(bulletPrefab, startposition.position, Quaternion.identity);
    
    Physics.IgnoreLayerCollision (9, 2, true);
	Physics.IgnoreLayerCollision (9, 9, true);

	bullet.rigidbody.AddForce(transform.forward*speed);
	}
}
}
