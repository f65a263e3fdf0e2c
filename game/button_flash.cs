/*
 * Flashes this button's GUITexture while no controller is connected, if Stuff marks its level as
 * available on the current scene.
 */
using System;
using UnityEngine;

[Serializable]
public class button_flash : MonoBehaviour
{
	public int levelInteger;
    private float flashcolor = 0.35f;
    private bool forward = true;
 
    /// <summary>
    /// The colour is set before flashcolor updates, so each frame shows the previous value. A
    /// button that fails its check keeps its colour.
    /// </summary>
    public virtual void Update ()
    {
		if(Stuff.MOGA_connected == false)
		{
			if(Application.loadedLevelName == "LoadLevel")
			{
				if(Stuff.level_unlocked[levelInteger] == "open")
				{
					guiTexture.color = new Color(flashcolor, flashcolor, flashcolor, 1);
				}
			}
			
			if(Application.loadedLevelName == "LoadLevel2")
			{
				if(Stuff.level_B[levelInteger] == 5)
				{
					guiTexture.color = new Color(flashcolor, flashcolor, flashcolor, 1);
				}
			}
			
			flashcolor = Mathf.Lerp(0.4f, 0.9f, Mathf.PingPong(Time.time*4, 1));
		}
    }
}
