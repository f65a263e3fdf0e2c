/*
 * Each frame, moves this object to targetTransform's position and, when faceForward is set, copies
 * its forward direction too; Start caches this transform.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform ;

	public bool faceForward;

	private Transform  thisTransform ;

	void Start ()
	{
		thisTransform = transform ;
	}

	void Update ()
	{
		thisTransform.position = targetTransform.position ;

		if (faceForward)
			thisTransform.forward = targetTransform.forward ;
	}
}
