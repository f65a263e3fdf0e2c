/*
 * A timed elevator that climbs from start_postion to floor1, then to floor2, and returns, with the
 * whole cycle driven by currentTime in LateUpdate. Any collider in its trigger is parented to it
 * so it rides along.
 */
using UnityEngine;

[System.Serializable]
public class survival_elevator : MonoBehaviour
{
	private bool activated ;
	private float currentTime ;
	public float speed = 1.5f;
 
	public Vector3 start_postion = new Vector3(0,-3.209566f,0);
	public Vector3 floor1 = new Vector3(0,1.714567f,0);
	public Vector3 floor2 = new Vector3(0,6.567884f,0);
	
	public float time_pause = 3.0f ;
	private bool at_start = true;
	private bool at_floor1 ;
	private bool at_floor2 ;

	public void Start () 
	{
		Physics.IgnoreLayerCollision(14,14,true);
		transform.position = start_postion;
	}
	
	public void OnTriggerEnter(Collider other) 
	{ 
		
		// OnTriggerStay re-arms the cycle if a rider is still aboard after the cycle ends.
		activated = true;
		
		other.transform.parent = transform.gameObject.transform; 
	} 
	
	public void OnTriggerStay(Collider other) 
	{
		
		if (activated == false)
		{activated = true; }
	} 
	
	public void OnTriggerExit(Collider other) 
	{ 	

		other.transform.parent = null;		
		
	} 
	 
	public void LateUpdate () 
	{
		if (activated == true)
		{
			currentTime += Time.deltaTime;
			
			// The clock is not reset at the end of a cycle. So a new cycle starting at home waits
			// until currentTime passes three pauses, then zeroes it and climbs again.
			if (at_start == true && currentTime > time_pause*3)
			{
				currentTime = 0;				
			}
			
			else if (at_start == true && currentTime < time_pause)
			{
				// Lerp clamps t at 1, so at speed 1.5 the lift sits exactly on floor1 after about
				// 0.67 s and the == test can pass.
				transform.position = Vector3.Lerp(start_postion, floor1, currentTime * speed);
				
				if (transform.position == floor1)
				{
					at_start = false ;
					at_floor1 = true ;
				}
			}
				
			else if (at_floor1 == true && currentTime > time_pause)
			{				
				transform.position = Vector3.Lerp(floor1, floor2, (currentTime-time_pause) * speed);
				
				if (transform.position == floor2)
				{
					at_floor1 = false ;
					at_floor2 = true ;
				}
			}
			
			else if (at_floor2 == true && currentTime > time_pause+time_pause)
			{
				transform.position = Vector3.Lerp(floor2, start_postion, (currentTime-time_pause-time_pause) * speed);
				
				if (transform.position == start_postion)
				{
					activated = false ;
					at_floor2 = false ;
					at_start = true ;
				}
			}
		}
	}

} 
