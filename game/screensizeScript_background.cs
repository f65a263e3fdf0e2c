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
			int num = default(int);
			Vector3 position = default(Vector3);
			Vector3 position2 = default(Vector3);
			num = 7;
			position = gameObject.transform.position;
			float num2 = default(float);
			position.z = num2 = num;
			gameObject.transform.position = position2 = position;
		}
	}
	
	public virtual void Main()
	{
	}
}
