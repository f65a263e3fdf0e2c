/*
 * Lets a spawned object live for lifeTime seconds, counted from Awake, then removes it and spawns
 * explosionPrefab at its last position with no rotation.
 */
using UnityEngine;

[System.Serializable]
public class GrenadeScript : MonoBehaviour
{ 
    public float creationTime;
    public Transform explosionPrefab;
    public float lifeTime = 0.5f;

    
    void Awake()
    {
        creationTime = Time.time;
    }
    
    void Update()
    {
        if(Time.time <= creationTime + lifeTime) return;
        // Destroy takes effect at the end of the frame, so transform.position can still be read
        // for the explosion.
        Destroy(gameObject);
        Instantiate(explosionPrefab, transform.position, Quaternion.identity);
    }
}
