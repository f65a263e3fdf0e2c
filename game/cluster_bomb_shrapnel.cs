/*
 * Scripted motion and explosions for projectiles and helicopters. Cluster shrapnel hops and falls
 * under extra per-frame gravity. It bursts into an explosion plus seven further pieces, either on
 * a timer or on hitting an enemy or projectile. Helicopters sway on sine curves around their start
 * position, and the paired rotate components either tilt them by their horizontal drift or spin
 * their rigidbody at a set rate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cluster_bomb_shrapnel : MonoBehaviour {

	public Transform explosivePrefab;
	public Transform leftinstance;
	public Transform left2instance;
	public Transform center;
	public Transform rightinstance;
	public Transform right2instance;
	public Transform bottomleft;
	public Transform bottomright;	
	public int direction;
	public float bounce;
	public float speed;
	public float damage;
	public float lifespan;
	public float hop;
	private Transform Linstance;
	private Transform L2instance;
	private Transform Center;
	private Transform Rinstance;
	private Transform R2instance;
	private Transform Lbottom;
	private Transform Rbottom;
	private float random_waittime;
	
	public cluster_bomb_shrapnel () {
		direction = 1; bounce = 3; speed = 10; damage = 40; lifespan = 2; hop = 14;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so transform.position still holds for the
	/// spawns below. The layer-collision settings are global and stay in effect after this object
	/// is gone.
	/// </summary>
	private void Explode () {
		Destroy(gameObject);
		Instantiate(explosivePrefab, transform.position, Quaternion.identity);
		Linstance = (Transform)Instantiate(leftinstance, transform.position, Quaternion.identity);
		L2instance = (Transform)Instantiate(left2instance, transform.position, Quaternion.identity);
		Center = (Transform)Instantiate(center, transform.position, Quaternion.identity);
		Rinstance = (Transform)Instantiate(rightinstance, transform.position, Quaternion.identity);
		R2instance = (Transform)Instantiate(right2instance, transform.position, Quaternion.identity);
		Lbottom = (Transform)Instantiate(bottomleft, transform.position, Quaternion.identity);
		Rbottom = (Transform)Instantiate(bottomright, transform.position, Quaternion.identity);
		Physics.IgnoreLayerCollision(8, 8, true);
		Physics.IgnoreLayerCollision(8, 10, true);
	}

	void OnCollisionEnter (Collision collisionInfo) {
		if (collisionInfo.transform.tag == "Enemy" || collisionInfo.transform.tag == "Projectile") {
			collisionInfo.transform.SendMessage("apply_damage", damage);
			Explode();
		}
	}

	/// <summary>
	/// With the defaults, the piece is launched upward at 14 and waits 2 to 2.6 seconds. It then
	/// gets a small upward kick of 5 and bursts 0.1 seconds later, so it explodes 2.1 to 2.7
	/// seconds after spawning. Each instance draws its own random delay.
	/// </summary>
	IEnumerator Start () {
		random_waittime = Random.Range(0f, 0.6f);
		Vector3 velocity = rigidbody.velocity;
		velocity.y = hop;
		rigidbody.velocity = velocity;
		yield return new WaitForSeconds(lifespan + random_waittime);
		velocity = rigidbody.velocity;
		velocity.y = 5;
		rigidbody.velocity = velocity;
		yield return new WaitForSeconds(0.1f);
		Explode();
	}

	/// <summary>
	/// Removes 0.2 of vertical speed per rendered frame, so the fall rate follows the frame rate.
	/// Pinning z to 0 keeps the piece on the play plane.
	/// </summary>
	void Update () {
		Vector3 velocity = rigidbody.velocity;
		velocity.y = rigidbody.velocity.y - 0.2f;
		rigidbody.velocity = velocity;
		Vector3 position = transform.position;
		position.z = 0;
		transform.position = position;
	}
}

[System.Serializable]
public class clusterbomb : MonoBehaviour {

	public Transform explosivePrefab;
	
	public clusterbomb () {}

	void OnParticleCollision () {
		print("collision!");
		Instantiate(explosivePrefab, transform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}

[System.Serializable]
public class dont_destroy : MonoBehaviour {

	public dont_destroy () {}

	void Start () {
		// Keeps this object alive when a new scene loads.
		DontDestroyOnLoad(this);
	}
}

[System.Serializable]
public class helicopter_apache : MonoBehaviour {

	private float posX;
	private float posY;
	public bool move;
	public float speed;
	public float time_shift;
	public float move_by;
	
	public helicopter_apache () {
		move = true;
		speed = 0.5f;
	}

	void Start () {
		posX = transform.position.x;
		posY = transform.position.y;
	}

	void LateUpdate () {
		if (move) {
			Vector3 position = transform.position;
			// The sine value is mapped from -1..1 to 0..1 for Lerp, so a sine of 1 gives posX +
			// move_by and -1 gives posX - move_by. At speed 0.5 a sideways cycle takes about 12.6
			// seconds. The 2.5-unit vertical bob ignores speed and repeats about every 6.3
			// seconds.
			position.x = Mathf.Lerp(posX - move_by, posX + move_by, (Mathf.Sin((Time.time + time_shift) * speed) + 1) / 2);
			transform.position = position;
			position = transform.position;
			position.y = Mathf.Lerp(posY, posY - 2.5f, (Mathf.Sin(Time.time + time_shift) + 1) / 2);
			transform.position = position;
		}
	}
}

[System.Serializable]
public class helicopter_apache_rotate : MonoBehaviour {

	public Vector3 rotate;
	public Vector3 current_position;
	public Vector3 start_position;
	public float rotateX;

	public helicopter_apache_rotate () {}

	void Start () {
		start_position = transform.position;
	}

	void Update () {
		current_position = transform.position;
		// Each unit of x drift from the start adds one degree of roll. That roll is copied to yaw,
		// and pitch is held at rotateX.
		if (!rigidbody) {
			Vector3 angles = transform.eulerAngles;
			angles.z = (current_position.x - start_position.x) * 1;
			transform.eulerAngles = angles;
			angles = transform.eulerAngles;
			angles.y = transform.eulerAngles.z;
			transform.eulerAngles = angles;
			angles = transform.eulerAngles;
			angles.x = rotateX;
			transform.eulerAngles = angles;
		}
	}

	void FixedUpdate () {
		// With a rigidbody, the object spins at rotate degrees per second, since Time.deltaTime
		// inside FixedUpdate is the fixed step. For example, rotate (0,90,0) gives a quarter turn
		// per second.
		if (rigidbody) {
			Quaternion deltaRotation = Quaternion.Euler(rotate * Time.deltaTime);
			rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
		}
	}
}

[System.Serializable]
public class helicopter_blackhawk : MonoBehaviour {

	private float posX;
	private float posY;
	public bool move;
	public float speed;
	public float time_shift;
	public float move_by;
		
	public helicopter_blackhawk () {
		move = true;
		speed = 0.5f;
	}

	void Start () {
		posX = transform.position.x;
		posY = transform.position.y;
		// The object is tagged platform here, and its vertical bob spans only 1 unit.
		tag = "platform";
	}

	void LateUpdate () {
		if (move) {
			Vector3 position = transform.position;
			position.x = Mathf.Lerp(posX - move_by, posX + move_by, (Mathf.Sin((Time.time + time_shift) * speed) + 1) / 2);
			transform.position = position;
			position = transform.position;
			position.y = Mathf.Lerp(posY, posY - 1, (Mathf.Sin(Time.time + time_shift) + 1) / 2);
			transform.position = position;
		}
	}
}

[System.Serializable]
public class helicopter_blackhawk_rotate : MonoBehaviour {

	public Vector3 rotate;
	public Vector3 current_position;
	public Vector3 start_position;
			
	public helicopter_blackhawk_rotate () {}

	void Start () {
		start_position = transform.position;
	}

	void Update () {
		current_position = transform.position;
		if (!rigidbody) {
			Vector3 angles = transform.eulerAngles;
			// Tilts by drift like the apache version, but at two degrees per unit and with no
			// fixed pitch.
			angles.z = (current_position.x - start_position.x) * 2;
			transform.eulerAngles = angles;
			angles = transform.eulerAngles;
			angles.y = transform.eulerAngles.z;
			transform.eulerAngles = angles;
		}
	}

	void FixedUpdate () {
		if (rigidbody) {
			Quaternion deltaRotation = Quaternion.Euler(rotate * Time.deltaTime);
			rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
		}
	}
}
