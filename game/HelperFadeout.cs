/*
 * Fades the screen to black and back. circle_fade("out") takes alpha, the black cover's opacity,
 * from 0 to 1 over fade_time seconds; circle_fade("in") takes it back to 0. While alpha is above 0,
 * OnGUI draws cover_texture, tinted black at that alpha, over the whole screen. The goal scripts
 * start the fade out on the main camera's HelperFadeout before the next level loads.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HelperFadeout : MonoBehaviour
{
	public float alpha;
	public float fade_time = 1;
	public Texture2D cover_texture;

	public virtual IEnumerator circle_fade(string direction) {
		bool fade_out = direction == "out";
		while (fade_out ? alpha < 1 : alpha > 0) {
			alpha = Mathf.Clamp(alpha + (fade_out ? 1 : -1) * Time.deltaTime / fade_time, 0f, 1f);
			yield return null;
		}
	}

	public virtual void OnGUI() {
		if (alpha > 0) {
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), cover_texture);
		}
	}
}
