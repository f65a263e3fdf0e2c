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
		float y = power;
		Vector3 velocity = collisionInfo.rigidbody.velocity;
		velocity.y = y;
		collisionInfo.rigidbody.velocity = velocity;
	}
	else{
	PlayerJumping script = collisionInfo.transform.GetComponent(typeof(PlayerJumping)) as PlayerJumping;
	// jumped goes from 0 to 1 unless the player is falling, and any other value is set straight
	// to 2.
	if (script.jumped == 0 && script.playerMovement.current_mode != playerStates.Falling)
	script.jumped+=1; else script.jumped = 2;
	script.playerMovement.current_mode = playerStates.Jumping;
	float y2 = power;
	Vector3 velocity2 = collisionInfo.transform.rigidbody.velocity;
	velocity2.y = y2;
	collisionInfo.transform.rigidbody.velocity = velocity2;

	script.playerMovement.play_animation(script.animation_jump);
	}
}
}
}
