/*
 * Drives a rocket forward while steering it toward the object named KillerBean, and blows it up
 * after lifespan seconds or on contact. Start finds the target and runs the lifespan timer as a
 * coroutine, Update moves and turns the rocket every frame, and OnCollisionStay handles hits.
 * Every detonation follows the same steps: destroy the rocket, spawn the explosion and seven
 * debris prefabs at its position, then turn off collisions within layer 9.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class homing_rocket_script : MonoBehaviour
{
	/// <summary>
	/// Spawned at the rocket's position on every detonation; the seven Transforms below are debris
	/// pieces spawned alongside it.
	/// </summary>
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
	public float damage = 50;
	public float lifespan = 10;
	Transform Linstance;
	Transform L2instance;
	Transform Center;
	Transform Rinstance;
	Transform R2instance;
	Transform Lbottom;
	Transform Rbottom;
	
	public Transform target;
	public float damping = 1f;
	public int drivespeed = 15;
	
	public virtual IEnumerator Start()
	{
		if(target == null)
		{
			// If no object has this name, Find returns null and reading transform throws, leaving
			// the rocket without a target.
			GameObject realtarget = GameObject.Find("KillerBean");
			target = realtarget.transform;
		}
		yield return new WaitForSeconds(lifespan);
		// Destroy takes effect at the end of the frame, so transform.position below still holds
		// the rocket's last position.
		Destroy(gameObject);
		Instantiate(explosivePrefab, transform.position, Quaternion.identity);
		Linstance = Object.Instantiate(leftinstance, transform.position, Quaternion.identity) as Transform;
		L2instance = Object.Instantiate(left2instance, transform.position, Quaternion.identity) as Transform;
		Center = Object.Instantiate(center, transform.position, Quaternion.identity) as Transform;
		Rinstance = Object.Instantiate(rightinstance, transform.position, Quaternion.identity) as Transform;
		R2instance = Object.Instantiate(right2instance, transform.position, Quaternion.identity) as Transform;
		Lbottom = Object.Instantiate(bottomleft, transform.position, Quaternion.identity) as Transform;
		Rbottom = Object.Instantiate(bottomright, transform.position, Quaternion.identity) as Transform;
		// This setting is global and outlives the rocket: every object on layer 9 stops colliding
		// with every other one.
		Physics.IgnoreLayerCollision(9, 9, true);
	}
	
	public virtual void Update()
	{
		 transform.Translate(Vector3.forward * Time.deltaTime * drivespeed);
		// Slerp with factor deltaTime*damping covers that fraction of the remaining angle each
		// frame, about 1/60 at 60 fps with damping 1, so the rocket arcs toward the target rather
		// than snapping.
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	}
	
	public virtual void OnCollisionStay(Collision collisionInfo)
	{
		// OnCollisionStay runs every physics step while contact lasts. Any contact but the Player
		// runs only the first block; the Player runs the second, the only one that hurts.
		if(collisionInfo.transform.tag != "Player")
		{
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
		else if(collisionInfo.transform.tag != "Enemy")
		{
			// SendMessage calls apply_damage on every script of the hit object and by default logs
			// an error if none has it.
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
			Physics.IgnoreLayerCollision(9, 9, true);
		}
	}
	
	public virtual void Main()
	{
	}
}
