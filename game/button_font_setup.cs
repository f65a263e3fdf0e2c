/*
 * Applies thefont to the GUI skin on every OnGUI call.
 */
using System;
using UnityEngine;

[Serializable]
public class button_font_setup : MonoBehaviour
{
	public Font thefont;
	
    public virtual void OnGUI ()
    {
		GUI.skin.font = thefont;
    }
}
