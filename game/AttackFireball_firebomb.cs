/*
 * Moves a projectile horizontally at a fixed speed and bursts it on its first qualifying contact.
 * The burst is one explosion prefab plus ten fragment prefabs, all spawned at the projectile's
 * position. Start tags the object, picks a direction from its yaw and destroys it after lifespan.
 * Update re-applies the horizontal velocity every frame, and OnCollisionStay performs the burst.
 * Both burst paths check and set the shared exploded flag, so the fragment set is spawned at most
 * once per projectile.
 */
using System;

[Serializable]
public class AttackFireball_firebomb : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Spawned once per burst at the projectile's position, with identity rotation.
    /// </summary>
    public UnityEngine.Transform explosivePrefab;
    /// <summary>
    /// The ten fragment prefabs are each cloned once per burst in a fixed order, right1 to right5
    /// and then left1 to left5, all at the same point with no rotation.
    /// </summary>
    public UnityEngine.Transform right1;
    public UnityEngine.Transform right2;
    public UnityEngine.Transform right3;
    public UnityEngine.Transform right4;
    public UnityEngine.Transform right5;
    public UnityEngine.Transform left1;
    public UnityEngine.Transform left2;
    public UnityEngine.Transform left3;
    public UnityEngine.Transform left4;
    public UnityEngine.Transform left5;
    /// <summary>
    /// Start always overwrites this with +1 or -1, and Update multiplies it by speed.
    /// </summary>
    public int direction = 1;
    /// <summary>
    /// Vertical speed written in the ground-contact burst, just before the object is destroyed.
    /// </summary>
    public float bounce = 3;
    public float speed = 11;
    public float damage = 100;
    /// <summary>
    /// Seconds before Start destroys the projectile, whether or not it has burst.
    /// </summary>
    public float lifespan = 2;
    /// <summary>
    /// These fields hold the spawned fragment clones, and each burst overwrites them.
    /// </summary>
    private UnityEngine.Transform rightA;
    private UnityEngine.Transform rightB;
    private UnityEngine.Transform rightC;
    private UnityEngine.Transform rightD;
    private UnityEngine.Transform rightE;
    private UnityEngine.Transform leftA;
    private UnityEngine.Transform leftB;
    private UnityEngine.Transform leftC;
    private UnityEngine.Transform leftD;
    private UnityEngine.Transform leftE;
    /// <summary>
    /// Set by whichever burst path runs first, so later calls made before destruction spawn no
    /// second set.
    /// </summary>
    private bool exploded;
    
    /// <summary>
    /// Unity calls this on every physics step while contact lasts, and Destroy is deferred, so the
    /// method can run several times before the object is gone. Contacts with Projectile-tagged
    /// objects skip the ground test but still reach the Enemy test below.
    /// </summary>
    public virtual void OnCollisionStay(UnityEngine.Collision collisionInfo)
    {
        if (collisionInfo.transform.tag != "Projectile")
        {
            UnityEngine.ContactPoint[] contacts = collisionInfo.contacts;
            for (int i = 0; i < contacts.Length; i++)
            {
                // This triggers when the contact lies less than 0.8 below the centre. For example,
                // with the centre at y 2.0, a contact at 1.5 gives 0.5 and bursts, while a contact
                // at 1.0 gives 1.0 and does not; contacts level with or above the centre always
                // qualify.
                if (!(transform.position.y - contacts[i].point.y >= .8f) && !exploded)
                {
                    exploded = true;
                    {
                        UnityEngine.Vector3 velocity = rigidbody.velocity;
                        velocity.y = bounce;
                        rigidbody.velocity = velocity;
                    }
                    // Destroy takes effect at the end of the frame, so transform.position below
                    // still reads the projectile's position.
                    UnityEngine.Object.Destroy(gameObject);
                    UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
                    rightA = UnityEngine.Object.Instantiate(right1, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    rightB = UnityEngine.Object.Instantiate(right2, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    rightC = UnityEngine.Object.Instantiate(right3, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    rightD = UnityEngine.Object.Instantiate(right4, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    rightE = UnityEngine.Object.Instantiate(right5, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    leftA = UnityEngine.Object.Instantiate(left1, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    leftB = UnityEngine.Object.Instantiate(left2, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    leftC = UnityEngine.Object.Instantiate(left3, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    leftD = UnityEngine.Object.Instantiate(left4, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    leftE = UnityEngine.Object.Instantiate(left5, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
                    // Turns off collisions among all layer-8 objects for the whole project, and
                    // nothing here turns them back on.
                    UnityEngine.Physics.IgnoreLayerCollision(8, 8, true);
                }
            }
        }
        // This runs even when the ground burst already happened in the same call.
        if (collisionInfo.transform.tag == "Enemy")
        {
            // Damage is sent before the exploded check, so every call that touches an enemy deals
            // damage.
            collisionInfo.transform.SendMessage("apply_damage", damage);
            UnityEngine.Object.Destroy(gameObject);
            // Stops a second fragment set if the ground path or an earlier call already burst the
            // projectile.
            if (exploded) return;
            exploded = true;
            UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
            rightA = UnityEngine.Object.Instantiate(right1, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            rightB = UnityEngine.Object.Instantiate(right2, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            rightC = UnityEngine.Object.Instantiate(right3, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            rightD = UnityEngine.Object.Instantiate(right4, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            rightE = UnityEngine.Object.Instantiate(right5, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            leftA = UnityEngine.Object.Instantiate(left1, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            leftB = UnityEngine.Object.Instantiate(left2, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            leftC = UnityEngine.Object.Instantiate(left3, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            leftD = UnityEngine.Object.Instantiate(left4, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            leftE = UnityEngine.Object.Instantiate(left5, transform.position, UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            UnityEngine.Physics.IgnoreLayerCollision(8, 8, true);
        }
    }
    
    /// <summary>
    /// Overwriting x every frame keeps contacts from slowing horizontal travel, while vertical
    /// motion is left to physics.
    /// </summary>
    public virtual void Update()
    {
        UnityEngine.Vector3 velocity = rigidbody.velocity;
        velocity.x = speed * direction;
        rigidbody.velocity = velocity;
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        tag = "Projectile";
        // A yaw of exactly 0 or 90 moves right, and any other value, such as 180 or 270, gives -1;
        // the comparison is exact.
        if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
        // If the object is destroyed earlier, this coroutine ends with it.
        yield return new UnityEngine.WaitForSeconds(lifespan);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
