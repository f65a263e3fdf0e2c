/*
 * Runs one enemy's state machine each frame: a timer pass, then either a one-time death sequence
 * followed by a timed removal, or the living branch that moves the rigidbody according to
 * current_mode, chases and attacks a target and casts one sight ray. Damage arrives from outside
 * through apply_damage, which lowers AI_health and switches to Hit; Update acts on health at or
 * below zero on its next run. Animation requests go through play_animation and its siblings, which
 * pick the 3D or 2D component cached in Start, so Start must run before any of them. Death writes
 * to shared static counters in Stuff and to spawner and goal objects found by name.
 */
using UnityEngine;

[System.Serializable]
public class AImovement : MonoBehaviour
{
    public aiStates current_mode = aiStates.Idle;//the current state of the ai
    /// <summary>
    /// When set, losing the target sends the enemy into Sniper mode instead of idling, and the
    /// missing-floor turn at ledges is skipped.
    /// </summary>
    public bool is_Sniper = false;

    public Transform ai_graphic_pointer;//used to store the graphic of the character
    public bool ai_can_move = true;//should we move the ai?
    public float walk_speed = 2;//how fast do we walk
    public float run_speed = 4;//how fast do we run
    public float random_stop_chance = .2f; //what's the chance of stopping are pausing
    public Vector2 random_stop_length = new Vector2(1, 3);//how long will we be stopped for?
    /// <summary>
    /// Starts at 1, so an enemy that begins Idle waits one second before walking; later pauses
    /// reset it to a random length from random_stop_length.
    /// </summary>
    float wait_before_unidle = 1;//used to count down till we go back to idle

    public float sight_distance = 3;//how far does the ai see into the dark?
    /// <summary>
    /// Must be at least 1, because the frame counter is wrapped with a modulo by it; with 3, one
    /// ray is cast every third frame.
    /// </summary>
    public int sight_interval = 3; //after how many frames till we find our target?
    public int sight_interval_count = 0; //Used to count down till we find the target.
    /// <summary>
    /// Also the sign of the walking and running velocity and of the graphic's yaw, so it must stay
    /// 1 or -1.
    /// </summary>
    public int direction = 1;//the direction the ai is facing when the level uploads 1 = right, -1= left
    public GameObject attack_target; //the target the ai has seen.
    public bool turn_to_target = true; //Should the ai be turning torwards the target
    /// <summary>
    /// Must be at least 1; with 24, the facing is re-aimed at the target only on every 24th frame
    /// while a target is held.
    /// </summary>
    public int turn_to_target_interval = 24;//A turn speed interval
    int turn_to_target_interval_count = 0;//used to count through the turn speed interval

    public bool run_torwards_target = true; //Should the ai run torwards the player?
    public bool play_animation_at_sight = true; //plays the OnSight Animations
    public float lose_target_at_distance = 15;//if the distance is this far from the target we lose it
    public float attack_target_at_distance = 2;//Attacks the enemy igf our distance close to the attack_target_at value...

    public float wait_till_attack = 0;//How long do we wait after we've finished attacking
    public float attack_impact = 3; //Time the collider is on for
    public float delay_attack = 2; //Seconds till we can attack again;
    float delay_attack_count = 0;//Seconds till we can attack again count
    float wait_till_attack_count = 0;//used to count through the wait_till_attack
    bool attacked = false; //have we attacked?
    public float attack_damage = 25; // the damage we dish out
    public Transform attack_collider; //used to make the collider visible in the editor
    public bool slow_down_near_target = true; //should the char go slower near the target?
    public float slow_down_distance = 1; //a value till we slow down near the target
    public float slow_down_by = 2; //the speedvalue we go slower by

