/*
 * A turret that fires only while a Player-tagged collider is inside its trigger. Update turns it
 * toward target and calls TurretShoot. TurretShoot fires a muzzle flash and three bullets spread
 * by different upward forces, then waits time_wait seconds before the next volley.
 */
using UnityEngine;

[System.Serializable]
public class spiketank_gun_script : MonoBehaviour
{
	public Transform target;
	
	public Transform bulletPrefab;
	public Transform muzzleflash;
	
	public float speed = 1000f;
	
	public object faireFeu;
	
	public int cadence = 4;
	public AudioClip gunshot;
		
	public float time_wait = 0.8f;
	/// <summary>
	/// This is counted down only in TurretShoot's else branch, and TurretShoot runs only while
	/// can_shoot is true, so the countdown pauses while the player is away.
	/// </summary>
	private float time_wait_count ;
	
	public bool can_shoot = false;
	
	
	public void OnTriggerEnter(Collider other)
	{		
		if (other.transform.tag == "Player")
		{
			can_shoot = true;
		}
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		if (other.transform.tag == "Player")
		{
			can_shoot = false;
		}
	}
	
	public void Start()
	{
		audio.clip = gunshot; 

		// Without a target set in the inspector, one is looked up by name at start.
		if (target == null)
		{
			var hunted  = GameObject.Find("KillerBean");
			target = hunted.transform;
		}	
	}
	
	public void Update () 
	{
		
		if (can_shoot == true)
		{		
			var rot  = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
			// Slerp by deltaTime * 3 eases the aim toward the target each frame rather than
			// snapping.
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 3);
	
			var chrono = Mathf.RoundToInt(Time.time);
			var instant = chrono % cadence;
			TurretShoot(chrono) ;
		}
	}
	
	public void TurretShoot(object chrono)
	{		
		if (time_wait_count <= 0)
		{
			if (Stuff.volume_on)
			{audio.Play () ;}
			
			var shootfrom = transform.Find("shoot_from");
			Transform instanceP = Instantiate(muzzleflash, shootfrom.position, transform.rotation) as Transform ;
			
			Transform instance = Instantiate(bulletPrefab, shootfrom.position, transform.rotation) as Transform ;
			Transform instance2 = Instantiate(bulletPrefab, shootfrom.position, transform.rotation) as Transform ;
			Transform instance3 = Instantiate(bulletPrefab, shootfrom.position, transform.rotation) as Transform ;
					
			// Collisions between layers 9 and 13, and within layer 9, are switched off scene-wide
			// on every volley.
			Physics.IgnoreLayerCollision(9,13,true);
			Physics.IgnoreLayerCollision(9,9,true);
			
			// All three bullets get the same forward force; the upward terms 300, 50 and -200 fan
			// them into a high, a level and a low shot.
			instance.rigidbody.AddForce(transform.forward * speed + transform.up * 300);
			instance2.rigidbody.AddForce(transform.forward * speed + transform.up * 50);
			instance3.rigidbody.AddForce(transform.forward * speed + transform.up * -200);
			
			faireFeu = chrono;
			time_wait_count = time_wait ;
		}
		
		else
		{			
			time_wait_count = Mathf.Max(0,time_wait_count-Time.deltaTime);
		}
	}
}
