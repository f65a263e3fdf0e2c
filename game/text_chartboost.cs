using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class text_chartboost : MonoBehaviour
{
	public text_chartboost() {}
	
	public virtual void Update()
	{
		guiText.text = "Chartboost:   " + Stuff.chartboost_string;
	}
	
	public virtual void Main()
	{
	}
}
