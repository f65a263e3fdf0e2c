/*
 * Oscillates between the start position and start plus move_by whenever move is set, with no
 * trigger. Rotation is pinned to (0, 180, 0) every frame, moving or not.
 */
using UnityEngine;
[System.Serializable]
public class saw_move : MonoBehaviour {
 private Vector3 old_pos;
 public bool move;
 public float speed;
 public float time_shift;
 public Vector3 move_by;
 public  saw_move () {
speed= 1;
}

 public void  Start (){
old_pos= transform.position;
tag = "platform";
}

 public void  LateUpdate (){
if (move) {
// t = (sin((time + time_shift) * speed) + 1) / 2, so at t = 0.5 the saw sits halfway along
// move_by.
transform.position= Vector3.Lerp(old_pos, (old_pos + move_by), ((Mathf.Sin((Time.time + time_shift) * speed) + 1) / 2));
}
transform.eulerAngles = new Vector3(0, 180, 0);
}
}
