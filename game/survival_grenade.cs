/*
 * A launcher that turns toward target every frame and fires a grenade with a set hop and a forward
 * push whenever its countdown reaches zero. The delay between shots follows the Timer's
 * time_lasted: 45 s below 60, 30 s below 120, 20 s below 180, and 15 s from then on.
 */
using UnityEngine;

[System.Serializable]
public class survival_grenade : MonoBehaviour
{
	public Transform target;
	
	public Transform bulletPrefab;
	public Transform muzzleflash;
	
	public float speed = 1000f;
	public AudioClip gunshot;
		
	public float time_wait = 20.0f;
	/// <summary>
	/// Starting at 20 makes the first shot come after 20 s, before the time_lasted table applies.
	/// </summary>
	public float time_wait_count = 20.0f ;
		
	private Timer get_time ;
	
	public float new_hop = 14.0f ;
				
				
	public void Start()
	{
		audio.clip = gunshot; 

		if (target == null)
		{
			var targeted  = GameObject.Find("KillerBean");
			target = targeted.transform;
		}	
		
		get_time = GameObject.Find("Timer_object").GetComponent(typeof(Timer)) as Timer ;
	}
	
	public void Update () 
	{
		var looktopos  = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
		
		transform.rotation = Quaternion.Slerp (transform.rotation, looktopos, Time.deltaTime * 4);
		
		if (get_time.time_lasted < 60 )
		{
			time_wait = 45 ;
		}
		
		else if (get_time.time_lasted >= 60 && get_time.time_lasted < 120 )
		{
			time_wait = 30 ;
		}
		
		else if (get_time.time_lasted >= 120 && get_time.time_lasted < 180 )
		{
			time_wait = 20 ;
		}
		
		else if (get_time.time_lasted >= 180 )
		{
			time_wait = 15 ;
		}
		
		if (time_wait_count <= 0)
		{
			if (Stuff.volume_on)
			{audio.Play () ;}
			
			var shootfrom = transform.Find("shoot_from");
			Transform muzzlefire = Instantiate(muzzleflash, shootfrom.position + new Vector3(0,0,-1), transform.rotation) as Transform ;
			

			Transform instance = Instantiate(bulletPrefab, shootfrom.position, Quaternion.identity) as Transform ;
			var bullet = instance.GetComponent(typeof(survival_grenade_script)) as survival_grenade_script ;
						
			bullet.hop = new_hop ;
			
			instance.rigidbody.AddForce(transform.forward * speed);
			
			// The delay is read only when a shot fires, so a tier change takes effect after the
			// current wait; a shot at 59 s still waits 45 s.
			time_wait_count = time_wait ;
		}
		
		else
		{			
			time_wait_count = Mathf.Max(0,time_wait_count-Time.deltaTime);
		}
	}
}
