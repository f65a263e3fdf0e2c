/*
 * Handles death for the non-boss version of the tank. Damage is accepted once per recover_time,
 * and at zero health or three destroyed guns the tank dies. It then spawns an explosion, sets
 * boss_dead on door_sliding_01, adds 10 kills and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class tankboss_dead_notBoss : MonoBehaviour
{
	/// <summary>
	/// tankboss_health_notboss adds one per destroyed gun; at 3 the tank dies whatever its health.
	/// </summary>
	public int guns_destroyed ;
	
	public Transform blowup_Prefab;
	public Transform other;
	public float wait_till_fadeout = 3.0f;
	public float wait_till_lvl_change = 4.0f;
			
	public bool triggered = false ;

	public float AI_health = 350 ;

	public float recover_time = 0.2f ;
	private float recover_time_count ;
	
	public void apply_damage(float damage)
	{		
		if (recover_time_count == 0)
		{	
			AI_health -= damage ;
			recover_time_count = recover_time;
		}
	}

	public void Update()
	{
		recover_time_count = Mathf.Max(0,recover_time_count-Time.deltaTime);
		
		if((AI_health <= 0 || guns_destroyed >= 3) && !triggered)
		{
			triggered = true;
			Instantiate(blowup_Prefab, transform.position, Quaternion.identity);			
			
			GameObject door = GameObject.Find("door_sliding_01");
				sliding_door_boss_activated trigger = door.GetComponent(typeof(sliding_door_boss_activated)) as sliding_door_boss_activated;
				trigger.boss_dead = true;
			
			Stuff.level_kills += 10;
			
			Destroy(gameObject);
		}
	}
}
