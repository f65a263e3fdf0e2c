/*
 * Drives the player that PlayerLevel builds through ground jumps, air jumps, a jump pad and a
 * bounce pad. Each test steps the engine by frames or by seconds, then reads the movement mode,
 * the jump counter and the body's position and velocity. The constructor builds a fresh player for
 * each test. Move and Jump look up the components on every read, so they always return live state.
 */
using UnityEngine;
using Xunit;

public class JumpingTests : GameTest
{
	readonly GameObject player;
	public JumpingTests() { player = PlayerLevel.Player(); }
	PlayerMovement Move { get { return player.GetComponent<PlayerMovement>(); } }
	PlayerJumping Jump { get { return player.GetComponent<PlayerJumping>(); } }

	[Fact]
	public void JumpRisesThenFallsThenLandsIdle()
	{
		// Two frames run before the press, so the jump starts from a player already resting on the
		// floor at y 1.
		Engine.Frames(2);
		Input.PressButton("Jump");
		Engine.Run(0.2f);
		// After 0.2 s the player is still rising: the mode is Jumping and the height is between 2
		// and 3, from a start at 1.
		Assert.Equal(playerStates.Jumping, Move.current_mode);
		Assert.InRange(player.transform.position.y, 2, 3);
		Engine.Run(0.8f);
		Assert.Equal(playerStates.Falling, Move.current_mode);
		Engine.Run(1);
		Assert.Equal(playerStates.Idle, Move.current_mode);
		// Landing resets the jump counter to 0, and the body is back at y 1 to two decimals.
		Assert.Equal(0, Jump.jumped);
		Assert.Equal(1, player.transform.position.y, 2);
	}

	[Theory]
	[InlineData("locked", 2)]
	[InlineData("bought", 3)]
	public void JumpsInTheAirUpToTripleJump(string tripleJump, int jumps)
	{
		// Slot 1 of bonus_items is set before levelInit is added, because the level start turns it
		// into the jump allowance (see LevelStartTests).
		Stuff.bonus_items[1] = tripleJump;
		Add<levelInit>("init");
		// Three presses are made 0.3 s apart. With 'locked' only two count, so the third leaves
		// the upward speed at 4 or below; with 'bought' the third lifts it above 4.
		for (int i = 0; i < 3; i++)
		{
			Input.PressButton("Jump");
			Engine.Run(0.3f);
		}
		Assert.Equal(jumps, Jump.jumped);
		Assert.Equal(jumps == 3, player.rigidbody.velocity.y > 4);
	}

	[Theory]
	[InlineData("Player", 2, true)]
	[InlineData("Player", 1, false)]
	[InlineData("Enemy", 2, true)]
	public void JumpPadThrowsWhatLandsOnItFromAbove(string tag, float height, bool thrown)
	{
		// The pad spans x 4 to 6 with its top at y 1. A body placed at x 5 starts above it, while
		// one at x 3 starts beside it, and the right arrow pushes it in from the side.
		GameObject pad = PlayerLevel.Box("pad", new Vector3(5, 0.5f, 0), new Vector3(2, 1, 2));
		pad.AddComponent<AudioSource>();
		pad.AddComponent<HelperJumpPad>();
		GameObject body = player;
		if (tag == "Enemy")
		{
			body = PlayerLevel.Box("enemy", Vector3.zero, Vector3.one, "Enemy");
			body.AddComponent<Rigidbody>();
		}
		// For example, height 2 puts the body at (5, 2.5, 0), over the pad, and height 1 puts it
		// at (3, 1.5, 0), level with the pad.
		body.transform.position = new Vector3(height > 1 ? 5 : 3, height + 0.5f, 0);
		Input.PressKey(KeyCode.RightArrow);
		Engine.Run(1);
		// Being thrown is read as ending above y 5 after one second. A thrown player also has its
		// jump counter at 2, and an unthrown one at 0.
		Assert.Equal(thrown, body.transform.position.y > 5);
		if (tag == "Player") Assert.Equal(thrown ? 2 : 0, Jump.jumped);
	}

	[Fact]
	public void AJumpOntoAJumpPadLeavesNoAirJump()
	{
		// This long pad spans x 3 to 11. The player walks right for 0.2 s, jumps, and frames run
		// until its upward speed reaches 10 or 100 frames pass.
		GameObject pad = PlayerLevel.Box("pad", new Vector3(7, 0.5f, 0), new Vector3(8, 1, 2));
		pad.AddComponent<AudioSource>();
		pad.AddComponent<HelperJumpPad>();
		Input.PressKey(KeyCode.RightArrow);
		Engine.Run(0.2f);
		Input.PressButton("Jump");
		for (int i = 0; i < 100 && player.rigidbody.velocity.y < 10; i++) Engine.Frame();
		// The pad's throw leaves the counter at 2, with no air jump left, and the player is still
		// within the pad's x span.
		Assert.Equal(2, Jump.jumped);
		Assert.InRange(player.transform.position.x, 3, 11);
	}

	[Fact]
	public void BouncePadThrowsThePlayerAfterItsWait()
	{
		// A GUIText named Timer_object with a Timer on it is created before the BouncePad is
		// added.
		PlayerLevel.Text("Timer_object").gameObject.AddComponent<Timer>();
		GameObject pad = PlayerLevel.Box("pad", new Vector3(0, 0.5f, 0), new Vector3(2, 1, 2));
		pad.AddComponent<AudioSource>();
		pad.AddComponent<Renderer>();
		pad.AddComponent<BouncePad>();
		// The player starts above the pad's top at y 1. After 3.5 s it is expected to sit at y 2,
		// and only in the next second is it thrown above 5.
		player.transform.position = new Vector3(0, 2.5f, 0);
		Engine.Run(3.5f);
		Assert.Equal(2, player.transform.position.y, 1);
		Engine.Run(1);
		Assert.True(player.transform.position.y > 5);
	}
}
