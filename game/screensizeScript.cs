/*
 * Scales its GUITexture inset to screen width, the same way in Awake and again in Start. Below 600
 * px it divides the inspector values, and above 900 it multiplies them by the factor for that
 * width band. Widths from 600 to 900 keep the inspector inset.
 */
using UnityEngine;

[System.Serializable]
public class screensizeScript : MonoBehaviour
{
	public int InsetX = -64;
	public int InsetY = -32;
	public int InsetWidth = 128;
	public int InsetHeight = 64;
	
	public float dividedBy = 1.5f;
	public float multiplyBy = 1.25f;
	public float hd = 1.5f;
	public float hd1080 = 2.0f;
	
	void Awake () 
	{
		// The int fields divide as floats: at 480 px the defaults give (-42.7, -21.3, 85.3, 42.7).
		if(Screen.width < 600)
			this.gameObject.guiTexture.pixelInset = new Rect(InsetX/dividedBy, InsetY/dividedBy, InsetWidth/dividedBy, InsetHeight/dividedBy);

		// Bands are 901–1200 for multiplyBy, 1201–1700 for hd and above 1700 for hd1080. A 1280 px
		// screen gets hd, giving (-96, -48, 192, 96).
		if(Screen.width > 900 && Screen.width <= 1200)
			this.gameObject.guiTexture.pixelInset = new Rect(InsetX*multiplyBy, InsetY*multiplyBy, InsetWidth*multiplyBy, InsetHeight*multiplyBy);

		if(Screen.width > 1200 && Screen.width <= 1700)
			this.gameObject.guiTexture.pixelInset = new Rect(InsetX*hd, InsetY*hd, InsetWidth*hd, InsetHeight*hd);
		
		if(Screen.width > 1700)
		this.gameObject.guiTexture.pixelInset = new Rect(InsetX*hd1080, InsetY*hd1080, InsetWidth*hd1080, InsetHeight*hd1080);
	}
	
	void Start () 
	{
		if(Screen.width < 600)
			this.gameObject.guiTexture.pixelInset = new Rect(InsetX/dividedBy, InsetY/dividedBy, InsetWidth/dividedBy, InsetHeight/dividedBy);

		if(Screen.width > 900 && Screen.width <= 1200)
			this.gameObject.guiTexture.pixelInset = new Rect(InsetX*multiplyBy, InsetY*multiplyBy, InsetWidth*multiplyBy, InsetHeight*multiplyBy);

		if(Screen.width > 1200 && Screen.width <= 1700)
			this.gameObject.guiTexture.pixelInset = new Rect(InsetX*hd, InsetY*hd, InsetWidth*hd, InsetHeight*hd);
		
		if(Screen.width > 1700)
		this.gameObject.guiTexture.pixelInset = new Rect(InsetX*hd1080, InsetY*hd1080, InsetWidth*hd1080, InsetHeight*hd1080);

	}
}
