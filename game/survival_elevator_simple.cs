/*
 * Parents any collider entering the trigger to this platform so it moves with it, and unparents it
 * on exit.
 */
using UnityEngine;

[System.Serializable]
public class survival_elevator_simple : MonoBehaviour
{

	public void OnTriggerEnter(Collider other) 
	{
		other.transform.parent = transform.gameObject.transform; 
	} 

	public void OnTriggerExit(Collider other) 
	{ 
		other.transform.parent = null;		
	} 
}
