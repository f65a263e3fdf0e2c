/*
 * Each frame writes the AI_health of the spaceship object's spaceship_health into this object's
 * GUI text.
 */
using UnityEngine;

[System.Serializable]
public class spaceship_showhealth : MonoBehaviour
{
	public spaceship_health destroyer_health ;
		
	public void Start()
	{
		destroyer_health = GameObject.Find("spaceship").GetComponent("spaceship_health")as spaceship_health;
	}
	
	public void Update () 
	{	
		guiText.text = "Destroyer:  " + destroyer_health.AI_health ;				
	}
}
