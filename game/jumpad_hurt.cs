using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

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
