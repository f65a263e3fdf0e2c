/*
 * Sizes its GUITexture to the full screen, centred on its anchor by the half-screen offset, and
 * shows the Xperia texture when Stuff.Xperia is set.
 */
using UnityEngine;

[System.Serializable]
public class instructions_background : MonoBehaviour
{
	public Texture2D regular_texture;
	public Texture2D xperia_texture;
	
	void Start () 
	{
		GetComponent<GUITexture>().pixelInset = new Rect(Screen.width/-2, Screen.height/-2, Screen.width, Screen.height);
		
		if(Stuff.Xperia)
			GetComponent<GUITexture>().texture = xperia_texture;
		else
			GetComponent<GUITexture>().texture = regular_texture;
	}
}
