/*
 * Moves the camera after the player. Each frame, after everything else has moved, camera_pointer
 * heads for the player's position offset by extra_position and z_distance back along z, moving at
 * most max_speed units a second. The goal scripts change these three to zoom in at the end.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCamera : MonoBehaviour
{
	public Vector2 extra_position = new Vector2(0, 1);//offset from the player in x and y
	public float z_distance = 10;//how far behind the player the camera stays
	public float max_speed = 20;
	public Transform camera_pointer;//the camera's transform; the main camera's when left empty

	public virtual void Start() {
		if (!camera_pointer) camera_pointer = Camera.main.transform;
	}

	public virtual void LateUpdate() {
		Vector3 target = transform.position + new Vector3(extra_position.x, extra_position.y, -z_distance);
		Vector3 step = target - camera_pointer.position;
		float most = max_speed * Time.deltaTime;
		if (step.magnitude > most) step = step * (most / step.magnitude);
		camera_pointer.position = camera_pointer.position + step;
	}
}
