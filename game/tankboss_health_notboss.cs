/*
 * Handles gun health the same way as tankboss_health, but reports to tank_boss_mover's
 * tankboss_dead_notBoss and adds no kills.
 */
using UnityEngine;

[System.Serializable]
public class tankboss_health_notboss : MonoBehaviour
{
	public float AI_health = 300 ;

	public float recover_time = 0.2f ;
	private float recover_time_count ;
	
	public Transform blowup_Prefab ;
	public Transform smoke_Prefab ;
	
	public tankboss_dead_notBoss tankboss ;
	
	public void Start () 
	{
		tankboss = GameObject.Find("tank_boss_mover").GetComponent(typeof(tankboss_dead_notBoss)) as tankboss_dead_notBoss;
	}
	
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
		
		if(AI_health <= 0 )
		{		
			tankboss.guns_destroyed = tankboss.guns_destroyed + 1;

			// The Instantiate calls after Destroy still work, because the object lasts until the
			// frame ends and its position is read now.
			Destroy(gameObject);			
			
			Instantiate(blowup_Prefab, transform.position, Quaternion.identity);
			if (smoke_Prefab != null)
			{Instantiate(smoke_Prefab, transform.position, Quaternion.identity);}
		}
	}
}
