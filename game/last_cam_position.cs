/*
 * Stores one world position, which kills_goal_level08 reads for its slow-motion shot.
 */
using UnityEngine;
[System.Serializable]
public class last_cam_position : MonoBehaviour {
 public Vector3 last_position;
}
