/*
 * Runs the same up-to-floor1 elevator as the locked story B car, with one addition. If the player
 * leaves the trigger while the car is below no_stop_position.y and has not reached floor1, it
 * deactivates, remembers where it was and slides back to start_postion at ten times the normal
 * rate. At or above that height, leaving changes nothing and the trip continues.
 */
using UnityEngine;

[System.Serializable]
public class elevator_locked_storyB_up : MonoBehaviour {
	private bool activated;
	private float currentTime;
	private bool moving;
	public float speed =1.5F;
	public Vector3 start_postion =new Vector3(0,-3.209566F,0);
	public Vector3 floor1 =new Vector3(0, 1.714567F, 0);
	public Vector3 current_position;
	public Vector3 no_stop_position;
	public float time_pause=3;
	private bool at_start =true;
	private bool at_floor1;
	
	public void Start () {
		Physics.IgnoreLayerCollision(14,14, true);
		transform.position=start_postion;
	}
	
	public void OnTriggerEnter (UnityEngine.Collider other){
		if (other.transform.tag == "Player"){
			System.GC.Collect();
			activated=true;
			if (! moving) {
				currentTime=0;
			}
			other.transform.parent = gameObject.transform;
		}
	}
	
	public void OnTriggerStay (UnityEngine.Collider other){
		if ((other.transform.tag == "Player") && ! activated) {
			activated=true;
		}
	}
	
	public void OnTriggerExit (UnityEngine.Collider other){
		if (other.transform.tag == "Player"){ 
			other.transform.parent = null;
			if (! (transform.position.y >= no_stop_position.y)) {
				activated=false;
				// The position is captured here so the return Lerp runs from a fixed point rather
				// than from the moving transform.
				current_position=transform.position;
				currentTime=0;
			} 
		}
	}
	
	public void LateUpdate (){
		if (activated){
			currentTime += Time.deltaTime;
			
			if (at_start){
				transform.position=Vector3.Lerp (start_postion, floor1, currentTime*speed);
								
				moving=true;
				if (transform.position == floor1) {
					currentTime=0;
					at_start=false;
					at_floor1=true;
				}
			}
			
			if (! at_floor1 && !at_start){
				transform.position=Vector3.Lerp (floor1, start_postion, currentTime*speed);
				if (transform.position == start_postion) {
					currentTime=0;
					activated=false;
					at_floor1=false;
					at_start=true;
				}	
			}
		} else if (!activated && moving && !at_floor1) {
			if (! (transform.position.y >= no_stop_position.y)) {
				currentTime += Time.deltaTime;
				// With speed 1.5 the fraction grows by 15 per second, so the return from
				// current_position takes about 0.07 s; clearing moving afterwards lets the next
				// entry restart the timer.
				transform.position=Vector3.Lerp (current_position, start_postion, currentTime*speed*10);
				if (transform.position == start_postion) {
					currentTime=0;
					activated=false;
					at_floor1=false;
					at_start=true;
					moving = false;
				}
			}
		}
	}
}
