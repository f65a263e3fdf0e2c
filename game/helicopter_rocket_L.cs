/*
 * Turns this object toward its target, which is KillerBean when unset, and fires bulletPrefab from
 * its shoot_from child, pushed by speed along its forward axis, with a muzzle flash and the
 * gunshot sound when sound is on. The parent's helicopter_canShoot gates it: shots need can_shoot
 * and rocketL_enabled, and once rocketL_enabled is false the object is destroyed and blowup_Prefab
 * appears in its place.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class helicopter_rocket_L : MonoBehaviour
{
	public Transform target;
	public Transform bulletPrefab;
	public Transform muzzleflash;
	public float speed = 1000f;
	public object faireFeu;
	public int cadence = 4;
	public AudioClip gunshot;
	private float time_wait_count;
	public float time_wait = 0.8f;
	public float yield_wait;
	public Transform blowup_Prefab;
	private helicopter_canShoot parent;

	public virtual void Start()
	{
		this.audio.clip = this.gunshot;
		if (this.target == null)
		{
			GameObject killerBean = GameObject.Find("KillerBean");
			this.target = killerBean.transform;
		}
		this.parent = (helicopter_canShoot)this.transform.parent.GetComponent(typeof(helicopter_canShoot));
	}

	public virtual void Update()
	{
		Quaternion look = Quaternion.LookRotation(this.target.position - this.transform.position, Vector3.up);
		// Each frame it covers a fraction of the turn, 4 times deltaTime, so its aim trails a
		// moving target.
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, look, Time.deltaTime * 4f);
		int time = (int)Time.time;
		int mod = time % this.cadence;
		if (!this.parent.rocketL_enabled)
		{
			UnityEngine.Object.Destroy(this.gameObject);
			UnityEngine.Object.Instantiate(this.blowup_Prefab, this.transform.position, Quaternion.identity);
		}
		// With cadence 4, every frame in seconds 1, 2 and 3 starts a coroutine, and seconds 0, 4
		// and 8 start none.
		if (mod != 0 && this.parent.can_shoot && this.parent.rocketL_enabled)
		{
			this.StartCoroutine(this.TurretShoot(time));
		}
	}

	public virtual IEnumerator TurretShoot(object chrono)
	{
		yield return new WaitForSeconds(this.yield_wait);
		// A coroutine that finds the wait still above 0 lowers it by one frame's time instead of
		// firing, which spaces the shots out.
		if (!(this.time_wait_count > 0f))
		{
			if (Stuff.volume_on)
			{
				this.audio.Play();
			}
			Transform startposition = this.transform.Find("shoot_from");
			UnityEngine.Object.Instantiate(this.muzzleflash, startposition.position, this.transform.rotation);
			Transform bullet = (Transform)UnityEngine.Object.Instantiate(this.bulletPrefab, startposition.position, this.transform.rotation);
			Physics.IgnoreLayerCollision(9, 12, true);
			Physics.IgnoreLayerCollision(9, 9, true);
			bullet.rigidbody.AddForce(this.transform.forward * this.speed);
			this.faireFeu = chrono;
			this.time_wait_count = this.time_wait;
		}
		else
		{
			this.time_wait_count = Mathf.Max(0f, this.time_wait_count - Time.deltaTime);
		}
	}
}
