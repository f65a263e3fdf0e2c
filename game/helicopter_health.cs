/*
 * Holds the helicopter's health: apply_damage accepts a hit only when the 0.2 s recovery window
 * has run out, and Update destroys the helicopter at zero health.
 */
using UnityEngine;

[System.Serializable]
public class helicopter_health : MonoBehaviour {
	public float AI_health=300;
	public float recover_time=0.2F;
	private float recover_time_count;
	public Transform blowup_Prefab;
	
	public void apply_damage ( float damage  ){
			// Exact comparison works because Update clamps the countdown to 0 with Mathf.Max.
			if (recover_time_count == 0 ) {
			AI_health -= damage;
			Stuff.shots_hit++;
			recover_time_count=recover_time;
			}
	}
	
	public void Update (){
		
		recover_time_count =  Mathf.Max (0, recover_time_count - Time.deltaTime);
		
		if (! (AI_health>0)) {
			GameObject.Destroy(GameObject.Find("helicopter"));
			Instantiate(blowup_Prefab, transform.position, Quaternion.identity);
			GameObject.Find("GUI_Text").guiText.text="Helicopter: 0";
			Stuff.level_kills=100;
			Stuff.bodycount=1;
			}
	}
}
