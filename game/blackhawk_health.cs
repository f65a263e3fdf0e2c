/*
 * Tracks an enemy's health, accepting one hit per recover window and counting each accepted hit as
 * a shot hit. At zero health it destroys the object named helicopter and spawns an explosion.
 */
using UnityEngine;

[System.Serializable]
public class blackhawk_health : MonoBehaviour {
    public float AI_health = 300;
    public float recover_time = 0.2f;
    private float recover_time_count;
    public Transform blowup_Prefab;
    public blackhawk_health() {
    }
    virtual public void apply_damage(float damage) {
        if (recover_time_count == 0) {
            AI_health -= damage;
            Stuff.shots_hit++;
            recover_time_count = recover_time;
        }
    }

    virtual public void Update() {
        recover_time_count = Mathf.Max(0, recover_time_count - Time.deltaTime);
        if (!(AI_health > 0)) {
            Destroy(GameObject.Find("helicopter"));
            Instantiate(blowup_Prefab, transform.position, Quaternion.identity);
            // The kill and body counts are set to fixed values here, not added to.
            Stuff.level_kills = 50;
            Stuff.bodycount = 40;
        }
    }

    virtual public void Main() {
    }
}
