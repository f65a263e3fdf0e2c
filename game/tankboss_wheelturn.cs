/*
 * Spins a tank wheel to match travel: x rotation is -45 degrees per unit the tank has moved from
 * its start x, so 2 units right gives -90.
 */
using UnityEngine;

[System.Serializable]
public class tankboss_wheelturn : MonoBehaviour
{
	public Transform tankboss ; 
	
	private float start_position ;
	private float current_position ;
	
	private float distance_moved ;
	
	public void Start () 
	{
		start_position = tankboss.position.x ;
		current_position = tankboss.position.x ;
	}

	public void Update () 
	{
		current_position = tankboss.position.x ;
		distance_moved = (current_position - start_position) * -45 ;
		
		transform.eulerAngles = new Vector3 (distance_moved, -90, 0);
	}
}
