using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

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
