/*
 * Moves a test projectile in an arc and destroys it on its first qualifying contact or on touching
 * an Enemy, spawning one sound prefab through Blowup. If neither happens, Start destroys it after
 * lifespan. Update pins the horizontal speed and adds downward pull every frame.
 */
using System;

[Serializable]
public class AttackFireball_grenade_soundtest : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform soundFX;
    public int direction = 1;
    public float bounce = 3;
    public float speed = 3;
    public float damage = 50;
    public float lifespan = 2.5f;
    private bool exploded;
    
    public virtual void OnCollisionStay(UnityEngine.Collision collisionInfo)
    {
        if (collisionInfo.transform.tag != "Projectile")
        {
            UnityEngine.ContactPoint[] contacts = collisionInfo.contacts;
            for (int i = 0; i < contacts.Length; i++)
            {
                // These are three independent tests per contact: less than 0.8 below the centre,
                // more than 0.3 to the right, or more than 0.3 to the left. For example, a contact
                // 0.5 to the right gives dx -0.5 and passes the second test.
                if (!(transform.position.y - contacts[i].point.y >= .8f)) Blowup();
                if (!(transform.position.x - contacts[i].point.x >= -.3f)) Blowup();
                if (!(transform.position.x - contacts[i].point.x <= .3f)) Blowup();
            }
        }
        // Enemies trigger Blowup regardless of where the contact lies.
        if (collisionInfo.transform.tag == "Enemy") Blowup();
    }
    
    public virtual void Update()
    {
        UnityEngine.Vector3 velocity = rigidbody.velocity;
        velocity.x = speed * direction;
        rigidbody.velocity = velocity;
        velocity = rigidbody.velocity;
        velocity.y = rigidbody.velocity.y - .5f;
        rigidbody.velocity = velocity;
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        tag = "Projectile";
        if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
        {
            UnityEngine.Vector3 velocity = rigidbody.velocity;
            velocity.y = 5;
            rigidbody.velocity = velocity;
        }
        yield return new UnityEngine.WaitForSeconds(lifespan);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    /// <summary>
    /// The exploded flag makes this run only once, even though one contact can call it up to three
    /// times.
    /// </summary>
    public virtual void Blowup()
    {
        if (exploded) return;
        exploded = true;
        UnityEngine.Object.Destroy(gameObject);
        UnityEngine.Object.Instantiate(soundFX, transform.position, UnityEngine.Quaternion.identity);
        // Disables collisions between layers 10 and 8 and within layer 8, project-wide.
        UnityEngine.Physics.IgnoreLayerCollision(10, 8, true);
        UnityEngine.Physics.IgnoreLayerCollision(8, 8, true);
    }
    
    public virtual void Main()
    {
    }
}
