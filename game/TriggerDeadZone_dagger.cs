/*
 * Same layer setup on Start, but the renderer's visibility comes from render_enabled, so the
 * dagger can be shown.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDeadZone_dagger : MonoBehaviour
{
	public TriggerDeadZone_dagger ()
	{
		this.already_enabled = true;
	}
	
	public void Start ()
	{
		this.gameObject.layer = 2;
		if (this.renderer) {
			this.renderer.enabled = this.render_enabled;
		}
	}
	
	public void Main ()
	{
	}
	
	private bool already_enabled;
	
	private bool hit_once;
	
	public bool render_enabled;
}
