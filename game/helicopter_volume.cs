/*
 * Sets this object's sound volume from its distance to killerbean, scaled by the effects volume,
 * and mutes it when sound is off.
 */
using UnityEngine;
using System;

[Serializable]
public class helicopter_volume : MonoBehaviour
{
	public Transform killerbean;
	public float dist;
	public float raw_volume;

	public virtual void Update()
	{
		if (!Stuff.volume_on)
		{
			this.audio.volume = 0f;
		}
		else
		{
			this.dist = Vector3.Distance(this.killerbean.position, this.transform.position);
			// Volume is full within 10 units and falls to 0.5 at 20.
			this.raw_volume = 1f / this.dist * 10f;
			this.audio.volume = Mathf.Clamp(this.raw_volume, 0f, 1f) * (Stuff.volume_fx / 100f);
		}
	}
}
