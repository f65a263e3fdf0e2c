/*
 * On each Fire1 press, if the grenade count held in collisions is above zero, spawns cratePrefab
 * here and pushes it along this object's forward. It then spends one grenade and shows the new
 * count in GUIgrenadecount.
 */
using UnityEngine;

[System.Serializable]
public class Shoot : MonoBehaviour
{
    public float speed =3.0f;
    public Transform cratePrefab;
    
    void Update()
    {
	if (Input.GetButtonDown("Fire1")) {
		
		// At zero nothing spawns, so the count never goes below zero here.
		if(collisions.GRENADE_AMMO>0) {
		Transform clone;
		clone = Instantiate(cratePrefab, transform.position, Quaternion.identity) as Transform;
		
		clone.rigidbody.AddForce(transform.forward*speed);
			collisions.GRENADE_AMMO=collisions.GRENADE_AMMO-1;
			GameObject ammo_text=GameObject.Find("GUIgrenadecount");
			ammo_text.guiText.text=""+collisions.GRENADE_AMMO;
		}
		
	}
	
    }

}
