/*
 * Drives a rigidbody player along the x axis from digital left/right input, using a small state
 * machine over playerStates. return_real_axis reduces touch arrows, keyboard, keypad or MOGA
 * gamepad to -1, 0 or +1. FixedUpdate turns that value into a speed that ramps up, is capped,
 * decays, and is written into the rigidbody's x velocity, switching animations as the state
 * changes. The collision callbacks set wall_left and wall_right, which FixedUpdate reads to zero
 * the speed against a wall, and restore the vertical velocity saved at the start of FixedUpdate.
 * Start must run first to pick the animation component and the controller.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerMovement : MonoBehaviour
{
	/// <summary>
	/// Defaults used until the Inspector's serialized values replace them; with these values,
	/// walking is capped at 5 and running at 6 units per second.
	/// </summary>
	public PlayerMovement ()
	{
		this.player_can_move = true;
		this.max_walking_speed = 5f;
		this.max_running_speed = 6f;
		this.gain_move_speed = 50f;
		this.lose_move_speed = 15f;
		this.stopping_lose_move_speed = 15f;
		this.x_axis_name = "Horizontal";
		this.y_axis_name = "Vertical";
		this.current_mode = playerStates.Idle;
		this.animation_idle = "Idle";
		this.animation_walk = "Walk";
		this.animation_run = "Run";
		this.animation_slide = "Slide";
		this.animation_runslide = "RunSlide";
		this.animation_stop = "Stop";
		this.animation_boost = "Boost";
		this.animation_goal = "Goal";
	}
	
	/// <summary>
	/// Routes the call to whichever animation component Start selected; the three query methods
	/// below switch on the same flag.
	/// </summary>
	public void play_animation (string name)
	{
		if (this.use_3d_animation) {
			this.animation_3d_component.play_animation (name);
		} else {
			this.animation_2d_component.play_animation (name);
		}
	}

	public int return_ani_ID (string name)
	{
		int result;
		if (!this.use_3d_animation)
			result = this.animation_2d_component.return_ani_ID (name);
		else
			result = this.animation_3d_component.return_ani_ID (name);

		return result;
	}
	
	public int current_animation ()
	{
		int result;
		
		if (!this.use_3d_animation) {
			result = this.animation_2d_component.current_animation;
		} else {
			result = this.animation_3d_component.current_animation;
		}
		
		return result;
	}
	
	/// <summary>
	/// FixedUpdate calls this to leave the Hit state once the hit animation has finished.
	/// </summary>
	public bool AniisPlaying ()
	{
		bool result;
		
		if (!this.use_3d_animation) {
			result = this.animation_2d_component.isPlaying();
		} else {
			// On the 3D path this reads the built-in Animation component, not
			// animation_3d_component.
			result = this.animation.isPlaying;
		}
		
		return result;
	}
	
	public void Start ()
	{
		// Controller setup only runs when both the manager object and its Moga_ControllerManager
		// exist; otherwise the d-pad keys keep their defaults and the Stuff flags are not touched.
		this.mogaManagerObject = GameObject.Find ("MogaControllerManager");
		if (this.mogaManagerObject != null) {
			this.mogaManagerScript = (this.mogaManagerObject.GetComponent(typeof(Moga_ControllerManager)) as Moga_ControllerManager);
			if (this.mogaManagerScript != null) {
				this.Input = GameObject.Find ("MogaInput").GetComponent (typeof(Moga_Input)) as Moga_Input;
				Moga_Input.RegisterMogaController ();
				this.dpad_left = this.mogaManagerScript.p1ButtonDPadLeft;
				this.dpad_right = this.mogaManagerScript.p1ButtonDPadRight;
				
				// These flags are only ever set to true here, and return_real_axis reads them to
				// choose the input source.
				if (this.mogaManagerScript.isControllerConnected ()) {
					Stuff.MOGA_connected = true;
				}
				
				if (this.mogaManagerScript.isControllerMogaPro ()) {
					Stuff.is_MOGA_Pro = true;
				}
			}
		}
		
		this.arrowRight = GameObject.Find ("arrow_right");
		this.arrowLeft = GameObject.Find ("arrow_left");
		this.rigidbody.sleepVelocity = 0f;
		// The trigger scripts recognise the player by this tag.
		this.tag = "Player";

		if (this.GetComponent<Animation2D>()) {
			this.animation_2d_component = this.GetComponent<Animation2D>();
		}
		
		// This check runs after the Animation2D check, so an object that carries both components
		// uses the 3D one.
		if (this.GetComponent<Animation3D>()) {
			this.use_3d_animation = true;
			this.animation_3d_component = this.GetComponent<Animation3D>();
		}
		
		// Falls back to this object's own transform, so the facing rotation in FixedUpdate always
		// has a target.
		if (!this.player_graphic_pointer) {
			this.player_graphic_pointer = this.transform;
		}
	}

	/// <summary>
	/// Returns x and y each as 1, -1 or 0, so analog magnitude is never passed on, and right (or up)
	/// wins when both are pressed. The on-screen arrows are read only when mobile input is on, the
	/// game is unpaused, and neither the keypad nor MOGA is active; every other case goes through
	/// the first branch.
	/// </summary>
	public Vector2 return_real_axis ()
	{
		Vector2 axis;

		if (!this.use_mobile_input || Stuff.paused || Stuff.XperiaKeyPad || Stuff.MOGA_connected) {
			if (!Stuff.paused && Stuff.MOGA_connected) {
				if (Stuff.is_MOGA_Pro) {
					// The MOGA Pro's sticks are checked before the d-pad with a 0.1 dead zone; for
					// example, a stick at 0.3 returns (1,0) at once.
					if (Moga_Input.GetAxis ("Horizontal") > 0.1f || Moga_Input.GetAxis ("LookHorizontal") > 0.1f) {
						axis = new Vector2 (1f, 0f);
						return axis;
					}

					if (Moga_Input.GetAxis ("Horizontal") < -0.1f || Moga_Input.GetAxis ("LookHorizontal") < -0.1f) {
						axis = new Vector2 (-1f, 0f);
						return axis;
					}
				}

				if (Moga_Input.GetKey (this.dpad_right)) {
					axis = new Vector2 (1f, 0f);
				} else if (Moga_Input.GetKey (this.dpad_left)) {
					axis = new Vector2 (-1f, 0f);
				} else {
					axis = new Vector2 (0f, 0f);
				}
			} else if (!(!Stuff.paused && Stuff.XperiaKeyPad)) {
				// Reached when paused or when no keypad is in use. With mobile input on, this
				// returns the zero vector, so a paused touch game reads no movement; otherwise the
				// keyboard arrows are still read.
				if (this.use_mobile_input) {
					axis = Vector2.zero;
				} else if (Moga_Input.GetKey (KeyCode.RightArrow)) {
					axis = new Vector2 (1f, 0f);
				} else if (Moga_Input.GetKey (KeyCode.LeftArrow)) {
					axis = new Vector2 (-1f, 0f);
				} else {
					axis = new Vector2 (0f, 0f);
				}
			} else if (Moga_Input.GetKey (KeyCode.RightArrow)) {
				axis = new Vector2 (1f, 0f);
			} else if (Moga_Input.GetKey (KeyCode.LeftArrow)) {
				axis = new Vector2 (-1f, 0f);
			} else {
				axis = new Vector2 (0f, 0f);
			}
		} else if (this.rightarrow.pushed) {
			axis = new Vector2 (1f, 0f);
		} else if (this.leftarrow.pushed) {
			axis = new Vector2 (-1f, 0f);
		} else {
			axis = new Vector2 (0f, 0f);
		}
		// y: up or down arrow, the axis named y_axis_name or the controller's d-pad, up winning; the
		// MOGA Pro stick returns above leave it 0.
		if (Moga_Input.GetKey (KeyCode.UpArrow) || Moga_Input.GetAxis (this.y_axis_name) > 0.1f || (this.mogaManagerScript != null && Moga_Input.GetKey (this.mogaManagerScript.p1ButtonDPadUp))) {
			axis.y = 1f;
		} else if (Moga_Input.GetKey (KeyCode.DownArrow) || Moga_Input.GetAxis (this.y_axis_name) < -0.1f || (this.mogaManagerScript != null && Moga_Input.GetKey (this.mogaManagerScript.p1ButtonDPadDown))) {
			axis.y = -1f;
		}
		return axis;
	}

	public void FixedUpdate ()
	{
		if (!this.player_can_move) {
			return;
		}

		// Saved before anything changes in this step; OnCollisionEnter restores its y component
		// after nudging the player off a wall.
		this.last_velocity = this.rigidbody.velocity;
		// A hit blocks ground movement until its animation stops, and then the player returns to
		// Idle.
		if (this.current_mode == playerStates.Hit) {
			if (!this.AniisPlaying ()) {
				this.current_mode = playerStates.Idle;
				this.play_animation (this.animation_idle);
			}
		}

		// In these airborne, wall, climbing and hit states, this method leaves the velocity alone.
		bool busy = this.current_mode == playerStates.Jumping || this.current_mode == playerStates.Falling || this.current_mode == playerStates.Gliding ||
					 this.current_mode == playerStates.WallSlide || this.current_mode == playerStates.Climbing || this.current_mode == playerStates.Hit;
		if (!busy) {
			switch (this.current_mode) {
			case playerStates.Walking:
			case playerStates.Running:
			case playerStates.Boosting: {
					if (this.return_real_axis ().x != 0f) {
						// Input against movement_direction starts a skid; facing then follows the
						// sign of the input, and shoot_direction is kept equal to it.
						if (Mathf.Sign (this.return_real_axis ().x) != PlayerMovement.movement_direction) {
							this.current_mode = playerStates.Stopping;
							this.play_animation (this.animation_stop);
						}
						PlayerMovement.movement_direction = (int)Mathf.Sign (this.return_real_axis ().x);
						PlayerMovement.shoot_direction = PlayerMovement.movement_direction;

						if (this.current_mode != playerStates.Jumping && 
									  this.current_mode != playerStates.Falling) {
							// Turns the graphic to y = 90 for right and y = -90 for left.
							int facing_angle = 90 * PlayerMovement.movement_direction;
							Vector3 graphic_angles = this.player_graphic_pointer.eulerAngles;
							graphic_angles.y = facing_angle;
							this.player_graphic_pointer.eulerAngles = graphic_angles;
						}
					}

					break;
				}
			}

			// With no input, any moving state drops to Idle and last_max_speed is cleared; the
			// leftover speed is then carried off through the Sliding state below.
			if (Mathf.Abs (this.return_real_axis ().x) < 0.01f || !this.player_can_move) {
				if (this.current_mode != playerStates.Idle && this.current_mode != playerStates.Stopping && this.current_mode != playerStates.Sliding) {
					this.current_mode = playerStates.Idle;
					this.play_animation (this.animation_idle);
					this.last_max_speed = 0f;
				}
			}

			// Stopping brakes at stopping_lose_move_speed: 15 with a 0.02 s step removes 0.3 per
			// step, so a speed of 4 reaches 0 in about 14 steps. Holding the movement direction
			// keeps braking, and any other sign ends the stop and flips movement_direction. The
			// velocity is written opposite to movement_direction, so speed 4 after turning from
			// right to left gives an x velocity of 4: the skid goes on the old way.
			if (this.current_mode == playerStates.Stopping) {
				if (Mathf.Sign (this.return_real_axis ().x) == PlayerMovement.movement_direction && this.player_can_move) {
					this.current_speed = Mathf.Max (0f, this.current_speed - this.stopping_lose_move_speed * Time.deltaTime);
				} else {
					this.current_mode = playerStates.Idle;
					this.play_animation (this.animation_idle);
					PlayerMovement.movement_direction *= -1;
					PlayerMovement.shoot_direction = PlayerMovement.movement_direction;
				}

				if (this.current_speed == 0f) {
					this.current_mode = playerStates.Idle;
					this.play_animation (this.animation_idle);
				}

				float stopping_velocity = this.current_speed * PlayerMovement.movement_direction * -1f;
				Vector3 velocity = this.rigidbody.velocity;
				velocity.x = stopping_velocity;
				this.rigidbody.velocity = velocity;
			} else {
				// A slide caps max_speed at the current speed, so it can only lose speed, and it
				// ends once the speed is below 0.1.
				if (this.current_mode == playerStates.Sliding) {
					if (this.current_speed < 0.1f) {
						this.current_mode = playerStates.Idle;
						this.play_animation (this.animation_idle);
					}

					this.max_speed = this.current_speed;
				}

				// An Idle player still carrying more than 0.1 speed starts a slide; RunSlide is
				// chosen at running speed or above.
				if (this.current_mode == playerStates.Idle) {
					if (this.current_speed > 0.1f) {
						this.current_mode = playerStates.Sliding;
						if (this.current_speed < this.max_running_speed) {
							this.play_animation (this.animation_slide);
						} else {
							this.play_animation (this.animation_runslide);
						}
					}

					this.max_speed = this.current_speed;
				}

				// Input is digital, so these caps are exactly max_walking_speed or
				// max_running_speed.
				if (this.player_can_move) {
					if (this.current_mode == playerStates.Walking) {
						this.max_speed = this.max_walking_speed * Mathf.Abs (this.return_real_axis ().x);
					}

					if (this.current_mode == playerStates.Running) {
						this.max_speed = this.max_running_speed * Mathf.Abs (this.return_real_axis ().x);
					}
				}

				// A drop in the cap is spread over time: the cap falls from last step's value by
				// lose_move_speed per second. A cap going from 6 to 5, with 15 and a 0.02 s step,
				// gives 5.7, 5.4, 5.1 and 4.8, then 5 again.
				if (this.max_speed < this.last_max_speed) {
					this.max_speed = this.last_max_speed - this.lose_move_speed * Time.deltaTime;
				} else {
					this.last_max_speed = this.max_speed;
				}

				// Starting to move from Idle or from a slide always enters Walking with
				// last_max_speed cleared, so the next step's cap is not pulled down by the decay.
				if (Mathf.Abs (this.return_real_axis ().x) > 0.01f && this.player_can_move) {
					if (this.current_mode == playerStates.Idle || this.current_mode == playerStates.Sliding) {
						this.last_max_speed = 0f;
						this.current_mode = playerStates.Walking;
						this.play_animation (this.animation_walk);
					}
				}

				// Pushing into a wall on the side of travel zeroes the speed, so the player cannot
				// build up speed against it.
				if (this.wall_left && PlayerMovement.movement_direction == -1) {
					this.current_speed = 0f;
				}

				if (this.wall_right && PlayerMovement.movement_direction == 1) {
					this.current_speed = 0f;
				}

				// Acceleration adds gain_move_speed per second: 50 with a 0.02 s step adds 1.0,
				// which reaches the walking cap of 5 in five steps. Without input, the speed falls
				// by lose_move_speed toward 0. current_speed holds only the magnitude, the sign
				// comes from movement_direction, and the y velocity is left to physics.
				if (this.current_mode != playerStates.Stopping) {
					if (Mathf.Abs (this.return_real_axis ().x) > 0.02f) {
						this.current_speed = Mathf.Clamp (this.current_speed + this.gain_move_speed * Time.deltaTime, this.max_speed * -1f, this.max_speed);
					} else {
						this.current_speed = Mathf.Clamp (this.current_speed - this.lose_move_speed * Time.deltaTime, 0f, this.max_speed);
					}

					float moving_velocity = this.current_speed * PlayerMovement.movement_direction;
					Vector3 velocity = this.rigidbody.velocity;
					velocity.x = moving_velocity;
					this.rigidbody.velocity = velocity;
				}

				// These checks run in this order so that a player promoted from Walking at exactly
				// 5 is not demoted in the same step; on the next step, the Running cap of 6 lets
				// the speed pass 5 before the Running check runs.
				if (this.current_speed <= this.max_running_speed && this.current_mode == playerStates.Boosting) {
					this.play_animation (this.animation_run);
					this.current_mode = playerStates.Running;
				}

				if (this.current_speed <= this.max_walking_speed && this.current_mode == playerStates.Running) {
					this.play_animation (this.animation_walk);
					this.current_mode = playerStates.Walking;
				}

				if ((this.current_speed >= this.max_walking_speed && this.current_mode == playerStates.Walking) ||
					(this.current_mode == playerStates.Walking && this.current_speed >= this.max_walking_speed)) {
					this.current_mode = playerStates.Running;
					this.play_animation (this.animation_run);
				}

				// Remembers this step's cap for the decay check above; Idle skips this because
				// losing input clears the value to 0.
				if (this.current_mode != playerStates.Idle) {
					this.last_max_speed = this.max_speed;
				}
			}
		}
	}
	
	/// <summary>
	/// Treats contacts more than 0.2 to either side of the player's centre along x as walls, and
	/// ignores contacts near the middle, such as those directly below. Each wall contact nudges the
	/// player 0.005 away and restores the vertical velocity from before the collision. Walls are
	/// only detected when a CapsuleCollider is attached.
	/// </summary>
	public void OnCollisionEnter (Collision collisionInfo)
	{
		bool check_walls = this.current_mode != playerStates.Jumping && this.current_mode != playerStates.Falling && this.current_mode != playerStates.Hit && this.current_mode != playerStates.Gliding &&
					this.current_mode != playerStates.WallSlide && this.current_mode != playerStates.WallSlide;
		if (check_walls) {
			// The flags are rebuilt from this collision's contacts only.
			this.wall_left = false;
			this.wall_right = false;
			ContactPoint[] contacts = collisionInfo.contacts;
			for (int i = 0; i < contacts.Length; i++) {
				ContactPoint contactPoint = contacts [i];
				Debug.DrawRay (contactPoint.point, contactPoint.normal * 10f, Color.white);
				if (this.GetComponent<CapsuleCollider>()) {
					if (contactPoint.point.x - this.transform.position.x < -0.2f) {
						this.wall_left = true;
						float pushed_x = this.transform.position.x + 0.005f;
						Vector3 position = this.transform.position;
						position.x = pushed_x;
						this.transform.position = position;
						float kept_y = this.last_velocity.y;
						Vector3 velocity = this.rigidbody.velocity;
						velocity.y = kept_y;
						this.rigidbody.velocity = velocity;
					}
					
					if (contactPoint.point.x - this.transform.position.x > 0.2f) {
						this.wall_right = true;
						float pushed_x = this.transform.position.x - 0.005f;
						Vector3 position = this.transform.position;
						position.x = pushed_x;
						this.transform.position = position;
						float kept_y = this.last_velocity.y;
						Vector3 velocity = this.rigidbody.velocity;
						velocity.y = kept_y;
						this.rigidbody.velocity = velocity;
					}
				}
			}
		}
	}

	/// <summary>
	/// Recomputes the flags on every step of contact and keeps nudging the player, but leaves the
	/// velocity alone.
	/// </summary>
	public void OnCollisionStay (Collision collisionInfo)
	{
		this.wall_left = false;
		this.wall_right = false;
		ContactPoint[] contacts = collisionInfo.contacts;
		for (int i = 0; i < contacts.Length; i++) {
			ContactPoint contactPoint = contacts [i];
			Debug.DrawRay (contactPoint.point, contactPoint.normal * 10f, Color.white);
			if (this.GetComponent<CapsuleCollider>()) {
				if (contactPoint.point.x - this.transform.position.x < -0.2f) {
					this.wall_left = true;
					float pushed_x = this.transform.position.x + 0.005f;
					Vector3 position = this.transform.position;
					position.x = pushed_x;
					this.transform.position = position;
				}
					
				if (contactPoint.point.x - this.transform.position.x > 0.2f) {
					this.wall_right = true;
					float pushed_x = this.transform.position.x - 0.005f;
					Vector3 position = this.transform.position;
					position.x = pushed_x;
					this.transform.position = position;
				}
			}
		}
	}

	/// <summary>
	/// Leaving any collider clears both flags, even if another wall is still being touched;
	/// OnCollisionStay sets them again on that wall's next contact step.
	/// </summary>
	public void OnCollisionExit (Collision collisionInfo)
	{
		this.wall_left = false;
		this.wall_right = false;
	}

	public void Main ()
	{
	}

	/// <summary>
	/// Shared by all instances: +1 means right and -1 means left. It also scales the velocity
	/// written in FixedUpdate.
	/// </summary>
	[NonSerialized]
	public static int movement_direction = 1;
	
	/// <summary>
	/// A copy of movement_direction, updated whenever the player turns.
	/// </summary>
	[NonSerialized]
	public static int shoot_direction = 1;
	
	public Transform player_graphic_pointer;
	
	/// <summary>
	/// When false, FixedUpdate returns at once and leaves the rigidbody's velocity unchanged.
	/// </summary>
	public bool player_can_move;
	
	public float max_walking_speed;
	
	public float max_running_speed;
	
	public float gain_move_speed;
	
	public float lose_move_speed;
	
	public float stopping_lose_move_speed;
	
	public string x_axis_name;
	
	public string y_axis_name;
	
	/// <summary>
	/// Unsigned speed along movement_direction.
	/// </summary>
	public float current_speed;
	
	private float max_speed;
	
	public playerStates current_mode;
	
	private bool wall_left;
	
	private bool wall_right;
	
	/// <summary>
	/// The previous step's cap, used to lower max_speed gradually.
	/// </summary>
	private float last_max_speed;
	
	public Vector3 last_velocity;
	
	public Animation2D animation_2d_component;
	
	public Animation3D animation_3d_component;
	
	/// <summary>
	/// Set in Start when an Animation3D component is present.
	/// </summary>
	private bool use_3d_animation;
	
	public string animation_idle;
	
	public string animation_walk;
	
	public string animation_run;
	
	public string animation_slide;
	
	public string animation_runslide;
	
	public string animation_stop;
	
	public string animation_boost;
	
	public string animation_goal;
	
	/// <summary>
	/// Makes return_real_axis read the on-screen arrows.
	/// </summary>
	public bool use_mobile_input;
	
	public button_simple rightarrow;
	
	public button_simple leftarrow;
	
	private GameObject arrowRight;
	
	private GameObject arrowLeft;
	
	public GameObject mogaManagerObject;
	
	public Moga_ControllerManager mogaManagerScript;
	
	public Moga_Input Input;
	
	public KeyCode dpad_left;
	
	public KeyCode dpad_right;
}
