/*
 * The player's movement states, kept in PlayerMovement.current_mode.
 */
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
