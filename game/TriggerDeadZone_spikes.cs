/*
 * On Start, moves the spikes to layer 2, Unity's Ignore Raycast layer, and hides any renderer they
 * have.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDeadZone_spikes : MonoBehaviour
{
	public TriggerDeadZone_spikes ()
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
