/*
 * Checks ground movement on the PlayerLevel player: walking, running, sliding to a halt, skidding
 * on reversal, touch input, walls and the can-move flag. It also checks that on-screen button
 * scripts sit at their markers' viewport points. Facing is read from the yaw of the graphic child:
 * 90 means right and 270 means left.
 */
using UnityEngine;
using Xunit;

public class RunningTests : GameTest
{
	readonly GameObject player;
	public RunningTests() { player = PlayerLevel.Player(); }
	PlayerMovement Move { get { return player.GetComponent<PlayerMovement>(); } }

	/// <summary>
	/// Holding the right arrow for one second is enough to reach running speed, as the first test
	/// shows.
	/// </summary>
	void RunRight()
	{
		Input.PressKey(KeyCode.RightArrow);
		Engine.Run(1);
	}

	[Fact]
	public void RightArrowWalksThenRunsCappedThenSlidesToIdle()
	{
		Input.PressKey(KeyCode.RightArrow);
		Engine.Frames(3);
		Assert.Equal(playerStates.Walking, Move.current_mode);
		Engine.Run(1);
		Assert.Equal(playerStates.Running, Move.current_mode);
		// Running holds the x velocity at 6.
		Assert.Equal(6, player.rigidbody.velocity.x, 3);
		Assert.Equal(90, Move.player_graphic_pointer.eulerAngles.y, 1);
		// After the key is released the mode is Sliding within two frames, with speed between 0.1
		// and 6. After another second it is Idle with speed exactly 0.
		Input.ReleaseKey(KeyCode.RightArrow);
		Engine.Frames(2);
		Assert.Equal(playerStates.Sliding, Move.current_mode);
		Assert.InRange(player.rigidbody.velocity.x, 0.1f, 6);
		Engine.Run(1);
		Assert.Equal(playerStates.Idle, Move.current_mode);
		Assert.Equal(0, player.rigidbody.velocity.x);
		// log is the text log inherited from the base test class; no exception may be written to
		// it during the run.
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void ReversingSkidsToAStopBeforeWalkingBack()
	{
		RunRight();
		Input.ReleaseKey(KeyCode.RightArrow);
		// Pressing the opposite arrow at speed first gives Stopping with the Stop animation, while
		// the body still moves right at 5 to 6. The speed drops below 4 after ten frames, and
		// within a second the player runs left at −6.
		Input.PressKey(KeyCode.LeftArrow);
		Engine.Frame();
		Assert.Equal(playerStates.Stopping, Move.current_mode);
		Assert.Equal(Move.return_ani_ID("Stop"), Move.current_animation());
		Assert.InRange(player.rigidbody.velocity.x, 5, 6);
		Engine.Frames(10);
		Assert.Equal(playerStates.Stopping, Move.current_mode);
		Assert.InRange(player.rigidbody.velocity.x, 0.1f, 4);
		Engine.Run(1);
		Assert.Equal(playerStates.Running, Move.current_mode);
		Assert.Equal(-6, player.rigidbody.velocity.x, 3);
		Assert.Equal(270, Move.player_graphic_pointer.eulerAngles.y, 1);
	}

	[Fact]
	public void HeldTouchOnTheRightArrowWalksRight()
	{
		// The touch path needs use_mobile_input and both arrow buttons. They are 50 px squares at
		// x 0 and x 100, and PlayerLevel.At aims the touch at the centre of the right one.
		Move.use_mobile_input = true;
		Move.rightarrow = PlayerLevel.Button<button_simple>("arrow_right", 100);
		Move.leftarrow = PlayerLevel.Button<button_simple>("arrow_left", 0);
		Input.BeginTouch(PlayerLevel.At(Move.rightarrow));
		Engine.Run(0.5f);
		Assert.InRange(player.rigidbody.velocity.x, 5, 6);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AWallOnTheSideOfTravelStopsTheSpeed(bool turnsItself)
	{
		// When turnsItself is true the graphic pointer is cleared, so movement runs with no child
		// to turn.
		if (turnsItself) Move.player_graphic_pointer = null;
		// The wall spans x 1.5 to 2.5. Running into it must leave the speed below 1 and the
		// player's centre between 0.9 and 1.0.
		PlayerLevel.Box("wall", new Vector3(2, 1, 0), new Vector3(1, 4, 2));
		RunRight();
		Assert.InRange(Move.current_speed, 0, 1);
		Assert.InRange(player.transform.position.x, 0.9f, 1.0f);
	}

	[Fact]
	public void NothingMovesWhilePlayerCannotMove()
	{
		// While player_can_move is false, holding right for a second leaves the player at x
		// exactly 0 and in Idle mode.
		Move.player_can_move = false;
		RunRight();
		Assert.Equal(0, player.transform.position.x);
		Assert.Equal(playerStates.Idle, Move.current_mode);
	}

	[Theory]
	[InlineData("get_jump_position", "dragged_jump")]
	[InlineData("get_fire_position", "dragged_fire")]
	[InlineData("get_left_position", "dragged_left")]
	[InlineData("get_right_position", "dragged_right")]
	[InlineData("get_pause_position", "dragged_pause")]
	[InlineData("get_select_position", "dragged_select")]
	[InlineData("get_zoom_position", "dragged_zoom")]
	public void OnScreenButtonsSitAtTheViewportPointsOfTheirMarkers(string script, string marker)
	{
		// The main camera sits at z −10, and every Transform field of its position_info gets its
		// own new object. Only the marker under test is moved, to (2, 1, 0), and the button must
		// land on that point's viewport coordinates, with x between 0.6 and 0.8.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		position_info info = cam.AddComponent<position_info>();
		foreach (var f in typeof(position_info).GetFields())
			if (f.FieldType == typeof(Transform)) f.SetValue(info, new GameObject(f.Name).transform);
		Transform m = (Transform)typeof(position_info).GetField(marker).GetValue(info);
		m.position = new Vector3(2, 1, 0);
		GameObject button = new GameObject("button");
		button.AddComponent(script);
		Engine.Frames(2);
		Assert.Equal(Camera.main.WorldToViewportPoint(m.position), button.transform.position);
		Assert.InRange(button.transform.position.x, 0.6f, 0.8f);
	}
}
