using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class version_script : MonoBehaviour
{
	public version_script() {}
	
	public virtual void Start()
	{
		guiText.text = "v" + Stuff.version_current;
	}
	
	public virtual void Main()
	{
	}
}
