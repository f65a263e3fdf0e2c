/*
 * Plays the gunshot clip and spawns bulletPrefab at this object's position and rotation whenever a
 * countdown runs out, then restarts the countdown from time_wait.
 */
using UnityEngine;
using System;

[Serializable]
public class homingrocket_shoot : MonoBehaviour
{
	public Transform bulletPrefab;
	public AudioClip gunshot;
	public float time_wait = 5f;
	public float time_wait_count = 5f;

	public virtual void Start()
	{
		this.audio.clip = this.gunshot;
	}

	public virtual void Update()
	{
		if (!(this.time_wait_count > 0f))
		{
			this.audio.Play();
			Transform bullet = (Transform)UnityEngine.Object.Instantiate(this.bulletPrefab, this.transform.position, this.transform.rotation);
			this.time_wait_count = this.time_wait;
		}
		else
		{
			// The countdown is clamped at 0 so the next frame fires; with time_wait 5 it fires
			// roughly every 5 seconds.
			this.time_wait_count = Mathf.Max(0f, this.time_wait_count - Time.deltaTime);
		}
	}
}
