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
			float num = default(float);
			Vector3 position = default(Vector3);
			Vector3 position2 = default(Vector3);
			num = x_position;
			position = transform.position;
			float num2 = default(float);
			position.x = num2 = num;
			transform.position = position2 = position;
		}
	}
	
	public virtual void Main()
	{
	}
}
