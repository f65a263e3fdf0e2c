/*
 * Short-lived melee hitbox: Start plays its scaling animation, hides the renderer and destroys the
 * object after 0.5 seconds. While the hitbox touches a collider tagged Enemy, it sends
 * apply_damage with damage on every physics step of contact.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerAttack : MonoBehaviour
{
	public TriggerAttack ()
	{
	}
	
	public void OnCollisionStay (Collision collisionInfo)
	{
		if (collisionInfo.transform.tag == "Enemy") {
			collisionInfo.transform.SendMessage ("apply_damage", this.damage);
		}
	}
	
	public void Start ()
	{
		this.animation.Play ("spherecolliderscale");
		this.renderer.enabled = false;
		UnityEngine.Object.Destroy (this.gameObject, 0.5f);
	}

	public void Main ()
	{
	}

	public float damage;
	
	internal GameObject attacking_guy;
	
	internal float pushback;
}
