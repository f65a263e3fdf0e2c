/*
 * Each frame shows the AI_health of the spiketank_dead found at start by the path
 * spike_tank_mover/spike_tank.
 */
using UnityEngine;

[System.Serializable]
public class spiketank_showhealth : MonoBehaviour
{
	public spiketank_dead boss_health ;
	
	
	public void Start()
	{
		boss_health = GameObject.Find("spike_tank_mover/spike_tank").GetComponent("spiketank_dead")as spiketank_dead;
	}
	
	public void Update()
	{	

		guiText.text = "Spike Tank:  " + boss_health.AI_health ;		
	}
}
