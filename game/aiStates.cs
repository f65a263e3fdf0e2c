/*
 * An enemy's states, kept in AImovement.current_mode.
 */
using UnityEngine;

public enum aiStates
{
	Idle,
	Walking,
	Running,
	Sight,
	Attack,
	Hit,
	Dead,
	Sniper
}