    public float AI_health=25; //AI health. The health of the AI
    public float AI_maxhealth = 25; //AI Max Health. The highest value the AI can have
    public bool disappear_after_death  =
   true; //make the ai disappear after death
    public float disappear_after_seconds = 2; //waits this many seconds till the ai will disappear.
    float current_disappear_after_seconds = 0; // for using in a script, used to count through the disappear timer
    public float recover_time = 1f; //How long does the ai flinch after a projectile hit?
    float recover_time_count = 0;// used to count through the recover time
    /// <summary>
    /// Cycles 0, 1, 2 for the down, straight and up rays; it is advanced before the ray is cast, so
    /// a value of 1 after the cast means the down ray was just used.
    /// </summary>
    int see = 0;//which one of the three rayscast was last shot
    /// <summary>
    /// Counts down rays that hit nothing; once it has reached 5, the next miss turns the enemy
    /// around and resets it.
    /// </summary>
    int see_down_count = 0;// if our wall see down finds something then if we see and hit a wall...
    bool was_jumpattack=false;//was our enemy hit by a jump_attack?
    public Transform jumptext_obj;
    public bool from_spawner = false;//is the enemy from a spawner?
    public bool is_Boss = false;//is the enemy a boss?
    public bool is_groupboss = false;//group of bosses?
    public int killScore = 1;// how many points did you earn by killing him?
    internal Animation2D animation_2d_component;
    internal Animation3D animation_3d_component;
    bool use_3d_animation = false;
    public Transform[] spawn_items;
    internal CapsuleCollider coll;
    GameObject atck_coll;

