/*
 * The player's health. apply_damage, which enemy bullets, rockets, the saw and the rotor blade send,
 * lowers health and Stuff.health (not below 0), marks the player as hit for the star rating, shows
 * the health on GUI_Health and puts PlayerMovement into Hit; at 0 the player dies through
 * PlayerDead. Hits after death or at the level goal do nothing. TriggerPickupItem adds to health.
 */
using UnityEngine;

[System.Serializable]
public class PlayerHealth : MonoBehaviour
{
	public float health = 100;
	public string animation_hit = "Hit";//must not loop: PlayerMovement leaves Hit when it ends
	private PlayerMovement playerMovement;
	private PlayerDead playerDead;

	public virtual void Start() {
		health = Stuff.health;//levelInit sets it for the level
		playerMovement = GetComponent(typeof(PlayerMovement)) as PlayerMovement;
		playerDead = GetComponent(typeof(PlayerDead)) as PlayerDead;
	}

	public virtual void apply_damage(float damage) {
		if (Stuff.health <= 0 || Stuff.level_goal) return;
		Stuff.health = (int)Mathf.Max(0, Stuff.health - damage);
		health = Stuff.health;
		Stuff.kb_hit = true;
		GameObject.Find("GUI_Health").guiText.text = "" + Stuff.health;
		playerMovement.current_mode = playerStates.Hit;
		playerMovement.play_animation(animation_hit);
		if (Stuff.health == 0) playerDead.die();
	}
}
