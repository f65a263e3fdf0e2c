/*
 * Each frame moves this object to left_position, the viewport coordinates that position_info on
 * the Main Camera object computes.
 */
using UnityEngine;

[System.Serializable]
public class get_left_position : MonoBehaviour
{
	public position_info position_convert;
	
	public virtual void Start()
	{
		position_convert = (GameObject.Find("Main Camera").GetComponent("position_info") as position_info);
	}
	
	public virtual void Update()
	{
		transform.position = position_convert.left_position;
	}
	
	public virtual void Main()
	{
	}
}
