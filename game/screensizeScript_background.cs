/*
 * Pushes this object back to z = 7 when the screen is narrower than 600 pixels, once in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class screensizeScript_background : MonoBehaviour
{
	public screensizeScript_background() {}
	
	public virtual void Awake()
	{
		if (UnityEngine.Screen.width < 600)
		{
			Vector3 position = gameObject.transform.position;
			position.z = 7;
			gameObject.transform.position = position;
		}
	}
	
	public virtual void Main()
	{
	}
}
