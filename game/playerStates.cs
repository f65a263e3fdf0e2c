/*
 * The player's movement states, kept in PlayerMovement.current_mode.
 */
using UnityEngine;

public enum playerStates
{
	Idle,
	Walking,
	Running,
	Boosting,
	Stopping,
	Sliding,
	Jumping,
	Falling,
	Gliding,
	WallSlide,
	Climbing,
	Hit
}
