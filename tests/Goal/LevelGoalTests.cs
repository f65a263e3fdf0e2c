/*
 * Tests that each kind of level goal finishes a level: a trigger box the player walks into, the
 * plain, group and apache body-count goals, and the level08 goal that first moves the main camera
 * to a stored spot. Each test sets the shared static Stuff fields that pick the level and the
 * counts, builds a level through GoalKit, and advances simulated time with Engine.Run or
 * Engine.Frame. It then checks Stuff.level_goal, the player's camera and animation, and the scene
 * named by Application.loadedLevelName. The timings asserted are the delays each goal waits before
 * it loads the next scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelGoalTests : GameTest
{
	[Theory]
	[InlineData("level03", 2f, 3f)]
	[InlineData("B_level05", -15f, 30f)]
	public void PlayerAtTheGoalEndsTheLevelOnce(string level, float z, float speed)
	{
		// lastlevel picks the camera values the goal applies: z_distance 2 and max_speed 3 for
		// level03, and -15 and 30 for the B_ level.
		Stuff.lastlevel = level;
		var player = GoalKit.Level();
		player.transform.position = new Vector3(-2, 1, 0);
		// The goal box starts 4 units right of the player at x -2, so holding right for half a
		// second walks the player into its trigger.
		var goal = GoalKit.Box<TriggerGoal>("trigger_goal", new Vector3(2, 1, 0), new Vector3(4, 4, 2), trigger: true);
		Engine.Run(0.2f);
		Assert.False(goal.activate_boss);
		Input.PressKey(KeyCode.RightArrow);
		Engine.Run(0.5f);
		Input.ReleaseKey(KeyCode.RightArrow);
		Engine.Run(0.5f);
		Assert.True(goal.activate_boss);
		// Touching the trigger only sets activate_boss, so the level is not finished yet and the
		// fall wall still exists.
		Assert.False(Stuff.level_goal);
		Assert.NotNull(GameObject.Find("/Walls/fall"));

		// Once can_trigger is true, one frame is enough to finish the level: the fall wall is
		// removed, movement is locked and the Goal animation plays.
		goal.can_trigger = true;
		Engine.Frame();
		var cam = player.GetComponent<PlayerCamera>();
		Assert.True(Stuff.level_goal);
		Assert.Null(GameObject.Find("/Walls/fall"));
		Assert.False(player.GetComponent<PlayerMovement>().player_can_move);
		Assert.Equal("Goal", GoalKit.Anim(player));
		Assert.Equal(new object[] { z, speed }, new object[] { cam.z_distance, cam.max_speed });

		var fade = Camera.main.GetComponent<HelperFadeout>();
		// The screen stays unfaded for 2.9 seconds, and one second later the fade alpha is partway
		// up, between 0.5 and 0.95.
		Engine.Run(2.9f);
		Assert.Equal("Goal", GoalKit.Anim(player));
		Assert.Equal(0f, fade.alpha);
		Engine.Run(1f);
		Assert.InRange(fade.alpha, 0.5f, 0.95f);
		// The fade is drawn as a single full-screen black texture whose alpha follows the fade
		// component.
		var cover = GUI.drawn.Single(c => c.kind == "DrawTexture");
		Assert.Equal(new object[] { new Rect(0, 0, Screen.width, Screen.height), new Color(0, 0, 0, fade.alpha) }, new object[] { cover.rect, cover.color });
		// No scene has loaded about 3.9 seconds after the goal, and LevelStats loads within the
		// next 0.2 seconds.
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("LevelStats", Application.loadedLevelName);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void FortyKillsEndTheLevelAfterSlowMotion()
	{
		var player = GoalKit.Level();
		var goal = Add<kills_goal>("kills");
		goal.gameObject.AddComponent<GUIText>();
		goal.other = player.transform;
		// At 39 of 40 only the counter text changes, and that text has two spaces after the colon.
		Stuff.bodycount = 39;
		Engine.Frame();
		Assert.Equal("Kills:  39/40", goal.guiText.text);
		Assert.False(Stuff.level_goal);

		// The fortieth kill finishes the level in the same frame and drops the time scale to 0.2
		// for slow motion.
		Stuff.bodycount = 40;
		Engine.Frame();
		Assert.True(Stuff.level_goal);
		Assert.Null(GameObject.Find("/Walls/fall"));
		Assert.False(player.GetComponent<PlayerMovement>().player_can_move);
		Assert.Equal(0.2f, Time.timeScale);
		// Slow motion is still on after 3.9 seconds and ends by 4.1 seconds.
		Engine.Run(3.9f);
		Assert.Equal(0.2f, Time.timeScale);
		Engine.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Goal", GoalKit.Anim(player));
		Assert.Equal(3f, player.GetComponent<PlayerCamera>().z_distance);
		// The next scene loads between 7.8 and 8.1 seconds after the fortieth kill (3.9 + 0.2 +
		// 3.7, then 0.3 more).
		Engine.Run(3.7f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("LevelStats", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("B_level02", "LevelStats")]
	[InlineData("B_level05", "post_screen_B_level05")]
	public void GroupGoalEndsWhenTheLastBossFalls(string level, string next)
	{
		// The last level picks the next scene: B_level02 goes to LevelStats and B_level05 to its
		// own post screen.
		Stuff.lastlevel = level;
		var player = GoalKit.Level();
		var goal = Add<kills_goal_group_script>("kills_goal_group");
		goal.other = player.transform;
		goal.bosses = 1;
		Engine.Frame();
		Assert.False(Stuff.level_goal);
		// Dropping bosses to zero starts the ending: level_goal is set within 4.1 seconds and the
		// camera pulls back to z -15.
		goal.bosses--;
		Engine.Run(4.1f);
		Assert.True(Stuff.level_goal);
		Assert.Equal(-15f, player.GetComponent<PlayerCamera>().z_distance);
		Engine.Run(4f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void ApacheGoalCountsBodiesWithoutText()
	{
		var player = GoalKit.Level();
		// The apache goal gets no GUIText, so it must still finish at 40 bodies and reach
		// LevelStats within 8.2 seconds without logging an exception.
		Add<kills_goal_apache>("kills").other = player.transform;
		Stuff.bodycount = 40;
		Engine.Run(8.2f);
		Assert.Equal("LevelStats", Application.loadedLevelName);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void Level08GoalShowsTheLastCameraPlaceFirst()
	{
		Stuff.lastlevel = "level08";
		var player = GoalKit.Level();
		var goal = Add<kills_goal_level08>("kills");
		goal.gameObject.AddComponent<GUIText>();
		goal.other = player.transform;
		goal.camera_aim_killerbean = player.transform;
		goal.cam_position = Add<last_cam_position>("cam_position").transform;
		goal.cam_position.GetComponent<last_cam_position>().last_position = new Vector3(30, 5, -10);
		// This goal watches level_kills rather than bodycount, and in the same frame it sets the
		// time scale to 0.3 and moves the main camera near the stored x of 30.
		Stuff.level_kills = 40;
		Engine.Frame();
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Camera.main.transform.position.x > 29);
		// Normal speed returns by 5.1 seconds, and the level's own post screen loads within 4
		// more.
		Engine.Run(5.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Goal", GoalKit.Anim(player));
		Engine.Run(4f);
		Assert.Equal("post_screen_level08", Application.loadedLevelName);
	}
}
