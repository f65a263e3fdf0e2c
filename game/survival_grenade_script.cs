/*
 * Launches a grenade that hops up, explodes on touching an Enemy, Player or Projectile, and
 * otherwise explodes on a timer. Start's coroutine sets the launch hop, waits lifespan seconds,
 * gives a small upward kick and then explodes. OnCollisionEnter can explode it sooner, which
 * destroys the object and so stops that coroutine. Update pins the grenade to z = 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class survival_grenade_script : MonoBehaviour
{
	public Transform explosivePrefab;
	public Transform leftinstance;
	public Transform left2instance;
	public Transform center;
	public Transform rightinstance;
	public Transform right2instance;
	public Transform bottomleft;
	public Transform bottomright;
	public int direction = 1;
	public float bounce = 3;
	public float speed = 10;
	public float damage = 40;
	public float lifespan = 2;
	public float hop = 14;
	
	Transform Linstance;
	Transform L2instance;
	Transform Center;
	Transform Rinstance;
	Transform R2instance;
	Transform Lbottom;
	Transform Rbottom;
	
	
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		// OnCollisionEnter fires once per new contact. Contacts with other tags, such as scenery,
		// leave the grenade bouncing until its timer runs out.
		if(collisionInfo.transform.tag == "Enemy" || collisionInfo.transform.tag == "Player" || collisionInfo.transform.tag == "Projectile")
		{
			collisionInfo.transform.SendMessage("apply_damage", damage);
			Destroy(gameObject);
			Instantiate(explosivePrefab, transform.position, Quaternion.identity);
			Linstance = Object.Instantiate(leftinstance, transform.position, Quaternion.identity) as Transform;
			L2instance = Object.Instantiate(left2instance, transform.position, Quaternion.identity) as Transform;
			Center = Object.Instantiate(center, transform.position, Quaternion.identity) as Transform;
			Rinstance = Object.Instantiate(rightinstance, transform.position, Quaternion.identity) as Transform;
			R2instance = Object.Instantiate(right2instance, transform.position, Quaternion.identity) as Transform;
			Lbottom = Object.Instantiate(bottomleft, transform.position, Quaternion.identity) as Transform;
			Rbottom = Object.Instantiate(bottomright, transform.position, Quaternion.identity) as Transform;
			// This setting is global and lasting: objects on layer 9 no longer collide with each
			// other anywhere in the scene.
			Physics.IgnoreLayerCollision(9, 9, true);
		}
	}
	
	public virtual IEnumerator Start()
	{
		// Only the vertical component is replaced, so any sideways velocity given at spawn is
		// kept. This shortcut needs a Rigidbody on the object.
		Vector3 velocity = rigidbody.velocity;
		velocity.y = hop;
		rigidbody.velocity = velocity;
		yield return new WaitForSeconds(lifespan);
		velocity = rigidbody.velocity;
		// With the defaults, the explosion comes 2 s after spawn, plus 0.1 s after this upward
		// kick of 5.
		velocity.y = 5;
		rigidbody.velocity = velocity;
		yield return new WaitForSeconds(.1f);
		Destroy(gameObject);
		Instantiate(explosivePrefab, transform.position, Quaternion.identity);
		Linstance = Object.Instantiate(leftinstance, transform.position, Quaternion.identity) as Transform;
		L2instance = Object.Instantiate(left2instance, transform.position, Quaternion.identity) as Transform;
		Center = Object.Instantiate(center, transform.position, Quaternion.identity) as Transform;
		Rinstance = Object.Instantiate(rightinstance, transform.position, Quaternion.identity) as Transform;
		R2instance = Object.Instantiate(right2instance, transform.position, Quaternion.identity) as Transform;
		Lbottom = Object.Instantiate(bottomleft, transform.position, Quaternion.identity) as Transform;
		Rbottom = Object.Instantiate(bottomright, transform.position, Quaternion.identity) as Transform;
		Physics.IgnoreLayerCollision(9, 9, true);
	}
	
	public virtual void Update()
	{
		Vector3 pos = transform.position;
		// Keeps the grenade on the z = 0 play plane even if collisions push it in depth.
		pos.z = 0;
		transform.position = pos;
	}
	
	public virtual void Main()
	{
	}
}
