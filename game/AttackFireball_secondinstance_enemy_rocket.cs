/*
 * Fireball variant that bursts on touching almost anything, damages only Player-tagged objects,
 * and otherwise bursts on its own after lifespan seconds. Every burst path removes the object,
 * spawns the explosion prefab plus seven child prefabs at its position with identity rotation, and
 * disables collisions inside layer 9. The collision handler chooses by tag between a silent burst
 * and a damaging one. Start's coroutine gives the timed burst, which Unity cancels if the object
 * was already destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_secondinstance_enemy_rocket : MonoBehaviour
{
	public Transform explosivePrefab;
	public Transform leftinstance;
	public Transform left2instance;
	public Transform center;
	public Transform rightinstance;
	public Transform right2instance;
	public Transform bottomleft;
	public Transform bottomright;
	public int direction  = 1;
	public float bounce  = 3;
	public float speed  = 10;
	public float damage  = 40;
	public float lifespan  = 2;
	
	private Transform Linstance;
	private Transform L2instance;
	private Transform Center;
	private Transform Rinstance;
	private Transform R2instance;
	private Transform Lbottom;
	private Transform Rbottom;
	
	public virtual void  OnCollisionStay ( Collision collisionInfo  )
	{
		// Tag trace: a Player contact fails this test and falls to the else-if, where "Player" !=
		// "Enemy" is true, so it takes damage. Every other tag, Enemy included, takes this branch
		// and bursts without dealing damage.
		if ( collisionInfo.transform.tag != "Player" )
		{
			// Destruction is deferred to the end of the frame, which keeps transform.position
			// valid for the instantiations that follow.
			Destroy ( gameObject ) ;
			
			Instantiate ( explosivePrefab , transform.position , Quaternion.identity ) ;
			
			//spawn left three
			
			Linstance = Instantiate ( leftinstance , transform.position , Quaternion.identity ) as Transform;
			L2instance = Instantiate ( left2instance , transform.position , Quaternion.identity ) as Transform;
			Center = Instantiate ( center , transform.position , Quaternion.identity ) as Transform;
			
			//spawn right two
			
			Rinstance = Instantiate ( rightinstance , transform.position , Quaternion.identity ) as Transform;
			R2instance = Instantiate ( right2instance , transform.position , Quaternion.identity ) as Transform;
			
			//spawn bottom two
			
			Lbottom = Instantiate ( bottomleft , transform.position , Quaternion.identity ) as Transform;
			Rbottom = Instantiate ( bottomright , transform.position , Quaternion.identity ) as Transform;
			
			// This turns off layer 9 self-collisions globally, not just for the pieces just
			// spawned, and the setting persists after this object is gone.
			Physics.IgnoreLayerCollision ( 9 , 9 ) ;
		}
		
		else if ( collisionInfo.transform.tag != "Enemy" )
		{
			// No SendMessageOptions is passed here, so a receiver is required and Unity reports an
			// error if the touched object has no apply_damage method.
			collisionInfo.transform.SendMessage ( "apply_damage" , damage ) ;
			
			Destroy ( gameObject ) ;
			
			Instantiate ( explosivePrefab , transform.position , Quaternion.identity ) ;
			
			//spawn left three
			
			Linstance = Instantiate ( leftinstance , transform.position , Quaternion.identity ) as Transform;
			L2instance = Instantiate ( left2instance , transform.position , Quaternion.identity ) as Transform;
			Center = Instantiate ( center , transform.position , Quaternion.identity ) as Transform;
			
			//spawn right two
			
			Rinstance = Instantiate ( rightinstance , transform.position , Quaternion.identity ) as Transform;
			R2instance = Instantiate ( right2instance , transform.position , Quaternion.identity ) as Transform;
			
			//spawn bottom two
			
			Lbottom = Instantiate ( bottomleft , transform.position , Quaternion.identity ) as Transform;
			Rbottom = Instantiate ( bottomright , transform.position , Quaternion.identity ) as Transform;
			
			Physics.IgnoreLayerCollision ( 9 , 9 ) ;
		}
	}
	
	public virtual IEnumerator  Start (  )
	{
		
		// If no collision happened within lifespan seconds (default 2), the same burst as in the
		// collision handler runs here.
		yield return new WaitForSeconds ( lifespan ) ;
		
		Destroy ( gameObject ) ;
		
		Instantiate ( explosivePrefab , transform.position , Quaternion.identity ) ;
		
		//spawn left three
		
		Linstance = Instantiate ( leftinstance , transform.position , Quaternion.identity ) as Transform;
		L2instance = Instantiate ( left2instance , transform.position , Quaternion.identity ) as Transform;
		Center = Instantiate ( center , transform.position , Quaternion.identity ) as Transform;
		
		//spawn right two
		
		Rinstance = Instantiate ( rightinstance , transform.position , Quaternion.identity ) as Transform;
		R2instance = Instantiate ( right2instance , transform.position , Quaternion.identity ) as Transform;
		
		//spawn bottom two
		
		Lbottom = Instantiate ( bottomleft , transform.position , Quaternion.identity ) as Transform;
		Rbottom = Instantiate ( bottomright , transform.position , Quaternion.identity ) as Transform;
		
		Physics.IgnoreLayerCollision ( 9 , 9 ) ;
	}
	
	public virtual void  Main (  ) {}
}
