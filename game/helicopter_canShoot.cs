/*
 * Tracks whether the player is inside the helicopter's trigger and unlocks weapons as its health
 * drops. Health is read from the helicopter_health on /helicopter/body and shown on GUI_Text each
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class helicopter_canShoot : MonoBehaviour {
	public bool can_shoot;
	public bool rocketL_enabled=true;
	public bool rocketR_enabled=true;
	public bool gun_enabled;
	public GameObject body;
	private helicopter_health health;
	
	public void Start (){
		body=GameObject.Find("/helicopter/body");
		health=body.transform.GetComponent(typeof(helicopter_health)) as helicopter_health;
	}
	
	public void OnTriggerEnter (UnityEngine.Collider other){
		if (other.transform.tag == "Player"){
			can_shoot=true;
		}
	}
	
	public void OnTriggerExit (UnityEngine.Collider other){
		if (other.transform.tag == "Player"){
			can_shoot=false;
		}
	}
	
	public void Update (){
		GameObject.Find("GUI_Text").guiText.text="Helicopter: "+health.AI_health;
		// Below 200 health the left rocket turns off; below 100 the right rocket turns off and the
		// gun on, and nothing here turns them back.
		if (! (health.AI_health >=200)) {
			rocketL_enabled=false; 
			}
		if (! (health.AI_health >=100)) {
			rocketR_enabled=false;
			gun_enabled=true;
			}
			}
}
