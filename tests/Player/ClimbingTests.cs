/*
 * Tests ladder climbing: a trigger zone with TriggerClimbing lets the player hold up to climb with
 * gravity off, until passing the top, jumping or leaving the zone ends it. Each test gets a fresh
 * player and a ladder zone 1 wide and 6 high, centred at x 0.3, built in the constructor. Climb
 * holds the up arrow for the given time.
 */
using UnityEngine;
using Xunit;

public class ClimbingTests : GameTest
{
	readonly GameObject player;
	readonly TriggerClimbing ladder;
	public ClimbingTests()
	{
		player = PlayerLevel.Player();
		// The zone spans y 0 to 6, so its top is at 6.
		GameObject zone = PlayerLevel.Box("ladder", new Vector3(0.3f, 3, 0), new Vector3(1, 6, 2));
		zone.collider.isTrigger = true;
		ladder = zone.AddComponent<TriggerClimbing>();
	}
	PlayerMovement Move { get { return player.GetComponent<PlayerMovement>(); } }

	void Climb(float seconds)
	{
		Input.PressKey(KeyCode.UpArrow);
		Engine.Run(seconds);
	}

	[Fact]
	public void UpClimbsTheLadderAndPassingTheTopFalls()
	{
		Climb(0.3f);
		Assert.Equal(playerStates.Climbing, Move.current_mode);
		Assert.False(player.rigidbody.useGravity);
		// Climbing sets vertical speed to 5, snaps x to the ladder's 0.3 and leaves gravity off.
		Assert.Equal(5, player.rigidbody.velocity.y);
		Assert.Equal(0.3f, player.transform.position.x);
		Assert.InRange(player.transform.position.y, 1.5f, 2.5f);
		Engine.Run(0.8f);
		Assert.Equal(playerStates.Falling, Move.current_mode);
		Assert.True(player.rigidbody.useGravity);
		// Past the top the player falls with gravity back on, just above y 6.
		Assert.InRange(player.transform.position.y, 6, 6.2f);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void JumpJumpsOffTheLadderOnceInEitherScriptOrder(bool jumpingFirst)
	{
		// Adding PlayerJumping again changes its place among the player's components, and the jump
		// must work in either order.
		if (!jumpingFirst)
		{
			Object.DestroyImmediate(player.GetComponent<PlayerJumping>());
			player.AddComponent<PlayerJumping>();
		}
		Climb(0.3f);
		Input.ReleaseKey(KeyCode.UpArrow);
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.Equal(playerStates.Jumping, Move.current_mode);
		Assert.True(player.rigidbody.useGravity);
		// The jump pushes sideways by jump_push and stops any further climbing.
		Assert.Equal(player.GetComponent<PlayerJumping>().jump_push, player.rigidbody.velocity.x);
		Assert.False(player.GetComponent<PlayerClimbing>().can_climb);
		Engine.Frame();
		// On the next frame jumped is still 1, and vertical speed is about 7.8.
		Assert.Equal(1, player.GetComponent<PlayerJumping>().jumped);
		Assert.Equal(7.8f, player.rigidbody.velocity.y, 1);
	}

	[Theory]
	[InlineData(4, false)]
	[InlineData(0.3f, true)]
	public void OnlyAPassThroughPlatformThePlayerIsInsideHoldsItOnTheLadder(float x, bool held)
	{
		// The platform is tagged climbgotrough; at x 4 it is clear of the player, and at 0.3 the
		// player is inside it.
		PlayerLevel.Box("platform", new Vector3(x, 2.5f, 0), new Vector3(3, 0.5f, 2), "climbgotrough");
		Climb(0.3f);
		Input.ReleaseKey(KeyCode.UpArrow);
		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(2);
		// Pressing right keeps the climb going only while the player is inside such a platform.
		Assert.Equal(held, Move.current_mode == playerStates.Climbing);
	}

	[Fact]
	public void LeavingTheZoneEndsTheClimb()
	{
		// With locked_x false the player can walk sideways out of the zone.
		ladder.locked_x = false;
		Climb(0.2f);
		Input.ReleaseKey(KeyCode.UpArrow);
		Input.PressKey(KeyCode.RightArrow);
		Engine.Run(0.1f);
		Assert.Equal(playerStates.Climbing, Move.current_mode);
		Engine.Run(0.4f);
		// Walking right leaves the zone between 0.1 and 0.5 seconds, which ends the climb and
		// turns gravity back on.
		Assert.Equal(playerStates.Falling, Move.current_mode);
		Assert.True(player.rigidbody.useGravity);
		Assert.True(player.transform.position.x > 1.3f);
	}
}
