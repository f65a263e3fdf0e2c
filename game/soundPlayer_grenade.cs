/*
 * Plays its sound on the first Update and spawns explosivePrefab on the second. It destroys itself
 * once the sound stops, and meanwhile sends apply_damage with 50 to each Enemy-tagged collider
 * staying in its trigger.
 */
using UnityEngine;
[System.Serializable]
public class soundPlayer_grenade : MonoBehaviour {
 public Transform explosivePrefab;
 private int frames;

 public void  Start (){
Physics.IgnoreLayerCollision(10, 8, true);
Physics.IgnoreLayerCollision(8, 8, true);
}

 public void  OnTriggerStay ( Collider collisionInfo  ){
float power = 50;
if (collisionInfo.transform.tag == "Enemy") {
collisionInfo.transform.SendMessage("apply_damage", power);
}
}

 public void  Update (){
// This check comes before the frames == 0 branch, so the explosion appears one Update after the
// sound starts, not in the same one.
if (frames == 1) {
Instantiate(explosivePrefab, transform.position, Quaternion.identity);
frames++;
}
if (frames == 0) {
audio.Play();
frames++;
}
if (! audio.isPlaying) {
Object.Destroy(gameObject);
}
}
}
