/*
 * In Awake, writes Stuff.deviceID into the object named "UDID", which must exist in the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class uniqueID : MonoBehaviour
{
	public uniqueID() {}
	
	public virtual void Awake()
	{
		GameObject.Find("UDID").guiText.text = "UDID = " + Stuff.deviceID;
	}
	
	public virtual void Main()
	{
	}
}
