/*
 * Spins its object by rotate degrees per second per axis. It turns the transform in Update when
 * there is no rigidbody, or uses MoveRotation each physics step when there is one.
 */
using UnityEngine;

[System.Serializable]
public class HelperRotate : MonoBehaviour {
public Vector3 rotate;

void Update () {
if (!rigidbody) transform.Rotate(rotate * Time.deltaTime);
}

void FixedUpdate () {
		if (rigidbody)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so both paths turn at
			// the same rate.
			Quaternion deltaRotation = Quaternion.Euler (rotate * Time.deltaTime);
			rigidbody.MoveRotation (rigidbody.rotation * deltaRotation);
		}
	}
}
