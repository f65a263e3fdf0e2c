/*
 * Shrapnel fragment like the five-piece one but with no burst prefab. Any contact not tagged
 * Projectile just removes it, and contacts with the target tag also get apply_damage. Update holds
 * the ID-selected velocity every frame, and Start tags the object Projectile and destroys it after
 * lifespan seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_shrapnel_cluster_5piece : MonoBehaviour
{
	public int ID  = 1;
	
	public float bounce  = 3;
	
	public float speed  = 30;
	
	public float damage  = 50;
	
	public float lifespan  = 0.1f;
	
	public string target  = "Enemy";
	
	public virtual void  OnCollisionStay ( Collision collisionInfo  )
	{
		// Fragments tag themselves Projectile in Start, so they do not remove each other when they
		// touch.
		if ( collisionInfo.transform.tag != "Projectile" )
		{
			Destroy ( gameObject ) ;
		}
		
		// Both checks run in order, so a target not tagged Projectile is first marked for
		// destruction above and still receives damage here, since Destroy only takes effect at
		// frame end.
		if ( collisionInfo.transform.tag == target )
		{
			collisionInfo.transform.SendMessage ( "apply_damage" , damage ) ;
			Destroy ( gameObject ) ;
		}
	}
	
	public virtual void  Update (  )
	{
		int shrapnelpiecenumber = ID;

		// Same velocity table as the five-piece fragment. With speed 30, ID 5 gives x 30 and y
		// 3.75, and ID 7 gives x 30 and y -36. IDs outside 1 to 7 keep whatever velocity physics
		// gives them.
		switch (shrapnelpiecenumber)
		{
		    case 1:
		        rigidbody.velocity = new Vector3 ( speed * -1 , rigidbody.velocity.y , rigidbody.velocity.z ) ;
				rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , speed / 8 , rigidbody.velocity.z ) ;
				break;
		        
		    case 2:
		        rigidbody.velocity = new Vector3 ( (speed / 1.5f) * -1 , rigidbody.velocity.y , rigidbody.velocity.z ) ;
				rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , speed / 1.2f , rigidbody.velocity.z ) ;
				break;
				
				
		    case 3:
		        rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , speed , rigidbody.velocity.z ) ;
				break;
				
		    case 4:
		        rigidbody.velocity = new Vector3 ( speed / 1.5f , rigidbody.velocity.y , rigidbody.velocity.z ) ;
				rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , speed / 1.2f , rigidbody.velocity.z ) ;
				break;
		         
		    case 5:
		        rigidbody.velocity = new Vector3 ( speed , rigidbody.velocity.y , rigidbody.velocity.z ) ;
				rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , speed / 8 , rigidbody.velocity.z ) ;
				break;
		    
		    case 6:
		        rigidbody.velocity = new Vector3 ( speed * -1 , rigidbody.velocity.y , rigidbody.velocity.z ) ;
				rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , (speed * -1.2f) , rigidbody.velocity.z ) ;
				break;
		        
		    case 7:
		        rigidbody.velocity = new Vector3 ( speed , rigidbody.velocity.y , rigidbody.velocity.z ) ;
				rigidbody.velocity = new Vector3 ( rigidbody.velocity.x , (speed * -1.2f) , rigidbody.velocity.z ) ;
				break;
		        
		        
		    default:
				break;
		}
	}
	
	public virtual IEnumerator  Start (  )
	{
		// The tag is set before the wait, so sibling fragments see it from their first collision
		// onward.
		gameObject.tag = "Projectile";
		
		yield return new WaitForSeconds ( lifespan ) ;
		
		Destroy ( gameObject ) ;
	}
	
	public virtual void  Main (  ) {}
}
