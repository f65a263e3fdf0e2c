/*
 * While the trigger_goal's activate_boss flag is set, LateUpdate sways the object around its start
 * position. x swings between posX - move_by and posX + move_by at a rate set by speed. y bobs
 * between posY and posY - 2.5 at a fixed rate.
 */
using UnityEngine;

[System.Serializable]
public class spaceship_move : MonoBehaviour
{
	private float posX;
	private float posY;
		
	public bool move = true;
	
	public float speed = 0.5f;
	
	public float time_shift ;
	
	public float move_by ;
	
	public TriggerGoal spaceship_go ;
	
	public void Start () 
	{
		posX = this.transform.position.x;
		posY = this.transform.position.y;
		
		spaceship_go = GameObject.Find("trigger_goal").GetComponent(typeof(TriggerGoal)) as TriggerGoal ;

	}
	
	public void LateUpdate () 
	{	
		if(spaceship_go.activate_boss == true)
		{
			// (sin + 1) / 2 maps sine's -1..1 onto Lerp's 0..1, and time_shift offsets the phase;
			// sin = 0 gives exactly posX.
			var lerped_x  = Mathf.Lerp(posX - move_by, posX + move_by, (Mathf.Sin((Time.time + time_shift) * speed)+1)/2);
			Vector3 position_x = transform.position;
			position_x.x = lerped_x;
			transform.position = position_x;
			
			var lerped_y  = Mathf.Lerp(posY, posY - 2.5f, (Mathf.Sin((Time.time + time_shift))+1)/2);
			Vector3 position_y = transform.position;
			position_y.y = lerped_y;
			transform.position = position_y;
		}
	}
}
