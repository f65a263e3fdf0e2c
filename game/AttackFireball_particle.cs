/*
 * Moves a bouncing projectile that hops along surfaces and reverses when it touches something to
 * its side. Touching an Enemy deals damage and replaces the projectile with one explosion prefab;
 * otherwise Start destroys it after lifespan. Update pins the horizontal speed and takes 0.9 off
 * the vertical speed every frame.
 */
using System;

[Serializable]
public class AttackFireball_particle : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explosivePrefab;
    public int direction = 1;
    public float bounce = 3;
    public float speed = 3;
    public float damage = 50;
    public float lifespan = 2.5f;
    
    public virtual void OnCollisionStay(UnityEngine.Collision collisionInfo)
    {
        if (collisionInfo.transform.tag != "Projectile")
        {
            UnityEngine.ContactPoint[] contacts = collisionInfo.contacts;
            for (int i = 0; i < contacts.Length; i++)
            {
                // Contact less than 0.8 below the centre sets upward speed to bounce, and does so
                // on every physics step the contact lasts.
                if (!(transform.position.y - contacts[i].point.y >= .8f))
                {
                    {
                        UnityEngine.Vector3 velocity = rigidbody.velocity;
                        velocity.y = bounce;
                        rigidbody.velocity = velocity;
                    }
                }
                // A contact more than 0.3 to the right (dx below -0.3) sends the projectile left,
                // and one more than 0.3 to the left sends it right. When several contacts qualify,
                // the later one in the array decides.
                if (!(transform.position.x - contacts[i].point.x >= -.3f)) direction = -1;
                if (!(transform.position.x - contacts[i].point.x <= .3f)) direction = 1;
            }
        }
        if (collisionInfo.transform.tag == "Enemy")
        {
            collisionInfo.transform.SendMessage("apply_damage", damage);
            // No flag guards this branch, so every call while an enemy is touched sends damage and
            // spawns an explosion until the deferred destroy takes effect.
            UnityEngine.Object.Destroy(gameObject);
            UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
        }
    }
    
    public virtual void Update()
    {
        UnityEngine.Vector3 velocity = rigidbody.velocity;
        velocity.x = speed * direction;
        rigidbody.velocity = velocity;
        velocity = rigidbody.velocity;
        // This is a per-frame decrement, so the pull grows with frame rate.
        velocity.y = rigidbody.velocity.y - .9f;
        rigidbody.velocity = velocity;
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        tag = "Projectile";
        if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
        {
            UnityEngine.Vector3 velocity = rigidbody.velocity;
            // Initial hop speed of 4.
            velocity.y = 4;
            rigidbody.velocity = velocity;
        }
        yield return new UnityEngine.WaitForSeconds(lifespan);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
