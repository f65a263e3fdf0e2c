/*
 * Holds the grenade count that Shoot also uses. Moving a CharacterController into a Grenadescrate
 * object removes the crate and adds 8 grenades. Each frame, a 5-unit ray cast forward plays
 * door_open on any Door it hits.
 */
using UnityEngine;

[System.Serializable]
public class collisions : MonoBehaviour
{ 
	
	static public int GRENADE_AMMO;
	
	
	void OnControllerColliderHit (ControllerColliderHit hit) {
			
			if(hit.gameObject.tag=="Grenadescrate") {
				Destroy(hit.gameObject);
				// For example, 3 grenades become 11, and GUIgrenadecount then shows 11.
				GRENADE_AMMO=GRENADE_AMMO+8;
				print("You got "+GRENADE_AMMO);
				GameObject ammo_text=GameObject.Find("GUIgrenadecount");
				ammo_text.guiText.text=""+GRENADE_AMMO;
			}
			
		}
		
	void Update() {
		

		RaycastHit hit;

		if (Physics.Raycast(transform.position, transform.forward, out hit, 5)) {
			

   			if(hit.collider.gameObject.tag=="Door") {
				hit.collider.gameObject.animation.Play("door_open");
				
			}
		}

	}

	
	

}
