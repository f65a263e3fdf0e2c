/*
 * Sets this GUIText to "v" followed by Stuff.version_current, once in Start.
 */
using System;
using UnityEngine;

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
