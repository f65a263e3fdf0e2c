/*
 * Holds triggered true while a Player-tagged collider stays in this trigger and clears it when one
 * leaves.
 */
using UnityEngine;

[System.Serializable]
public class trigger_door : MonoBehaviour
{	
	public bool triggered;	
	public bool boss_dead ;
	
	public void OnTriggerStay(Collider other)
	{		
		if (other.transform.tag == "Player" && triggered == false)
		{
			triggered = true;
		}
	}
	
	public void OnTriggerExit(Collider other)
	{		
		if (other.transform.tag == "Player")
		{
			triggered = false;
		}
	}
}
