/*
 * Moves a short-lived projectile in one of ten fixed directions chosen by ID and damages
 * Enemy-tagged objects it touches. Start tags it Projectile, which the enemy wall check ignores,
 * then destroys it after lifespan seconds. Meanwhile, Update rewrites its velocity every frame,
 * which overrides bounces and drag on the axes it sets.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AttackFireball_10fires_firebomb : MonoBehaviour
{ 
    public Transform burst;
    public int ID=1;
    public float bounce=3;
    public float speed=30;
    public float damage=50;
    public float lifespan=.1f;
    /// <summary>
    /// Called every physics step while contact lasts, so apply_damage is sent repeatedly; the
    /// enemy's recovery timer lets only the first call in each recover_time window land, and a
    /// landed 50-damage hit also counts toward shots_hit.
    /// </summary>
    public virtual void OnCollisionStay(Collision collisionInfo) {//if the laser hits something
        if (collisionInfo.transform.tag == "Enemy") collisionInfo.transform.SendMessage("apply_damage", damage);//and its tags is enemy tell it the player has done damage to it
    }
    public virtual void Update() {
        // IDs 1 to 5 go right and 6 to 10 mirror them to the left, running from steep up through
        // level to steep down. With speed 30, ID 1 sets x to 10 and y to 20, ID 2 sets x 20 and y
        // 10, ID 4 sets x 20 and y -10, and ID 5 sets x 10 and y -20. IDs 3 and 8 set only x,
        // which leaves y to gravity and collisions; any other ID leaves velocity untouched.
        if (ID == 1)
        {
            rigidbody.velocity = new Vector3(speed / 3, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity =new Vector3(rigidbody.velocity.x, speed / 1.5f, rigidbody.velocity.z);
        }
        else if (ID == 2)
        {
            rigidbody.velocity = new Vector3(speed / 1.5f, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, speed / 3, rigidbody.velocity.z);
        }
        else if (ID == 3)
        {
            rigidbody.velocity = new Vector3(speed, rigidbody.velocity.y, rigidbody.velocity.z);
        }
        else if (ID == 4)
        {
            rigidbody.velocity = new Vector3(speed / 1.5f, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, speed / 3 * -1, rigidbody.velocity.z);
        }
        else if (ID == 5)
        {
            rigidbody.velocity = new Vector3(speed / 3, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, speed / 1.5f * -1, rigidbody.velocity.z);
        }
        else if (ID == 6)
        {
            rigidbody.velocity=new Vector3(speed / 3 * -1, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity =new Vector3(rigidbody.velocity.x, speed / 1.5f, rigidbody.velocity.z);

        }
        else if (ID == 7)
        {
            rigidbody.velocity =new Vector3(speed / 1.5f * -1, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity =new Vector3(rigidbody.velocity.x, speed / 3, rigidbody.velocity.z);
        }
        else if (ID == 8)
        {
            rigidbody.velocity =new Vector3(speed * -1, rigidbody.velocity.y, rigidbody.velocity.z);
        }
        else if (ID == 9)
        {
            rigidbody.velocity =new Vector3(speed / 1.5f * -1, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity =new Vector3(rigidbody.velocity.x, speed / 3 * -1, rigidbody.velocity.z);

        }
        else if (ID == 10)
        {
            rigidbody.velocity =new Vector3(speed / 3 * -1, rigidbody.velocity.y, rigidbody.velocity.z);
            rigidbody.velocity =new Vector3(rigidbody.velocity.x, speed / 1.5f * -1, rigidbody.velocity.z);

        }
    }
    public virtual IEnumerator Start() {
        transform.tag = "Projectile";
        // With a lifespan of 0.1 and a speed of 30, a level shot covers about 3 units before it is
        // destroyed.
        yield return new WaitForSeconds(lifespan);
        Destroy(this.gameObject);
    }
}
