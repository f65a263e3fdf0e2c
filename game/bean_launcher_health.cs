/*
 * Tracks an enemy's health, taking at most one hit per recover window; on death it spawns an
 * explosion, adds four kills and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class bean_launcher_health : MonoBehaviour {
    public Transform blowup_Prefab;
    public float AI_health = 200;
    public float recover_time = 0.2f;
    private float recover_time_count;
    public bool triggered = false;
    public bean_launcher_health() {
    }
    virtual public void apply_damage(float damage) {
        // Hits landing within recover_time of the last accepted one are dropped, not queued.
        if (recover_time_count == 0) {
            AI_health -= damage;
            recover_time_count = recover_time;
        }
    }

    virtual public void Update() {
        recover_time_count = Mathf.Max(0, recover_time_count - Time.deltaTime);
        // triggered stops the death effects from repeating before Destroy takes effect.
        if (!(AI_health > 0) && !(triggered)) {
            triggered = true;
            Instantiate(blowup_Prefab, transform.position, Quaternion.identity);
            Stuff.level_kills += 4;
            Destroy(gameObject);
        }
    }

    virtual public void Main() {
    }
}
