/*
 * Deals 20 damage, by sending apply_damage, to any object tagged Enemy that collides with this
 * one.
 */
using UnityEngine;
using System;

[Serializable]
public class jumpad_hurt : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.transform.tag == "Enemy")
		{
			collisionInfo.transform.SendMessage("apply_damage", 20);
		}
	}
}
