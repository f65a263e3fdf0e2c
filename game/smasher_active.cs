/*
 * Oscillates like platform_active, but is driven by a smasher_trigger found by trigger_name, or
 * trigger_smasher when the name is "nothing". While moving, its rotation is set to rotate_position
 * each frame.
 */
using UnityEngine;
[System.Serializable]
public class smasher_active : MonoBehaviour {
 private Vector3 old_pos;
 public bool move;
 public float speed;
 public float time_shift;
 public Vector3 move_by;
 public Vector3 rotate_position;
 public smasher_trigger smasher_go;
 public string trigger_name;
 public  smasher_active () {
speed= 1;
rotate_position= new Vector3(0, 0, 0);
trigger_name= "nothing";
}

 public void  Start (){
old_pos= transform.position;
tag = "platform";
if (trigger_name == "nothing") {
smasher_go= (GameObject.Find("trigger_smasher").GetComponent(typeof(smasher_trigger)) as smasher_trigger);
}
else {
smasher_go= (GameObject.Find(trigger_name).GetComponent(typeof(smasher_trigger)) as smasher_trigger);
}
}

 public void  LateUpdate (){
if (move && smasher_go.triggered) {
// With speed 1 and time_shift 0, the smasher is halfway along move_by at time 0 and at full extent
// at π/2 ≈ 1.57 s.
transform.position= Vector3.Lerp(old_pos, (old_pos + move_by), ((Mathf.Sin((Time.time + time_shift) * speed) + 1) / 2));
transform.eulerAngles = rotate_position;
}
}
}
