/*
 * Hidden trigger that reverses enemy patrols: an entering collider tagged Enemy has its AImovement
 * direction multiplied by -1, so it walks back the other way.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerAITurnaround : MonoBehaviour
{
	public TriggerAITurnaround ()
	{
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag == "Enemy") {
			AImovement component = other.GetComponent<AImovement>();
			component.direction = component.direction * -1;
		}
	}
	
	public void Start ()
	{
		this.renderer.enabled = false;
	}

	public void Main ()
	{
	}
}
