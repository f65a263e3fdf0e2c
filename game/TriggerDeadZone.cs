/*
 * On Start, moves the zone to layer 2, Unity's Ignore Raycast layer, and hides its renderer when
 * one exists.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDeadZone : MonoBehaviour
{
	public TriggerDeadZone ()
	{
		this.already_enabled = true;
	}

	public void Start ()
	{
		this.gameObject.layer = 2;
		if (this.renderer) {
			this.renderer.enabled = false;
		}
	}

	public void Main ()
	{
	}
	
	private bool already_enabled;
	
	private bool hit_once;
}
