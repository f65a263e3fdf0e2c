/*
 * The player's death, which PlayerHealth calls at 0 health. Each death counts in
 * Stuff.level_deaths. With a life left it costs one and the player comes back at last_respawn (the
 * checkpoint TriggerRespawner last recorded) with full health, and Stuff.player_spawned is set for
 * the hazards waiting on it. With none left the run ends: a survival level records the time lasted
 * and shows LevelStats, any other level loads GameOver.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDead : MonoBehaviour
{
	public Transform last_respawn;

	public virtual void die() {
		Stuff.level_deaths++;
		if (Stuff.lives > 0) {
			Stuff.lives--;
			if (last_respawn) transform.position = last_respawn.position;
			rigidbody.velocity = Vector3.zero;
			Stuff.health = Stuff.max_health;
			(GetComponent(typeof(PlayerHealth)) as PlayerHealth).health = Stuff.max_health;
			GameObject.Find("GUI_Health").guiText.text = "" + Stuff.health;
			PlayerMovement playerMovement = GetComponent(typeof(PlayerMovement)) as PlayerMovement;
			playerMovement.current_speed = 0;
			playerMovement.current_mode = playerStates.Idle;
			playerMovement.play_animation(playerMovement.animation_idle);
			Stuff.player_spawned = true;
		}
		else if (Stuff.lastlevel == "survival01" || Stuff.lastlevel == "survival02" || Stuff.lastlevel == "survival03") {
			Stuff.time_survival = (GameObject.Find("Timer_object").GetComponent(typeof(Timer)) as Timer).time_lasted;
			Application.LoadLevel("LevelStats");
		}
		else Application.LoadLevel("GameOver");
	}
}
