/*
 * Fires bullets like sentry_gun_script, but from Update and in its current facing, without turning
 * toward target. Shots come time_wait seconds apart while a Player-tagged collider is in range.
 */
using UnityEngine;
[System.Serializable]
public class sentry_laser_script : MonoBehaviour {
 public Transform target;
 public Transform bulletPrefab;
 public Transform muzzleflash;
 public float speed;
 public int cadence;
 public AudioClip gunshot;
 public float time_wait;
 private float time_wait_count;
 public bool can_shoot;
 public  sentry_laser_script () {
speed= 1000f;
cadence= 4;
time_wait= 0.8f;
}

 public void  OnTriggerEnter ( Collider other  ){
if (other.transform.tag == "Player") {
can_shoot = true;
}
}
 public void  OnTriggerExit ( Collider other  ){
if (other.transform.tag == "Player") {
can_shoot = false;
}
}

 public void  Start (){
audio.clip = gunshot;
if (target == null) {
var tempTarget = GameObject.Find("KillerBean");
target= tempTarget.transform;
}
}

 public void  Update (){
// The else branch runs whenever either condition fails, so the cooldown keeps draining out of
// range. A player who re-enters after at least time_wait seconds is fired on immediately.
if (time_wait_count <= 0 && can_shoot) {
if (Stuff.volume_on == true) {
audio.Play();
}
var shootfrom = transform.Find("shoot_from");
Object.Instantiate(muzzleflash, shootfrom.position, transform.rotation);
var bullet = (Object.Instantiate(bulletPrefab, shootfrom.position, transform.rotation) as Transform);
bullet.rigidbody.AddForce((transform.forward * speed));
Physics.IgnoreLayerCollision(9, 13, true);
Physics.IgnoreLayerCollision(9, 9, true);
time_wait_count= time_wait;
}
else {
time_wait_count= Mathf.Max(0, (time_wait_count - Time.deltaTime));
}
}
}
