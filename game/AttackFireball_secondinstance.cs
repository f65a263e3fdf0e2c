/*
 * Moves a horizontally flying projectile whose outcome depends on where it is touched. A contact
 * less than 0.8 below its centre bursts it into an explosion prefab plus seven fragment prefabs. A
 * contact more than 0.3 to either side only spawns the explosion prefab, and touching an Enemy
 * deals damage. Start tags the object, picks a direction from its yaw and destroys it after
 * lifespan, while Update pins the horizontal speed. The shared exploded flag lets only the first
 * outcome spawn anything.
 */
using System;

[Serializable]
public class AttackFireball_secondinstance : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each burst spawns every prefab below at the same point with identity rotation, in the order
    /// listed.
    /// </summary>
    public UnityEngine.Transform explosivePrefab;
    public UnityEngine.Transform leftinstance;
    public UnityEngine.Transform left2instance;
    public UnityEngine.Transform center;
    public UnityEngine.Transform rightinstance;
    public UnityEngine.Transform right2instance;
    public UnityEngine.Transform bottomleft;
    public UnityEngine.Transform bottomright;
    public int direction = 1;
    public float bounce = 3;
    public float speed = 3;
    public float damage = 50;
    public float lifespan = 2.5f;
    /// <summary>
    /// These fields hold the latest spawned clones, and each burst overwrites them.
    /// </summary>
    private UnityEngine.Transform Linstance;
    private UnityEngine.Transform L2instance;
    private UnityEngine.Transform Center;
    private UnityEngine.Transform Rinstance;
    private UnityEngine.Transform R2instance;
    private UnityEngine.Transform Lbottom;
    private UnityEngine.Transform Rbottom;
    /// <summary>
    /// Set by the first branch that fires, which blocks the others and later calls from spawning
    /// again.
    /// </summary>
    private bool exploded;
    
    public virtual void OnCollisionStay(UnityEngine.Collision collisionInfo)
    {
        if (collisionInfo.transform.tag != "Projectile")
        {
            UnityEngine.ContactPoint[] contacts = collisionInfo.contacts;
            for (int i = 0; i < contacts.Length; i++)
            {
                // The vertical test runs first, so a contact that qualifies both vertically and
                // sideways gives the full burst.
                if (!(transform.position.y - contacts[i].point.y >= .8f) && !exploded)
                {
                    exploded = true;
                    {
                        UnityEngine.Vector3 velocity = rigidbody.velocity;
                        velocity.y = bounce;
                        rigidbody.velocity = velocity;
                    }
                    UnityEngine.Object.Destroy(gameObject);
                    UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
                    Linstance = UnityEngine.Object.Instantiate(leftinstance, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    L2instance = UnityEngine.Object.Instantiate(left2instance, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    Center = UnityEngine.Object.Instantiate(center, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    Rinstance = UnityEngine.Object.Instantiate(rightinstance, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    R2instance = UnityEngine.Object.Instantiate(right2instance, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    Lbottom = UnityEngine.Object.Instantiate(bottomleft, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    Rbottom = UnityEngine.Object.Instantiate(bottomright, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    UnityEngine.Physics.IgnoreLayerCollision(8, 8, true);
                }
                // A contact more than 0.3 to the right spawns only the explosion prefab. Setting
                // exploded here also blocks the full burst for later contacts in this loop.
                if (!(transform.position.x - contacts[i].point.x >= -.3f) && !exploded)
                {
                    exploded = true;
                    direction = -1;
                    UnityEngine.Object.Destroy(gameObject);
                    UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
                }
                // A contact more than 0.3 to the left is handled the same way, with direction set
                // to 1.
                if (!(transform.position.x - contacts[i].point.x <= .3f) && !exploded)
                {
                    exploded = true;
                    direction = 1;
                    UnityEngine.Object.Destroy(gameObject);
                    UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
                }
            }
        }
        // Reached even when a contact branch above already fired in this call.
        if (collisionInfo.transform.tag == "Enemy")
        {
            // Damage is sent before the exploded check, so each call that touches an enemy deals
            // damage.
            collisionInfo.transform.SendMessage("apply_damage", damage);
            UnityEngine.Object.Destroy(gameObject);
            if (exploded) return;
            exploded = true;
            UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
        }
    }
    
    public virtual void Update()
    {
        // Re-applies the horizontal speed every frame, so contacts cannot slow it.
        UnityEngine.Vector3 velocity = rigidbody.velocity;
        velocity.x = speed * direction;
        rigidbody.velocity = velocity;
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        tag = "Projectile";
        // Exactly 0 or 90 degrees of yaw means +1, and any other angle means -1.
        if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
        // A destroy that happens earlier also ends this coroutine.
        yield return new UnityEngine.WaitForSeconds(lifespan);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
