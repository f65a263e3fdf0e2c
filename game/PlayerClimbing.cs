/*
 * Runs a climbing state on top of PlayerMovement's current_mode. Each Update can enter Climbing
 * when can_climb is set, the cooldown has run out and the input is mostly vertical. While
 * climbing, the code turns gravity off, drives vertical velocity from input, optionally pins x to
 * climb_object, and picks an animation by speed. Every exit (sideways input, passing the top,
 * can_climb cleared, reaching ground, jumping) restores gravity, restores collisions with
 * "climbgotrough" objects and zeroes vertical velocity. cant_unclimb, refreshed by inside_object,
 * blocks most exits while the player overlaps such an object.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerClimbing : MonoBehaviour
{

    public bool can_climb;
    /// <summary>
    /// Must be non-null and have a collider while climbing: its x is used for locking and its
    /// bounds for the top exit.
    /// </summary>
    public Transform climb_object;
    public bool climbing;

    /// <summary>
    /// Multiplies the input axis, so an axis of 0.5 gives 2.5 units per second.
    /// </summary>
    public float climb_speed = 5f;

    /// <summary>
    /// When true, x velocity is zeroed, x is snapped to the object, and strong sideways input drops
    /// off. When false, sideways input moves at climb_speed.
    /// </summary>
    public bool locked_x = true;

    public bool jump_while_climbing = true;

    private PlayerMovement playerMovement;

    public string animation_climbingIdle = "ClimbingIdle";
    public string animation_climbing = "Climbing";

    bool cant_unclimb;
    CapsuleCollider mycollider;
    private PlayerJumping jumping_component;
    /// <summary>
    /// Counts down in seconds. Entry needs exactly zero, which the Mathf.Max clamp makes reachable;
    /// exits set 0.5, and a jump sets 1.
    /// </summary>
    private float climb_cooldown;

    public bool unclimb;

    public virtual void Start()
    {
        playerMovement = GetComponent(typeof(PlayerMovement)) as PlayerMovement;
        mycollider = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
        jumping_component = GetComponent(typeof(PlayerJumping)) as PlayerJumping;
    }

    /// <summary>
    /// True makes the player ignore collisions with every tagged object and moves each one to layer
    /// 2 (Ignore Raycast). False restores collisions and always puts them back on layer 0, whatever
    /// layer they had before.
    /// </summary>
    public virtual void change_colission(bool ignore)
    {
        GameObject[] climbgotrough = GameObject.FindGameObjectsWithTag("climbgotrough");
        
        GameObject climb;
        for (int i = 0; i < climbgotrough.Length; i++)
        {
            climb = climbgotrough[i];
            Physics.IgnoreCollision(collider, climb.collider, ignore);
            if (ignore)
                climb.layer = 2;
            else
                climb.layer = 0;                
        }
    }

    public RaycastHit raycast_down;
    private Vector3 p1;
    private Vector3 p2;

    /// <summary>
    /// Sweeps a capsule as tall as the collider, with half its radius, 10 units along
    /// transform.right. Mask -1 still hits the objects moved to layer 2, and a climbgotrough hit
    /// at distance 0, which the capsule overlaps at the start, sets cant_unclimb.
    /// </summary>
    public virtual void inside_object()
    {
        // For a collider 2 units tall, extents.y is 1, so the end points sit 1 below and 1 above
        // the centre.
        p1 = transform.position-new Vector3(0, mycollider.bounds.extents.y, 0);
        p2 = transform.position + new Vector3(0, mycollider.bounds.extents.y, 0);
        RaycastHit[] hits = Physics.CapsuleCastAll(p1, p2, mycollider.radius/2, transform.right, 10, Physics.AllLayers);

        Debug.DrawLine(p1, p2, Color.green);
        bool found = false;
        RaycastHit hit;
        for (int i = 0; i < hits.Length; i++)
        {
            hit = hits[i];

            if (hit.transform.tag == "climbgotrough" && hit.distance == 0)
                found = true;
        }
        if(found)
            cant_unclimb = true;
        else
            cant_unclimb = false;
    }




    public virtual void Update()
    {
        // The early return also pauses the cooldown and the unclimb counter.
        if (!playerMovement.player_can_move || playerMovement.current_mode == playerStates.Hit)
            return;

        // For a collider 2 tall this is 1.1: a ground hit closer than that to the centre counts as
        // standing at the bottom.
        float margin_ground = mycollider.bounds.size.y / 2 + 0.1f;

        climb_cooldown = Mathf.Max(0f, climb_cooldown-Time.deltaTime);


        // && binds tighter than ||, so entry needs up above 0.1, or down below -0.1 while
        // airborne, with horizontal input within ±0.1. For example, (0, -0.5) on the ground does
        // not start a climb.
        if (can_climb && playerMovement.current_mode != playerStates.Climbing && climb_cooldown == 0 && (playerMovement.return_real_axis().y > 0.1f || playerMovement.return_real_axis().y < -0.1f && jumping_component.not_on_ground()) && playerMovement.return_real_axis().x < 0.1f && playerMovement.return_real_axis().x > -0.1f)
        {
            playerMovement.current_mode = playerStates.Climbing;
            playerMovement.current_speed = 0;
            change_colission(true);
        }

        if (playerMovement.current_mode == playerStates.Climbing)
        {

            // Mathf.Sign returns 1 for 0, so with no sideways input the graphic faces +90.
            PlayerMovement.movement_direction  = (int) Mathf.Sign(playerMovement.return_real_axis().x);
            
            int facing_angle = 90 * PlayerMovement.movement_direction;
            Vector3 graphic_angles = playerMovement.player_graphic_pointer.eulerAngles;
            graphic_angles.y = facing_angle;
            playerMovement.player_graphic_pointer.eulerAngles = graphic_angles;

            // The current-animation check keeps the clip from restarting every frame.
            if (rigidbody.velocity.magnitude > 0.3f)
            {
                if (playerMovement.return_ani_ID(animation_climbing)
                    != playerMovement.current_animation())
                    playerMovement.play_animation(animation_climbing);
            }
            else if (playerMovement.return_ani_ID(animation_climbingIdle)
                    != playerMovement.current_animation())
                playerMovement.play_animation(animation_climbingIdle);

            if (jumping_component)
                jumping_component.jumped = 0;

            // Gravity is turned off again every frame; each exit below re-enables it.
            rigidbody.useGravity = false;

            // This overwrites y every frame, so with no vertical input the player hangs in place.
            float vertical_speed = playerMovement.return_real_axis().y * climb_speed;
            
            Vector3 climb_velocity = rigidbody.velocity;
            climb_velocity.y = vertical_speed;
            rigidbody.velocity = climb_velocity;
            

            if (locked_x)
            {
                Vector3 locked_velocity = rigidbody.velocity;
                locked_velocity.x = 0;
                rigidbody.velocity = locked_velocity;
                
                float object_x = climb_object.position.x;
                
                Vector3 locked_position = transform.position;
                locked_position.x = object_x;
                transform.position = locked_position;
                
                // Dropping off needs |x| above 0.5, which is stronger than the 0.1 dead zone used
                // on entry. It ends in Idle, not Falling.
                if ((playerMovement.return_real_axis().x > 0.5f || playerMovement.return_real_axis().x < -0.5f) && !cant_unclimb)
                {
                    playerMovement.play_animation(jumping_component.animation_fall);
                    playerMovement.current_mode = playerStates.Idle;
                    rigidbody.useGravity = true;
                    change_colission(false);
                    
                    Vector3 stop_velocity = rigidbody.velocity;
                    stop_velocity.y = 0;
                    rigidbody.velocity = stop_velocity;
                    climb_cooldown = 0.5f;
                }
            }
            else
            {
                float horizontal_speed = playerMovement.return_real_axis().x * climb_speed;
                
                Vector3 side_velocity = rigidbody.velocity;
                side_velocity.x = horizontal_speed;
                rigidbody.velocity = side_velocity;
            }

            // The top is the object's centre plus half its collider height: an object at y 3 and 4
            // tall ends the climb above y 5.
            if (transform.position.y > climb_object.position.y + climb_object.collider.bounds.size.y / 2 && !cant_unclimb)
            {
                playerMovement.current_mode = playerStates.Falling;
                playerMovement.play_animation(jumping_component.animation_fall);
                can_climb = false;
                rigidbody.useGravity = true;
                change_colission(false);

                
                Vector3 stop_velocity = rigidbody.velocity;
                stop_velocity.y = 0;
                rigidbody.velocity = stop_velocity;
                climb_cooldown = 0.5f;
            }

            // Also catches can_climb cleared by the top exit just above, or by unclimb or by other
            // code.
            if (!can_climb)
            {
                playerMovement.current_mode = playerStates.Falling;
                playerMovement.play_animation(jumping_component.animation_fall);
                can_climb = false;
                rigidbody.useGravity = true;
                change_colission(false);

                
                
                Vector3 stop_velocity = rigidbody.velocity;
                stop_velocity.y = 0;
                rigidbody.velocity = stop_velocity;
                climb_cooldown = 0.5f;
            }



            raycast_down.point = Vector3.zero;

            // The default mask clears only bit 2, so the ground ray skips the pass-through objects
            // moved to layer 2 while climbing.
            if (Physics.Raycast(transform.position,
                    Vector3.up * -1,
                    out raycast_down,
                    10,
                    Physics.DefaultRaycastLayers))
            {
                Debug.DrawLine(transform.position, raycast_down.point, Color.yellow);
                // Leaving at the ground needs both closeness and down input below -0.1.
                if (Vector3.Distance(raycast_down.point, transform.position) < margin_ground)
                if (playerMovement.return_real_axis().y < -0.1f && !cant_unclimb)
                {

                    playerMovement.play_animation(playerMovement.animation_idle);
                    playerMovement.current_mode = playerStates.Idle;
                    rigidbody.useGravity = true;
                    change_colission(false);

                    
                    Vector3 stop_velocity = rigidbody.velocity;
                    stop_velocity.y = 0;
                    rigidbody.velocity = stop_velocity;
                }
            }

            // It is refreshed after the exits above, so those exits used the previous frame's
            // value while the jump check uses this frame's.
            inside_object();

            // The jump direction comes from the sign of x, so 0 jumps toward +1. The return skips
            // the unclimb counter for this frame.
            if (jump_while_climbing && jumping_component && Input.GetButtonDown(jumping_component.jump_button_name) && !cant_unclimb)
            {
                climb_cooldown = 1f;
                jumping_component.jump_now((int) (Mathf.Sign(playerMovement.return_real_axis().x)));
                playerMovement.current_speed = rigidbody.velocity.x;
                playerMovement.play_animation(jumping_component.animation_jump);

                playerMovement.current_mode = playerStates.Jumping;
                rigidbody.useGravity = true;
                change_colission(false);

                Vector3 stop_velocity = rigidbody.velocity;
                stop_velocity.y = 0;
                rigidbody.velocity = stop_velocity;
                can_climb = false;
                return;

            }
        }
        // can_climb is cleared only on the second consecutive frame with unclimb set. The counter
        // resets when unclimb is false, and this runs even when not climbing.
        if (unclimb)
        {
            wait_unclimb++;
            if (wait_unclimb == 2)
            {
                can_climb = false;
            }
        }
        else
            wait_unclimb = 0;
    }

    private int wait_unclimb;
}
