/*
 * Marks a climbable area for PlayerClimbing, handing over this transform and locked_x while the
 * player is inside.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerClimbing : MonoBehaviour
{
	public TriggerClimbing ()
	{
		this.locked_x = true;
	}
	
	public void OnTriggerStay (Collider other)
	{
		// Sent again on every step the player stays inside, which also clears unclimb, so
		// re-entering cancels a pending release.
		if (other.transform.tag == "Player" && other.GetComponent<PlayerClimbing>()) {
			PlayerClimbing playerClimbing = other.GetComponent<PlayerClimbing>();
			playerClimbing.can_climb = true;
			playerClimbing.climb_object = this.transform;
			playerClimbing.locked_x = this.locked_x;
			playerClimbing.unclimb = false;
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
		if (other.transform.tag == "Player") {
			PlayerClimbing playerClimbing = other.GetComponent<PlayerClimbing> ();
			if (playerClimbing) {
				// Leaving only sets unclimb; can_climb is not changed here.
				playerClimbing.unclimb = true;
			}
		}
	}
	
	public void Start ()
	{
		this.tag = "climbable";
		// Layer 2 is Unity's built-in Ignore Raycast layer.
		this.gameObject.layer = 2;
		if (this.renderer) {
			this.renderer.enabled = false;
		}
	}

	public void Main ()
	{
	}

	public bool locked_x;
}
