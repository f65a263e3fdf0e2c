/*
 * Saves the object's position when the game pauses and, about 0.01 s after unpausing, puts it back
 * there with zero velocity and z forced to 0. While unpaused it also snaps the object back to that
 * saved position whenever it drops below y = -150.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class keep_position : MonoBehaviour
{
	public Vector3 last_position;
	public bool saved;

	public virtual void Update()
	{
		if (Stuff.paused && !this.saved)
		{
			this.last_position = this.transform.position;
			this.saved = true;
		}
		if (!Stuff.paused && this.saved)
		{
			this.StartCoroutine(this.fixposition());
		}
		if (this.transform.position.y >= -150f)
		{
			return;
		}
		this.transform.position = new Vector3(0f, 0f, 0f);
		this.rigidbody.velocity = Vector3.zero;
		// last_position only changes on a pause, so a fall sends the object to where it was at the
		// last pause.
		this.transform.position = this.last_position;
	}

	public virtual IEnumerator fixposition()
	{
		yield return new WaitForSeconds(0.01f);
		this.transform.position = this.last_position;
		this.rigidbody.velocity = Vector3.zero;
		this.transform.position = this.last_position;
		this.rigidbody.velocity = Vector3.zero;
		this.transform.position = this.last_position;
		this.rigidbody.velocity = Vector3.zero;
		this.transform.position = new Vector3(this.last_position.x, this.last_position.y, 0f);
		this.saved = false;
	}
}
