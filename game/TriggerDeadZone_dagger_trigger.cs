/*
 * On Start, moves this object to layer 2, Ignore Raycast, and hides any renderer it has.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDeadZone_dagger_trigger : MonoBehaviour
{
	public TriggerDeadZone_dagger_trigger ()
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
