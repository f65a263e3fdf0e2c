/*
 * Prints this object's world rotation to the console every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class QuaternionDebug : MonoBehaviour
{
	public QuaternionDebug ()
	{
	}

	public void Update ()
	{
		MonoBehaviour.print (this.transform.rotation);
	}
	
	public void Main ()
	{
	}
	
	public Quaternion rot;
}
