/*
 * After time seconds, stops emission on every listed emitter, waits maxTime, then destroys
 * this object, which ends the coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyRubble : MonoBehaviour
{
	public float maxTime = 3;
	public ParticleEmitter[] particleEmitters;
	public float time;
	public int i;
	
	public virtual IEnumerator Start()
	{
		
		yield return new WaitForSeconds(time);
		for(i = 0; i < particleEmitters.Length; i++)
		{
			particleEmitters[i].emit = false;
		}
		yield return new WaitForSeconds(maxTime);
		Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
