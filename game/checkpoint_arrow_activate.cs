/*
 * On the first Player entry, plays this object's audio and spawns popup one unit below; activated
 * blocks later entries.
 */
using System;
using UnityEngine;

[Serializable]
public class checkpoint_arrow_activate : MonoBehaviour
{
	public bool activated = false;
	public Transform popup;
	
	public virtual void OnTriggerEnter ( Collider other  )
    {
		if(other.transform.tag == "Player" && activated == false)
		{
			activated = true;
			audio.Play();
			Instantiate(popup, transform.position - new Vector3(0, 1, 0), Quaternion.identity);
		}
	}
}
