/*
 * Makes the player jump and follows the jump through PlayerMovement's current_mode. The jump input
 * (the button named jump_button_name, or a press of the on-screen jump_button) jumps from the
 * ground, and again in the air while jumped is below Stuff.bought_multijump. Going down in the air
 * makes the mode Falling, and landing, once the player stands on the ground, makes it Idle and
 * clears jumped. Nothing happens while paused, at the level goal, with no health left, while
 * climbing or in the frame of a jump; PlayerClimbing jumps off with jump_now itself.
 */
using UnityEngine;

[System.Serializable]
public class PlayerJumping : MonoBehaviour
{
	public PlayerMovement playerMovement;
	public int jumped;//jumps made since the player last stood on the ground
	public float jump_force = 400;//upward force of a jump, acting for one physics step: 8 units a second on a body of mass 1
	public float jump_push = 4;//sideways velocity added per unit of jump_now's direction
	public string jump_button_name = "Jump";
	public button_simple_once jump_button;//the on-screen button, placed by get_jump_position
	public string animation_jump = "Jump";
	public string animation_fall = "Fall";
	RaycastHit raycast_down;
	int jump_frame = -1;//the frame of the last jump_now, whichever script called it

	public virtual void Awake() {
		playerMovement = GetComponent(typeof(PlayerMovement)) as PlayerMovement;
	}

	/// <summary>
	/// Casts a ray from the centre to just below the bottom of the collider; the ray does not hit
	/// the player's own collider, which holds its origin.
	/// </summary>
	public virtual bool not_on_ground() {
		return !Physics.Raycast(transform.position, Vector3.down, out raycast_down, collider.bounds.extents.y + 0.1f);
	}

	/// <summary>
	/// Jumps: a sideways push of direction times jump_push at once, and jump_force upward in the
	/// next physics step, so a caller that stops the vertical speed after it (PlayerClimbing) still
	/// jumps; e.g. -1 jumps up and to the left and 0 straight up.
	/// </summary>
	public virtual void jump_now(int direction) {
		jumped++;
		jump_frame = Time.frameCount;
		Vector3 velocity = rigidbody.velocity;
		velocity.x += direction * jump_push;
		velocity.y = 0;
		rigidbody.velocity = velocity;
		rigidbody.AddForce(0, jump_force, 0);
		playerMovement.current_mode = playerStates.Jumping;
		playerMovement.play_animation(animation_jump);
	}

	public virtual void Update() {
		if (Stuff.paused || Stuff.level_goal || Stuff.health <= 0 || playerMovement.current_mode == playerStates.Climbing || jump_frame == Time.frameCount) return;
		bool in_air = not_on_ground();
		if (Input.GetButtonDown(jump_button_name) || (jump_button && jump_button.pushed)) {
			if (!in_air) jumped = 0;
			if (jumped < Stuff.bought_multijump) {
				jump_now(0);
				return;
			}
		}
		if (in_air) {
			// A hit keeps its own animation; PlayerMovement ends it and this then catches the fall.
			if (rigidbody.velocity.y < 0 && playerMovement.current_mode != playerStates.Falling && playerMovement.current_mode != playerStates.Hit) {
				playerMovement.current_mode = playerStates.Falling;
				playerMovement.play_animation(animation_fall);
			}
		}
		// Standing: the ground has stopped the fall, which the ray sees up to 0.1 before it does.
		else if (rigidbody.velocity.y == 0) {
			if (playerMovement.current_mode == playerStates.Jumping || playerMovement.current_mode == playerStates.Falling) {
				playerMovement.current_mode = playerStates.Idle;
				playerMovement.play_animation(playerMovement.animation_idle);
			}
			jumped = 0;
		}
	}
}
