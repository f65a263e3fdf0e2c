/*
 * Turns an enemy's movement, animation and weapon scripts on when the KillerBean object is within
 * 60 units, and off beyond that. Awake caches the components, including whichever single weapon
 * script sits on the child named gun. Start then runs the distance check every half second.
 */
using UnityEngine;

[System.Serializable]
public class badguy_activate : MonoBehaviour {
    public Transform killerbean;
    public Transform this_badguy;
    public float dist_to_KB = 0;
    public AImovement aimovement;
    public Animation2D animation2d;
    public enemygun gun_script;
    public enemy_machinegun machinegun_script;
    public enemygrenade grenade_script;
    public Transform gun;
    public badguy_activate() {
    }
    virtual public void Awake() {
        aimovement = GetComponent(typeof(AImovement)) as AImovement;
        animation2d = GetComponent(typeof(Animation2D)) as Animation2D;
        killerbean = GameObject.Find("KillerBean").transform;
        this_badguy = transform;
        gun = transform.Find("gun");
        // Only the first weapon type found is kept, in the order enemygun, enemy_machinegun,
        // enemygrenade; the others stay null and are skipped later.
        if (gun.GetComponent(typeof(enemygun)) as enemygun) {
            gun_script = gun.GetComponent(typeof(enemygun)) as enemygun;
        }
        else {
            if (gun.GetComponent(typeof(enemy_machinegun)) as enemy_machinegun) {
                machinegun_script = gun.GetComponent(typeof(enemy_machinegun)) as enemy_machinegun;
            }
            else {
                if (gun.GetComponent(typeof(enemygrenade)) as enemygrenade) {
                    grenade_script = gun.GetComponent(typeof(enemygrenade)) as enemygrenade;
                }
            }
        }
    }

    virtual public void Start() {
        // A random first delay between 0 and 1 second spreads the checks of many enemies across
        // frames.
        InvokeRepeating("Check_position", Random.value, 0.5f);
    }

    virtual public void Check_position() {
        dist_to_KB = Vector3.Distance(this_badguy.position, killerbean.position);
        // A distance of exactly 60 counts as far away, while 59.9 enables the scripts.
        if (!(dist_to_KB >= 60)) {
            if (!(aimovement.enabled)) {
                aimovement.enabled = true;
            }
            if (!(animation2d.enabled)) {
                animation2d.enabled = true;
            }
            // Unity objects test false when null, so the weapon types that weren't found are
            // skipped.
            if (gun_script && gun_script.enabled == false) {
                gun_script.enabled = true;
            }
            if (machinegun_script && machinegun_script.enabled == false) {
                machinegun_script.enabled = true;
            }
            if (grenade_script && grenade_script.enabled == false) {
                grenade_script.enabled = true;
            }
        }
        else {
            aimovement.enabled = false;
            animation2d.enabled = false;
            if (gun_script) {
                gun_script.enabled = false;
            }
            if (machinegun_script) {
                machinegun_script.enabled = false;
            }
            if (grenade_script) {
                grenade_script.enabled = false;
            }
        }
    }

    virtual public void Main() {
    }
}
