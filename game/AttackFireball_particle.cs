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
            int i2 = 0;
            UnityEngine.ContactPoint[] ts = collisionInfo.contacts;
            for (int tsLength = ts.Length; i2 < tsLength; i2++)
            {
                if (!(transform.position.y - ts[i2].point.y >= .8f))
                {
                    {
                        float _ = bounce;
                        UnityEngine.Vector3 velocity107 = rigidbody.velocity;
                        float y1 = velocity107.y = _;
                        UnityEngine.Vector3 _9 = rigidbody.velocity = velocity107;
                    }
                }
                if (!(transform.position.x - ts[i2].point.x >= -.3f)) direction = -1;
                if (!(transform.position.x - ts[i2].point.x <= .3f)) direction = 1;
            }
        }
        if (collisionInfo.transform.tag == "Enemy")
        {
            collisionInfo.transform.SendMessage("apply_damage", damage);
            UnityEngine.Object.Destroy(gameObject);
            UnityEngine.Object.Instantiate(explosivePrefab, transform.position, UnityEngine.Quaternion.identity);
        }
    }
    
    public virtual void Update()
    {
        float _ = speed * direction;
        UnityEngine.Vector3 velocity108 = rigidbody.velocity;
        float x = velocity108.x = _;
        UnityEngine.Vector3 _0 = rigidbody.velocity = velocity108;
        float _1 = rigidbody.velocity.y - .9f;
        UnityEngine.Vector3 velocity10 = rigidbody.velocity;
        float y = velocity10.y = _1;
        UnityEngine.Vector3 _00 = rigidbody.velocity = velocity10;
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        tag = "Projectile";
        if (transform.eulerAngles.y == 0 || transform.eulerAngles.y == 90) direction = 1; else direction = -1;
        {
            int _ = 4;
            UnityEngine.Vector3 velocity109 = rigidbody.velocity;
            float y1 = velocity109.y = _;
            UnityEngine.Vector3 _9 = rigidbody.velocity = velocity109;
        }
        yield return new UnityEngine.WaitForSeconds(lifespan);
        UnityEngine.Object.Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
