/*
 * Rolls a rigidbody ball by device tilt, then spins the ball to match how far it moved.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (Rigidbody))]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt = Vector3.zero ;
	public float speed ;

	private float circ ;
	private Vector3 previousPosition;

	void Start ()
	{
		// The circumference, taking the collider's x extent as the radius: a radius of 0.5 gives
		// about 3.14.
		circ = 2.0f * Mathf.PI * collider.bounds.extents.x;
		previousPosition = transform.position;
	}

	void Update ()
	{
		// Tilting the device along its y axis drives world x, and tilting along its x axis drives
		// world z.
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;

		rigidbody.AddForce (tilt * speed * Time.deltaTime);
	}

	void LateUpdate ()
	{
		// Fake rolling = Ball rotates perpedicular to movement direction
		Vector3 move = transform.position - previousPosition;
		// Turning the move 90 degrees about y gives the axis to roll around, and dividing by circ
		// then multiplying by 360 turns distance into degrees: moving 0.314 with circ 3.14 spins
		// 36 degrees.
		move = new Vector3 (move.z, 0, -move.x);
		transform.Rotate (move/circ*360, Space.World) ;
		previousPosition = transform.position ;
	}
}
