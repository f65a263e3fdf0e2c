/*
 * In Start, on screens wider than 1000 pixels, moves this object's x to the inspector value
 * x_position and leaves y and z as they are.
 */
using System;
using UnityEngine;

[Serializable]
public class screensizeScript_customize : MonoBehaviour
{
	public float x_position;
	
	public screensizeScript_customize() {}
	
	public virtual void Start()
	{
		if (UnityEngine.Screen.width > 1000)
		{
			Vector3 position = transform.position;
			position.x = x_position;
			transform.position = position;
		}
	}
	
	public virtual void Main()
	{
	}
}
