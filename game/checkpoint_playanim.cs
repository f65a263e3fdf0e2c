/*
 * Plays this object's animation while the checkpoint_arrow_activate on its parent reports
 * activated; Start must find that component.
 */
using System;
using UnityEngine;

[Serializable]
public class checkpoint_playanim : MonoBehaviour
{
	public checkpoint_arrow_activate checkpoint;
	
	public virtual void Start ()
    {
        checkpoint = transform.parent.gameObject.GetComponent(typeof(checkpoint_arrow_activate)) as checkpoint_arrow_activate;
	}	
    
	public virtual void Update ()
    {
		if(checkpoint.activated == true)
			animation.Play();       
    }
}
