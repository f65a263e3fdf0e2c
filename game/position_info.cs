/*
 * Each frame converts seven draggable marker transforms into viewport coordinates of Camera.main
 * for the get_* scripts to copy. Unity does not fix Update order across scripts, so a reader may
 * see last frame's values.
 */
using UnityEngine;

[System.Serializable]
public class position_info : MonoBehaviour
{
	public Transform dragged_jump;
	public Transform dragged_fire;
	public Transform dragged_left;
	public Transform dragged_right;
	public Transform dragged_pause;
	public Transform dragged_select;
	public Transform dragged_zoom;
	
	public Vector3 jump_position;
	public Vector3 fire_position;
	public Vector3 left_position;
	public Vector3 right_position;
	public Vector3 pause_position;
	public Vector3 select_position;
	public Vector3 zoom_position;
	
	public virtual void Update()
	{
		// Viewport x and y run 0 to 1 across the view and z is the distance from the camera. A
		// marker at screen centre 10 units away gives (0.5, 0.5, 10).
		jump_position = Camera.main.WorldToViewportPoint(dragged_jump.position);
		fire_position = Camera.main.WorldToViewportPoint(dragged_fire.position);
		left_position = Camera.main.WorldToViewportPoint(dragged_left.position);
		right_position = Camera.main.WorldToViewportPoint(dragged_right.position);
		pause_position = Camera.main.WorldToViewportPoint(dragged_pause.position);
		select_position = Camera.main.WorldToViewportPoint(dragged_select.position);
		zoom_position = Camera.main.WorldToViewportPoint(dragged_zoom.position);
	}
	
	public virtual void Main()
	{
	}
}
