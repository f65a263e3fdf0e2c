/*
 * Rewrites this GUIText every frame with the label and the current Stuff.chartboost_string.
 */
using System;
using UnityEngine;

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
