/*
 * Moves the object back and forth between its start position and start plus move_by while move is
 * set and a linked platform_trigger reports triggered. Start finds that trigger by trigger_name,
 * or uses the object trigger_platform when the name is left at "nothing".
 */
using UnityEngine;
[System.Serializable]
public class platform_active : MonoBehaviour {
 private Vector3 old_pos;
 public bool move;
 public float speed;
 public float time_shift;
 public Vector3 move_by;
 public platform_trigger smasher_go;
 public string trigger_name;
 public  platform_active () {
speed= 1;
trigger_name= "nothing";
}

 public void  Start (){
old_pos= transform.position;
tag = "platform";
if (trigger_name == "nothing") {
smasher_go= (GameObject.Find("trigger_platform").GetComponent(typeof(platform_trigger)) as platform_trigger);
}
else {
smasher_go= (GameObject.Find(trigger_name).GetComponent(typeof(platform_trigger)) as platform_trigger);
}
}

 public void  LateUpdate (){
if (move && smasher_go.triggered) {
// The sine is mapped to 0..1, so with speed 1 one full trip out and back takes 2π ≈ 6.3 seconds.
// time_shift offsets the phase, and while the trigger is off the platform holds wherever it
// stopped.
transform.position= Vector3.Lerp(old_pos, (old_pos + move_by), ((Mathf.Sin((Time.time + time_shift) * speed) + 1) / 2));
transform.eulerAngles = Vector3.zero;
}
}
}
