/*
 * Drives the tank boss left and right along x at its start height, as a loop. It picks a random x
 * between borderL and borderR and a direction toward it, then moves there. It slows down within 1
 * unit of that x and waits a random min_waittime to max_waittime seconds before picking again.
 */
using UnityEngine;

[System.Serializable]
public class tankboss_AI : MonoBehaviour
{
	private float height_position ;
	public Transform borderL ;
	public Transform borderR ;
	
	public float next_position_x = 0;
	
	public float speed = 0.1f ;
	public float current_speed ;
	
	public float min_waittime = 2.0f ;
	public float max_waittime = 4.0f ;
	
	private bool at_position ;
	private bool get_new_waittime ;
	private bool should_move ;
	/// <summary>
	/// Starting true makes the first Update pick a target straight away.
	/// </summary>
	private bool get_new_position = true ;

	private float random_waittime ; 
	private float current_time ;	
	public int direction ;
		
	public void Start () 
	{
		current_time = 0 ;
		height_position = transform.position.y;
	}

	public void Update () 
	{		
		if (get_new_waittime == true)
		{
			random_waittime = Random.Range(min_waittime,max_waittime);
			at_position = true ;
			get_new_waittime = false;
		}
		
		if (at_position == true)
		{
			random_waittime -= Time.deltaTime;
			
			if (random_waittime <= 0)
			{
				get_new_position = true ;
				at_position = false ;
			}
		}
		
		if (get_new_position == true)
		{
			next_position_x = Random.Range(borderL.position.x, borderR.position.x);
			
			if (next_position_x >= transform.position.x)
			{ direction = 1;}
			
			if (next_position_x < transform.position.x)
			{ direction = -1;}


			
			current_speed = speed;
			
			should_move = true ;
			get_new_position = false ;
		}
		
		if (should_move == true && get_new_position == false)
		{
			Vector3 position = transform.position;
			// y is pinned to the start height on every moving frame.
			position.y = height_position ;
			transform.position = position;
			
			
			if (direction == 1 && transform.position.x <= next_position_x -1)
			{
				transform.Translate(Time.deltaTime * current_speed * direction, 0, 0);
			}
			
			
			// Inside 1 unit of the target, speed is divided by 1.01 each frame, and the move ends
			// once it drops below 0.5. From 5 that takes about 232 frames; from the default 0.1 it
			// ends on the first such frame.
			if (direction == 1 && transform.position.x > next_position_x -1)
			{
				current_speed /= 1.01f ;
				
				transform.Translate(Time.deltaTime * current_speed * direction, 0, 0);
				
				if (current_speed < 0.5f)
				{
				get_new_waittime = true ;
				should_move = false ;
				}
			}
			
			if (direction == -1 && transform.position.x >= next_position_x +1)
			{
				transform.Translate(Time.deltaTime * current_speed * direction, 0, 0);
			}
			
			
			if (direction == -1 && transform.position.x < next_position_x +1)
			{
				current_speed /= 1.01f ;
				
				transform.Translate(Time.deltaTime * current_speed * direction, 0, 0);
				
				if (current_speed < 0.5f)
				{
				get_new_waittime = true ;
				should_move = false ;
				}
			}
			
			
			//Check if in position
			
			if (direction == 1 && transform.position.x >= next_position_x)
			{
				// Reaching or passing the target also ends the move, even before speed has
				// decayed.
				get_new_waittime = true ;
				should_move = false ;
			}
			
			//Check if in position
			
			if (direction == -1 && transform.position.x <= next_position_x)
			{
				get_new_waittime = true ;
				should_move = false ;
			}
		}
		
	}
}
