/*
 * Text effect that floats upward at speed units per second and grows each frame. It destroys
 * itself after lifespan seconds, or at once if the game pauses.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class jumptext_script : MonoBehaviour
{
	public float lifespan;
	public float speed;
	public float scale_speed;

	public jumptext_script()
	{
		this.lifespan = 1.7f;
		this.speed = 1f;
		this.scale_speed = 0.005f;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(this.lifespan);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Update()
	{
		if (Stuff.paused)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		this.transform.Translate(Vector3.up * Time.deltaTime * this.speed);
		// Growth is added per frame rather than per second, so at 60 fps the scale rises by about
		// 0.3 per second on each axis.
		this.transform.localScale = this.transform.localScale + new Vector3(this.scale_speed, this.scale_speed, this.scale_speed);
	}
}
