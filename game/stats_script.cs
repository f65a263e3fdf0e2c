/*
 * Draws a single box labelled "Magnum Bullet" each GUI pass; the three texture fields are not
 * read.
 */
using System;
using UnityEngine;

[Serializable]
public class stats_script : MonoBehaviour
{
	public Texture btnTexture1;
	
	public Texture btnTexture2;
	
	public Texture btnTexture3;
	
	public stats_script() {}
	
	public virtual void OnGUI()
	{
		// The group has a fixed x of 535 and is centred for a 410 pixel height: on a 720 pixel
		// screen, y = (720 - 410) / 2 = 155.
		GUI.BeginGroup(new Rect(535, (UnityEngine.Screen.height - 410) / 2, 230, 360));
		GUI.Box(new Rect(0, 0, 230, 100), "Magnum Bullet");
		GUI.EndGroup();
	}
	
	public virtual void Main()
	{
	}
}
