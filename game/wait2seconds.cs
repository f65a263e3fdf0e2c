/*
 * Main loads the scene named "MusicInit" when it is called.
 */
using System;
using UnityEngine;

[Serializable]
public class wait2seconds : MonoBehaviour
{
	public wait2seconds() {}
	
	public virtual void Main()
	{
		Application.LoadLevel("MusicInit");
	}
}
