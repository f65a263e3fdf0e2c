/*
 * Deals 50 damage to any object tagged Enemy that collides with this one, but only while the
 * launcher_trigger on the object named trigger_name has not yet triggered.
 */
using UnityEngine;
using System;

[Serializable]
public class jumpad_hurt_triggered : MonoBehaviour
{
	public launcher_trigger can_hurt_trigger;
	public string trigger_name = "nothing";

	public virtual void Start()
	{
		// The object lookup happens once, so trigger_name must already match an object in the
		// scene at Start.
		can_hurt_trigger = (launcher_trigger)GameObject.Find(trigger_name).GetComponent(typeof(launcher_trigger));
	}

	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.transform.tag == "Enemy" && !can_hurt_trigger.triggered)
		{
			collisionInfo.transform.SendMessage("apply_damage", 50);
		}
	}
}
