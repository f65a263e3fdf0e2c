/*
 * Once the TriggerGoal on the trigger_goal object reports activate_boss, sways the craft around
 * its start position on two sine waves.
 */
using UnityEngine;

[System.Serializable]
public class ufo_translate : MonoBehaviour
{
	private float posX;
	private float posY;
	
	public bool move = true;
	public float speed = 0.5f;
	public float time_shift;
	public float move_by;
	public float y_trans = 5;
	
	public TriggerGoal spaceship_go;
	
	public virtual void Start()
	{
		posX = transform.position.x;
		posY = transform.position.y;
		spaceship_go = (GameObject.Find("trigger_goal").GetComponent(typeof(TriggerGoal)) as TriggerGoal);
	}
	
	public virtual void LateUpdate()
	{
		if(spaceship_go.activate_boss)
		{
			// (sin+1)/2 maps -1..1 to 0..1. So x swings between posX±move_by with period 2π/speed,
			// about 12.6 s at 0.5, and y swings between posY and posY−y_trans every 2π s.
			// time_shift offsets both phases.
			float x = Mathf.Lerp(posX - move_by, posX + move_by, (Mathf.Sin((Time.time + time_shift) * speed) + 1) /2);
			Vector3 pos = transform.position;
			pos.x = x;
			transform.position = pos;
			float y = Mathf.Lerp(posY, posY - y_trans, (Mathf.Sin(Time.time + time_shift) + 1) /2);
			pos = transform.position;
			pos.y = y;
			transform.position = pos;
		}
	}
	
	public virtual void Main()
	{
	}
}
