/*
 * Fragment that drifts left at a fixed velocity and, on its first qualifying contact, replaces
 * itself with the leftinstance prefab; it also damages Enemy-tagged objects it touches. The
 * contact rules match the five-piece shrapnel: a contact less than 0.8 below the centre, or more
 * than 0.3 to either side, triggers the spawn. The exploded flag limits that spawn to one. If
 * nothing is hit, the fragment simply disappears after lifespan seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_shrapnel_left : MonoBehaviour
{
	public Transform leftinstance;
	
	public int ID  = 1;
	
	public float bounce  = 3;
	public float speed  = 3;
	
	public float damage  = 50;
	
	public float lifespan  = 2.5f;
	
	private bool exploded;
	
	public virtual void  OnCollisionStay ( Collision collisionInfo  )
	{
		if ( collisionInfo.transform.tag != "Projectile" )
		{
			var  contacts = collisionInfo.contacts;
			
			for ( var i = 0; i < contacts.Length; i++ )
			{
				if (!((transform.position.y - contacts[i].point.y) >= 0.8f) && !exploded)
				
				{
					exploded = true;
					rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , bounce , rigidbody.velocity.z ) ;
					
					Destroy ( gameObject ) ;
					Instantiate ( leftinstance , transform.position , Quaternion.identity ) ;
				}
				
				if (!((transform.position.x - contacts[i].point.x) >= -0.3f) && !exploded)
				{
					exploded = true;
					Destroy ( gameObject ) ;
					
					Instantiate ( leftinstance , transform.position , Quaternion.identity ) ;
				}
				
				if (!((transform.position.x - contacts[i].point.x) <= 0.3f) && !exploded)
				{
					exploded = true;
					Destroy ( gameObject ) ;
					
					Instantiate ( leftinstance , transform.position , Quaternion.identity ) ;
				}
			}
		}
		
		if ( collisionInfo.transform.tag == "Enemy" )
		{
			collisionInfo.transform.SendMessage ( "apply_damage" , damage ) ;
			
			Destroy ( gameObject ) ;
			
			// Damage lands even if a contact check above already spawned the prefab; only a second
			// spawn is skipped.
			if ( exploded ) return;
			exploded = true;
			Instantiate ( leftinstance , transform.position , Quaternion.identity ) ;
		}
	}
	
	public virtual void  Update (  )
	{
		// Re-applied each frame, so with speed 3 the velocity is held at x -3 and y 1 regardless
		// of gravity, while z is left as physics sets it.
		rigidbody.velocity = new Vector3 ( speed * -1 , rigidbody.velocity.y , rigidbody.velocity.z ) ;
		rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , speed / 3 , rigidbody.velocity.z ) ;
	}
	
	public virtual IEnumerator  Start (  )
	{
		gameObject.tag = "Projectile";
		
		yield return new WaitForSeconds ( lifespan ) ;
		
		Destroy ( gameObject ) ;
	}
	
	public virtual void  Main (  ) {}
}
