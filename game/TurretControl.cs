/*
 * Turns a turret toward its target and fires bullets while the target is within range and in line
 * of sight. Update calls CanAttackTarget every frame, and that check switches between Attack,
 * which starts a repeating TurretShoot, and Idle, which cancels it. Each turret keeps its own
 * mode.
 */
using UnityEngine;

[System.Serializable]
public class TurretControl : MonoBehaviour
{

	public Transform target;		
	public float range = 10.0f;

	public Transform bulletPrefab;
	public float speed= 1000;

	public string mode = "idle";



		void Awake() {
		if(!target) target = GameObject.FindWithTag ("Player").transform;

	}
	
	void Update()
    	{
		
			if (target) {	
		if(CanAttackTarget()) {
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
            			// Slerping by deltaTime * 2 each frame eases the turret toward the target;
            			// bullets leave along transform.forward, so they follow this eased aim.
            			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2.0f);
           		}
		}
	}
	
	public bool CanAttackTarget () {

        	float distance = Vector3.Distance(transform.position, target.position);

        if(distance > range)
        {
           
           Idle();
           return false;
        }

        // test if there are no obstacles between us and the target

  	RaycastHit hit;

    	// Linecast reports the first collider between the turret and the target; anything there
    	// not tagged Player blocks the shot.
    	if (Physics.Linecast(transform.position, target.position, out hit)) 
	{
		
		if (hit.collider.gameObject.tag!="Player") {

               	Idle();
               	return false;
				
		} else {
			
			Attack();
               		return true;
		}
	} else {
		//NOTHING IN BETWEEN!
		print("IN range!");
				
		// With nothing hit, returns true without calling Attack, so mode and firing stay as they
		// were.
		return true;
	}
    
        
    	}
	
	public void Attack() {
		if(mode!="attack") {
		// Fires first after 2 seconds, then every 0.5 seconds; the mode check stops repeated calls
		// from stacking more invokes.
		InvokeRepeating("TurretShoot", 2, 0.5f);
		mode="attack";
		print("ATTACK!!!");
		}
	}
	
	public void Idle() {
		if(mode!="idle") {
			// Cancels every Invoke on this behaviour, and the only one here is TurretShoot.
			CancelInvoke();
			mode="idle";
			print("guns idle");
		}
	}
	
    public void TurretShoot () {
		
		Transform attack_bullet;
 		attack_bullet = Instantiate(bulletPrefab, transform.position, Quaternion.identity) as Transform;
		 attack_bullet.rigidbody.AddForce(transform.forward*speed);
    }


	

}
