using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class wait2seconds : MonoBehaviour
{
	public wait2seconds() {}
	
	public virtual void Main()
	{
		Application.LoadLevel("MusicInit");
	}
}
