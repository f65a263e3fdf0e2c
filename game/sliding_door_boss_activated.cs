/*
 * Slides the object from start_postion toward floor1 once the player has touched its trigger and
 * boss_dead is true. Lerp uses currentTime × speed, so a leg takes 1/speed seconds, about 0.67 s
 * at 1.5. The at_start and at_floor1 flags choose the leg, and the return leg runs only while both
 * are false.
 */
using UnityEngine;
[System.Serializable]
public class sliding_door_boss_activated : MonoBehaviour {
 private bool activated;
 private float currentTime;
 private bool moving;
 public float speed;
 public Vector3 start_postion;
 public Vector3 floor1;
 public bool boss_dead;
 private bool at_start;
 private bool at_floor1;
 public  sliding_door_boss_activated () {
speed= 1.5f;
start_postion= new Vector3(0, -3.209566f, 0);
floor1= new Vector3(0, 1.714567f, 0);
at_start= true;
}

 public void  Start (){
Physics.IgnoreLayerCollision(14, 14, true);
// Start replaces the scene placement with start_postion in world coordinates.
transform.position= start_postion;
}

 public void  OnTriggerEnter ( Collider other  ){
if (other.transform.tag == "Player") {
System.GC.Collect();
activated= true;
if (! moving) {
// currentTime is reset only when not already moving, so re-entering mid-travel does not restart
// the leg.
currentTime= 0;
}
}
}
 public void  OnTriggerStay ( Collider other  ){
if (other.transform.tag == "Player" && ! activated) {
activated= true;
}
}

 public void  LateUpdate (){
if (activated && boss_dead) {
currentTime += Time.deltaTime;
if (at_start) {
transform.position= Vector3.Lerp(start_postion, floor1, (currentTime * speed));
moving= true;
// Lerp clamps its factor at 1, so once currentTime × speed reaches 1 the position equals floor1
// and this comparison can succeed.
if (transform.position == floor1) {
currentTime= 0;
at_start= false;
at_floor1= true;
}
}
if (! at_floor1 && ! at_start) {
transform.position= Vector3.Lerp(floor1, start_postion, (currentTime * speed));
if (transform.position == start_postion) {
currentTime= 0;
activated= false;
at_floor1= false;
at_start= true;
}
}
}
}
}
