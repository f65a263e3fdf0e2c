/*
 * Tracks the destroyer's health. apply_damage subtracts damage only while the recovery countdown
 * is zero, and Update runs that countdown down. The first time health is at or below zero, Update
 * spawns an explosion, sets can_trigger on the trigger_goal object's TriggerGoal, adds 10 to
 * Stuff.level_kills and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class spaceship_health : MonoBehaviour
{
	public Transform blowup_Prefab;
	public Transform other;
	public float wait_till_fadeout = 3.0f;
	public float wait_till_lvl_change = 4.0f;
			
	public bool triggered = false ;

	public float AI_health = 1000 ;

	public float recover_time = 0.2f ;
	private float recover_time_count ;
	
	public void apply_damage(float damage)
	{		
		// The exact zero test works because Update clamps the countdown to 0 with Mathf.Max.
		if (recover_time_count == 0)
		{	
			AI_health -= damage ;
			recover_time_count = recover_time;
		}
	}

	public void Update()
	{
		recover_time_count = Mathf.Max(0,recover_time_count-Time.deltaTime);
		
		if(AI_health <= 0 && !triggered)
		{
			triggered = true;
			Instantiate(blowup_Prefab, transform.position, Quaternion.identity);
			
			GameObject goal = GameObject.Find("trigger_goal");
				TriggerGoal trigger = goal.GetComponent(typeof(TriggerGoal)) as TriggerGoal;
				trigger.can_trigger = true;
			
			Stuff.level_kills += 10;
			
			Destroy(gameObject);
			
		}
	}
}
