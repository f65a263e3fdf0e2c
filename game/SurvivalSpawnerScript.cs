/*
 * Spawns enemies from a fixed point in survival mode, widening the enemy pool and raising the cap
 * as the survival time read from the Timer object grows. Each frame it does one of two things. If
 * the chosen prefab differs from the last one, the cap isn't reached and the cooldown is over, it
 * spawns that prefab. Otherwise it re-rolls the choice for the current time band. Each spawned
 * enemy gets its facing from enemy_direction and is marked as coming from a spawner.
 */
using UnityEngine;

[System.Serializable]
public class SurvivalSpawnerScript : MonoBehaviour {
    public GameObject[] enemy;
    public GameObject last_enemy;
    public int enemy_amount_max = 3;
    public int enemy_amount = 0;
    private int enemy_select = 0;
    private GameObject enemy_spawned;
    public int enemy_direction = 1;
    public bool enemy_direction_random = false;
    private int random_one = 0;
    public float time_wait = 4;
    public float time_wait_count = 0;
    private Timer timer;
    virtual public void Awake() {
        // Casting a Random.Range float truncates it, so 0 to 2.5 gives index 0, 1 or 2, with 2
        // half as likely as the others.
        enemy_select = (int)Random.Range(0, 2.5f);
        timer = GameObject.Find("Timer_object").GetComponent(typeof(Timer)) as Timer;
    }

    virtual public void Update() {
        // Requiring a prefab different from last_enemy means the same enemy is never spawned twice
        // in a row; enemy_amount only ever counts up here.
        if (!(last_enemy == enemy[enemy_select]) && enemy_amount < enemy_amount_max && !(time_wait_count > 0)) {
            time_wait_count = time_wait;
            if (enemy_direction_random) {
                // 0 to 1.5 truncates to 0 about two thirds of the time, giving -1, and otherwise
                // gives 1.
                random_one = (int)Random.Range(0, 1.5f);
                if (random_one == 0) enemy_direction = -1; else if (random_one == 1) enemy_direction = 1;
            }
            enemy_spawned = (GameObject)Object.Instantiate(enemy[enemy_select], transform.position, Quaternion.identity);
            (enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).direction = enemy_direction;
            (enemy_spawned.GetComponent(typeof(AImovement)) as AImovement).from_spawner = true;
            last_enemy = enemy[enemy_select];
            enemy_amount++;
        }else if (timer.time_lasted < 30) {
            enemy_select = (int)Random.Range(0, 2.5f);
            enemy_amount_max = 3;
        }else if (timer.time_lasted >= 30 && timer.time_lasted < 60) {
            enemy_select = (int)Random.Range(0, 3.5f);
            enemy_amount_max = 4;
        }else if (timer.time_lasted >= 60 && timer.time_lasted < 120) {
            enemy_select = (int)Random.Range(0, 4.5f);
            enemy_amount_max = 4;
        }else if (timer.time_lasted >= 120 && timer.time_lasted < 180) {
            enemy_select = (int)Random.Range(0, 6.5f);
            enemy_amount_max = 4;
        }else if (timer.time_lasted >= 180 && timer.time_lasted < 240) {
            enemy_select = (int)Random.Range(3, 7.5f);
            enemy_amount_max = 5;
        }else if (timer.time_lasted >= 240 && timer.time_lasted < 360) {
            // An upper bound of enemy.Length - 0.5 lets the last index be picked, but never
            // enemy.Length itself.
            enemy_select = (int)Random.Range(4, enemy.Length - 0.5f);
            enemy_amount_max = 5;
        }else {
            // This branch leaves the cap at whatever value was last set.
            enemy_select = (int)Random.Range(5, enemy.Length - 0.5f);
        }
        // The cooldown counts down every frame and stops at zero, so the spawn test passes again
        // once time_wait seconds have passed.
        time_wait_count = Mathf.Max(0, time_wait_count - Time.deltaTime);
    }

    virtual public void Main() {
    }
}