    /// <summary>
    /// Each of these four wrappers uses the Animation3D component when Start found one and the
    /// Animation2D component otherwise.
    /// </summary>
    public virtual void play_animation(string name) {//plays the specific animation
        if (use_3d_animation) animation_3d_component.play_animation(name);
        else animation_2d_component.play_animation(name);
    }
    public virtual int return_ani_ID(string name) {
        if (!use_3d_animation) return animation_2d_component.return_ani_ID(name);
        return animation_3d_component.return_ani_ID(name);
    }
    public virtual int current_animation() {
        if (!use_3d_animation) return animation_2d_component.current_animation;
        return animation_3d_component.current_animation; 
    }
    public virtual bool AniisPlaying() {
        if (!use_3d_animation) return animation_2d_component.isPlaying();
        return animation.isPlaying;
    }
    /// <summary>
    /// Caches the animation components and the capsule used by the wall check. IgnoreLayerCollision
    /// changes the global physics settings, so layers 2 and 13 stop colliding for every object, not
    /// only for this enemy.
    /// </summary>
    public virtual void Start()     {
        if (GetComponent(typeof(Animation2D))) animation_2d_component = GetComponent(typeof(Animation2D)) as Animation2D;
        if (GetComponent(typeof(Animation3D))) {
            use_3d_animation = true;
            animation_3d_component = GetComponent(typeof(Animation3D)) as Animation3D;
        }
        coll = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
        Physics.IgnoreLayerCollision(2, 13,true);
        
    }
    /// <summary>
    /// Called by damage sources such as the fireball through SendMessage.
    /// </summary>
    public virtual void apply_damage(float damage) {//used to apply damage to the ai
        if (current_mode == aiStates.Idle || current_mode == aiStates.Walking) direction *= -1;//if we are idling or walking turn around when we get hit
        // A damage of exactly 4 flags the hit as a jump attack. The flag is updated on every call,
        // even one ignored during recovery, and its last value decides whether death grants the
        // health bonus.
        if (damage == 4) was_jumpattack = true;
            else was_jumpattack = false;

        // While recover_time_count is above zero, further hits are ignored entirely, which gives
        // recover_time seconds of immunity; the timer only counts down in the living branch of
        // Update.
        if (recover_time_count == 0)
        {
            AI_health -= damage;//let set the current health to how much he was hurt by
            // Only hits above 4 count toward Stuff.shots_hit, so jump-attack hits of 4 are left
            // out.
            if(damage > 4)
                Stuff.shots_hit++;
            current_mode = aiStates.Hit;//make sure we change to the correct mode
            play_animation("Hit");
            recover_time_count = recover_time;
        }
    }
    public virtual void OnCollisionEnter(Collision collision)//called only when the ai character hits something
    {
        if (collision.transform.tag == "Enemy") direction *= -1; //turn when hits something like a wall
    }
    public virtual void Update()
    {
        // Runs every frame, alive or dead, and never drops below zero, because the attack check
        // compares it to exactly zero.
        delay_attack_count = Mathf.Max(0, delay_attack_count - Time.deltaTime);
        // Yaw becomes 90 for direction 1 and -90 for direction -1, so the graphic faces the way
        // the enemy moves.
        ai_graphic_pointer.eulerAngles = new Vector3(ai_graphic_pointer.eulerAngles.x, 90 * direction, ai_graphic_pointer.eulerAngles.z);//rotate the ai graphic pointer with our rotations
        AI_health = Mathf.Min(AI_health, AI_maxhealth); //so we don't exceed the maximum health

        // Hit ends when the flinch animation stops playing, not when recover_time runs out; the
        // two timers are separate.
        if (current_mode == aiStates.Hit && AniisPlaying() == false)//after the flinch animation has played start ai
        {
            current_mode = aiStates.Idle;
        }
        if (AI_health <= 0)//we have died!
        {
            // The death sequence runs once: setting Dead below sends every later frame to the
            // fade-out branch.
            if (current_mode != aiStates.Dead)
            {
                
                if (was_jumpattack)
                {
                    // A jump-attack kill spawns jumptext_obj and gives the player 15 health,
                    // clamped to 0..max_health; for example, 90 of 100 becomes 100, not 105.
                    Instantiate(jumptext_obj, transform.position, Quaternion.identity);
                    
                    Stuff.health += 15;
                    Stuff.health = Mathf.Clamp(Stuff.health, 0, Stuff.max_health);
                    was_jumpattack = false;
                }
                if(Stuff.volume_on)
                    audio.Play();
                // Clearing the Enemy tag stops the fireball and other enemies' collision checks
                // from treating the body as a live enemy.
                transform.tag = "Untagged";
                current_mode = aiStates.Dead;
                play_animation("Dead");
                // Requires a child named gun directly under this transform, because Find would
                // return null otherwise and the death sequence would throw here.
                Destroy(transform.Find("gun").gameObject);
                this.gameObject.layer = 15;
                Stuff.level_kills += killScore;
                Stuff.bodycount += 1;

                // Exactly one spawner counter is lowered for a spawned enemy, chosen by
                // Stuff.lastlevel: EnemySpawner for any level outside the six listed,
                // SurvivalSpawnerScript for survival01 to survival03, the dark launcher for
                // B_level06 and the bean launcher for B_level07 and B_level08. Each lookup needs
                // its named object to exist in the scene.
                if (from_spawner == true && Stuff.lastlevel != "survival01" && Stuff.lastlevel != "survival02" && Stuff.lastlevel != "survival03" && Stuff.lastlevel != "B_level06" && Stuff.lastlevel != "B_level07" && Stuff.lastlevel != "B_level08")
                {//if the enemy was the last bad guy
                    GameObject enemymover = GameObject.Find("EnemySpawner");
                    ((EnemySpawnerScript)enemymover.GetComponent(typeof(EnemySpawnerScript))).enemy_amount -= 1;
                }
                if (from_spawner == true)
                    if (Stuff.lastlevel == "survival01" || Stuff.lastlevel == "survival02" || Stuff.lastlevel == "survival03")
                    {//if the enemy was the last bad guy
                        GameObject enemymover = GameObject.Find("EnemySpawner");
                        ((SurvivalSpawnerScript)enemymover.GetComponent(typeof(SurvivalSpawnerScript))).enemy_amount -= 1;
                    }
                if (from_spawner == true && Stuff.lastlevel == "B_level06")
                {//if the enemy was the last bad guy
                    GameObject enemymover = GameObject.Find("tank_darklauncher_mover/tank_darklaunch/dark_launcher");
                    ((DarkLauncherSpawnerScript)enemymover.GetComponent(typeof(DarkLauncherSpawnerScript))).enemy_amount -= 1;
                }
                if (from_spawner == true)
                    if (Stuff.lastlevel == "B_level07" || Stuff.lastlevel == "B_level08")
                    {//if the enemy was the last bad guy
                        GameObject enemymover = GameObject.Find("bean_launcher/launcher_port");
                        ((BeanLauncherScript)enemymover.GetComponent(typeof(BeanLauncherScript))).enemy_amount -= 1;
                    }
                // A boss kill enables trigger_goal, and a group boss lowers the remaining boss
                // count on kills_goal_group; one enemy may do both.
                if (is_Boss == true)
                {//if the enemy was the last bad guy
                    GameObject trigger_goal = GameObject.Find("trigger_goal");
                    ((TriggerGoal)trigger_goal.GetComponent(typeof(TriggerGoal))).can_trigger = true;
                }
                if (is_groupboss == true)
                {//if the enemy was the last bad guy
                    GameObject kills_goal_group = GameObject.Find("kills_goal_group");
                    ((kills_goal_group_script)kills_goal_group.GetComponent(typeof(kills_goal_group_script))).bosses -= 1;
                }

                
                
                

                // Every drop spawns at the body's position; ignoring collision between the drop
                // and the body keeps their colliders from pushing each other apart.
                if (spawn_items.Length > 0) {//if we have spawned guns
                    Transform instantiated_item=null;
                    for (int x = 0; x < spawn_items.Length; x++) {
                        instantiated_item = Instantiate(spawn_items[x], this.transform.position, Quaternion.identity) as Transform;
                        Physics.IgnoreCollision(instantiated_item.collider, this.collider);
                    }
                }
            }
            else {//i guess we have a body instread.Lets do the fade out
                if (disappear_after_death) { 
                    // The check comes before the increment, so with disappear_after_seconds at 2
                    // the object is destroyed on the first frame after more than 2 seconds have
                    // accumulated.
                    if (current_disappear_after_seconds > disappear_after_seconds) Destroy(this.gameObject);
                    current_disappear_after_seconds += Time.deltaTime;
                }
            }
        }
        else{//if we haven't died, we are still alive!
            recover_time_count = Mathf.Max(0, recover_time_count - Time.deltaTime);

            // The Run check comes after the walk check, so a held target wins even on the frame
            // the pause ends.
            if (current_mode == aiStates.Idle) {
                wait_before_unidle -= Time.deltaTime;			
				if (wait_before_unidle<0){
					current_mode = aiStates.Walking;
					play_animation("Walk");
				}
				if (attack_target){
					play_animation("Run");
					current_mode = aiStates.Running;
				}
            }
            if (current_mode == aiStates.Walking) {
                rigidbody.velocity = new Vector3(direction * walk_speed, rigidbody.velocity.y, rigidbody.velocity.z);//make the ai walk			
				// Rolled every frame while walking, so the chance is per frame: 0.2 / 50 gives
				// 0.004, which at 60 frames per second averages about one pause every 4 seconds.
				if (Random.value<((random_stop_chance/50f))){
					play_animation("Idle");
					current_mode=aiStates.Idle;
					wait_before_unidle=Random.Range(random_stop_length[0], random_stop_length[1]);
				}
            }
            if (current_mode == aiStates.Running) {
				rigidbody.velocity = new Vector3(direction * run_speed, rigidbody.velocity.y, rigidbody.velocity.z);//make the ai walk			
            }
            // Sight freezes horizontal movement until the OnSight animation ends, then switches to
            // Running; the vertical velocity is kept, so gravity still applies.
            if (current_mode == aiStates.Sight) {
                rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);//stop the ai while he is in the sight mode (idle, walk, run)
				
				if (AniisPlaying()==false){
					play_animation("Run");
					current_mode=aiStates.Running;
				}
            }
            // This block runs after the movement blocks, so in Walking and Running its slowdown
            // divides the speed set earlier in the same frame instead of compounding across
            // frames.
            if (attack_target) {//if we have an attack target due to sight checking
                if (turn_to_target) {
                    turn_to_target_interval_count++;
                    turn_to_target_interval_count %= turn_to_target_interval;
                    // Sign of the x offset: a target to the left gives -1. Mathf.Sign returns 1
                    // for zero, so a target directly above or below counts as to the right.
                    if (turn_to_target_interval_count == 0) direction = (int)Mathf.Sign(attack_target.transform.position.x - transform.position.x);
                }
				
				// With attack distance 2, slow_down_distance 1 and slow_down_by 2, the enemy moves
				// at half speed within 3 units; for example, a run speed of 4 becomes 2.
				if (slow_down_near_target==true && Vector3.Distance(transform.position,attack_target.transform.position)<attack_target_at_distance+slow_down_distance)
					rigidbody.velocity = new Vector3(rigidbody.velocity.x / slow_down_by,rigidbody.velocity.y,rigidbody.velocity.z);
				
				// An attack only starts within attack_target_at_distance, when the enemy is not
				// already attacking and once delay_attack_count has reached zero.
				if (Vector3.Distance(transform.position,attack_target.transform.position)<attack_target_at_distance && current_mode!=aiStates.Attack && delay_attack_count==0){
					play_animation("Attack");
					current_mode=aiStates.Attack;
				}
				// A non-sniper that loses the target goes back to Idle with a random pause, after
				// which it walks again.
				if (Vector3.Distance(transform.position,attack_target.transform.position)>lose_target_at_distance && !is_Sniper){
					attack_target = null;
					play_animation("Idle");
					current_mode = aiStates.Idle;
					wait_before_unidle = Random.Range(random_stop_length[0], random_stop_length[1]);
				}
				 else if (Vector3.Distance(transform.position,attack_target.transform.position)>lose_target_at_distance && is_Sniper == true){
				    attack_target = null;
					play_animation("Idle");
					current_mode = aiStates.Sniper;
				}
            }
            // Runs only when the frame counter wraps to zero, and each pass casts just one of
            // three rays, so with sight_interval at 3 each ray direction is checked once every 9
            // frames.
            if (sight_interval_count == 0) {//see if we can see the player
                Vector3 sig = new Vector3();
                if (see == 0) {//we can see down
                    // TransformDirection turns the local slope into world space, so the rays
                    // follow this transform's rotation, while the x sign comes from direction.
                    sig = transform.TransformDirection(new Vector3(direction, -0.25f, 0));
                    see = 1;
                }
                else if (see == 1) {//lets see a head-on shot
                    sig = transform.TransformDirection(new Vector3(direction, 0, 0));
                    see = 2;
                }
                else if (see == 2) {//lets see the up
                    sig = transform.TransformDirection(new Vector3(direction, 0.25f, 0));
                    see = 0;
                }
                RaycastHit hit = new RaycastHit();
                if (Physics.Raycast(transform.position, sig, out hit, sight_distance)) {//found something special
                    Debug.DrawLine(transform.position, hit.point, Color.red);
                    // A target is only picked up when none is held, so a second sighting does not
                    // restart the OnSight animation.
                    if (hit.transform.tag == "Player" && !attack_target) {//if we have found the player
                        attack_target = hit.transform.gameObject;//set the attack_target as the player gameobject
                        if (play_animation_at_sight) {//if we want to play the sight animation
                            current_mode = aiStates.Sight;
                            play_animation("OnSight");
                        }
                        else if (run_torwards_target) {//otherwise, since we've stopped playing the sight animation lets run torwards the target
                            play_animation("Run");
                            current_mode = aiStates.Running;
                        }
                    }
                    //--look down here to see what happens if we hit a wall.
                    if (hit.transform.tag != "Player" && hit.transform.tag != "Projectile" && Vector3.Distance(transform.position, hit.point) < (coll.radius + .5f)) {
                            // A hit on anything other than the player or a projectile counts as a
                            // wall once it lies within the capsule radius plus 0.5; for a radius
                            // of 0.5, that is within 1 unit.
                            direction *= -1;//invert the direction!
                    }
                }
                else {//if we didn't find anything, lets see if theres a floor below us
                    // see is 1 only right after the down ray, so only a missed down ray counts as
                    // missing floor; after five such misses, the sixth turns the enemy around at a
                    // ledge.
                    if (see == 1 && see_down_count >= 5 && is_Sniper == false) {//we should have hit a bit before we hit the down
                        direction *= -1; ////turn around if we just found our very first floor below the AI
                        see_down_count = 0;
                    }
                    else if (see == 1 && see_down_count < 5 && is_Sniper == false) see_down_count++;
                }
            }
           
            // The counter cycles from 0 to sight_interval minus 1, and the ray check runs only on
            // 0; this runs only while the enemy is alive.
            sight_interval_count++;//add and overlimit the sight interval count. So the ai doesn't have to check every frame, better performance
            sight_interval_count %= sight_interval;
        }
        
    }
}
