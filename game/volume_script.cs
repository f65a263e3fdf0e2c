/*
 * Follows Stuff.volume_on every frame. When it is off, sound is muted and paused right away; when
 * it is on, the VolumeOn coroutine runs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class volume_script : MonoBehaviour
{
	public volume_script() {}
	
	public virtual void Update()
	{
		if (!Stuff.volume_on)
		{
			AudioListener.volume = 0;
			AudioListener.pause = true;
		}
		else
		{
			if (Stuff.volume_on)
			{
				StartCoroutine(VolumeOn());
			}
		}
	}
	
	/// <summary>
	/// It unpauses first and sets full volume only after 0.2 seconds, so playback resumes silently
	/// for that short span.
	/// </summary>
	public virtual IEnumerator VolumeOn()
	{
		AudioListener.pause = false;
		yield return new WaitForSeconds(0.2f);
		AudioListener.volume = 1;
	}
	
	public virtual void Main()
	{
	}
}
