/*
 * Rotor blade that spawns explosivePrefab at its own position on every physics step that it
 * touches something. A Player contact also plays its audio and sends apply_damage with damage.
 */
using UnityEngine;

[System.Serializable]
public class Attack_helicopterblade : MonoBehaviour {
public Transform explosivePrefab;
public float damage = 500;

void OnCollisionStay (Collision collisionInfo) {
	if (collisionInfo.transform.tag == "Player"){
	    audio.Play();
		collisionInfo.transform.SendMessage("apply_damage",damage);	
		Instantiate(explosivePrefab,transform.position,Quaternion.identity);
	}
	if (collisionInfo.transform.tag != "Player")
	Instantiate(explosivePrefab,transform.position,Quaternion.identity);
}
}
