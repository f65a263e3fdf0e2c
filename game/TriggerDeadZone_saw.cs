/*
 * Saw hazard that deals 500 damage through apply_damage. A player is hit only once: the saw then
 * disables its capsule collider, and Update switches the collider back on once
 * Stuff.player_spawned is true. Any other collider is damaged on every collision.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDeadZone_saw : MonoBehaviour
{
	public TriggerDeadZone_saw ()
	{
		// Starts true so that Update does nothing until the first player hit clears it.
		this.already_enabled = true;
	}
	
	public void Start ()
	{
		this.gameObject.layer = 2;
		if (this.renderer) {
			this.renderer.enabled = false;
		}
	}
	
	public void Update ()
	{
		if (Stuff.player_spawned && !this.already_enabled) {
			CapsuleCollider capsuleCollider = this.transform.GetComponent<CapsuleCollider>();
			capsuleCollider.enabled = true;
			this.already_enabled = true;
			this.hit_once = false;
		}
	}

	public void OnCollisionEnter (Collision other)
	{
		if (other.transform.tag == "Player" && !this.hit_once) {
			this.hit_once = true;
			if (Stuff.volume_on) {
				this.audio.Play ();
			}
			
			other.transform.SendMessage ("apply_damage", 500);
			CapsuleCollider capsuleCollider = this.transform.GetComponent<CapsuleCollider>();
			capsuleCollider.enabled = false;
			this.already_enabled = false;
		}

		if (other.transform.tag != "Player") {
			if (Stuff.volume_on) {
				this.audio.Play ();
			}
			
			other.transform.SendMessage ("apply_damage", 500);
		}
	}
	
	public void Main ()
	{
	}
	
	private bool already_enabled;
	
	private bool hit_once;
}
