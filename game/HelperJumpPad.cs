/*
 * Launches a Player or Enemy that hits it by setting their upward velocity to power, but only
 * while Stuff.health is above zero. Players also get their PlayerJumping state set to jumping, a
 * raised jump count and the jump animation.
 */
using UnityEngine;

[System.Serializable]
public class HelperJumpPad : MonoBehaviour {
public float power = 20;
public bool only_from_top = true;
private bool not_on_top;

void OnCollisionEnter (Collision collisionInfo) {
	if ( collisionInfo.transform.tag == "Player" || collisionInfo.transform.tag == "Enemy")
	if (Stuff.health > 0){
		// The sound plays before the from-top test, so a skipped launch still makes the sound.
		audio.Play();
		if (only_from_top){
		not_on_top = true;
		for (int i = 0; i < collisionInfo.contacts.Length; i++) {
			// A landing from above shows a normal pointing down (y below -0.9); any such contact
			// allows the launch, as in BouncePad.
			if (collisionInfo.contacts[i].normal.y - 1 != 0)
			if (collisionInfo.contacts[i].normal.y < -0.9f) not_on_top = false;
		}
		if (not_on_top) return;
	}
	if (collisionInfo.transform.tag == "Enemy"){
		Vector3 velocity = collisionInfo.rigidbody.velocity;
		velocity.y = power;
		collisionInfo.rigidbody.velocity = velocity;
	}
	else{
	PlayerJumping playerJumping = collisionInfo.transform.GetComponent(typeof(PlayerJumping)) as PlayerJumping;
	// jumped goes from 0 to 1 unless the player is falling, and any other value is set straight
	// to 2.
	if (playerJumping.jumped == 0 && playerJumping.playerMovement.current_mode != playerStates.Falling)
	playerJumping.jumped+=1; else playerJumping.jumped = 2;
	playerJumping.playerMovement.current_mode = playerStates.Jumping;
	Vector3 velocity = collisionInfo.transform.rigidbody.velocity;
	velocity.y = power;
	collisionInfo.transform.rigidbody.velocity = velocity;

	playerJumping.playerMovement.play_animation(playerJumping.animation_jump);
	}
}
}
}
