/*
 * Waits for the bosses counter to reach zero or below, then sets Stuff.level_goal once and runs
 * Goal. This class never lowers bosses itself; it only reads it. Goal locks the player and slows
 * time, then plays the goal animation with the camera set to z_distance -15 and speed 30. After a
 * fade-out it picks the next scene from Stuff.lastlevel.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class kills_goal_group_script : MonoBehaviour
{
	/// <summary>
	/// Starts at 4, so four decrements trigger the goal.
	/// </summary>
	public int bosses;
	public Transform other;
	public float wait_till_fadeout;
	public float wait_till_lvl_change;
	public bool triggered;

	public kills_goal_group_script()
	{
		this.bosses = 4;
		this.wait_till_fadeout = 3f;
		this.wait_till_lvl_change = 4f;
	}

	public virtual void Update()
	{
		if (this.bosses <= 0 && !this.triggered)
		{
			this.triggered = true;
			Stuff.level_goal = true;
			this.StartCoroutine(this.Goal());
		}
	}

	public virtual IEnumerator Goal()
	{
		PlayerMovement playerMovement = (PlayerMovement)this.other.GetComponent(typeof(PlayerMovement));
		PlayerCamera playercamera = (PlayerCamera)this.other.GetComponent(typeof(PlayerCamera));
		playerMovement.player_can_move = false;
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds(0.8f);
		Time.timeScale = 1f;
		playerMovement.play_animation(playerMovement.animation_goal);
		playercamera.extra_position = new Vector2(0f, 0f);
		playercamera.z_distance = -15f;
		playercamera.max_speed = 30f;
		yield return new WaitForSeconds(this.wait_till_fadeout);
		HelperFadeout helperFadeout = (HelperFadeout)Camera.main.GetComponent(typeof(HelperFadeout));
		if (helperFadeout)
		{
			this.StartCoroutine(helperFadeout.circle_fade("out"));
		}
		yield return new WaitForSeconds(this.wait_till_lvl_change - this.wait_till_fadeout);
		// The four B_level scenes go to LevelStats; any other value X loads post_screen_X.
		if (Stuff.lastlevel == "B_level01" || Stuff.lastlevel == "B_level02" || Stuff.lastlevel == "B_level03" || Stuff.lastlevel == "B_level04")
		{
			Application.LoadLevel("LevelStats");
		}
		else
		{
			Application.LoadLevel("post_screen_" + Stuff.lastlevel);
		}
	}
}
