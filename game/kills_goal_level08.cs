/*
 * Shows kill progress on the attached GUI text each frame and, once Stuff.level_kills reaches
 * kills_goal, runs a one-time end-of-level sequence. The triggered flag stops Update from starting
 * Goal twice. Goal locks player movement, then points the camera at last_cam_position's stored
 * point in slow motion. After that it turns to the killer-bean aim point at normal speed, fades
 * out and loads the post screen for Stuff.lastlevel.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class kills_goal_level08 : MonoBehaviour {
 public int kills_goal = 40;
 public Transform other;
 public float wait_till_fadeout;
 public float wait_till_lvl_change;
 public bool triggered;
 public Transform camera_aim_helicopter;
 public Transform camera_aim_killerbean;
 public Transform cam_position;
 public  kills_goal_level08 () {
wait_till_fadeout= 3;
wait_till_lvl_change= 4;
}

 public void  Update (){
guiText.text  = "Kills:  " + Stuff.level_kills + "/" + kills_goal;
if (Stuff.level_kills >= kills_goal && ! triggered) {
triggered= true;
Stuff.level_goal= true;
GameObject.Destroy(GameObject.Find("/Walls/fall"));
StartCoroutine(Goal () );
}
}
public IEnumerator  Goal (){
var playerMovement = (other.GetComponent(typeof(PlayerMovement)) as PlayerMovement);
var playercamera = (other.GetComponent(typeof(PlayerCamera)) as PlayerCamera);
var destroy_position = (cam_position.GetComponent(typeof(last_cam_position)) as last_cam_position);
guiText.text  = ("last position:  " + destroy_position.last_position);
playerMovement.player_can_move= false;
playercamera.camera_pointer.position= destroy_position.last_position;
Time.timeScale= 0.3f;
// WaitForSeconds counts scaled time, so at a time scale of 0.3 this pause lasts about 5 real
// seconds.
yield return new WaitForSeconds(1.5f);
playercamera.camera_pointer.position= camera_aim_killerbean.position;
Time.timeScale= 1;
playerMovement.play_animation(playerMovement.animation_goal);
playercamera.extra_position= new Vector2(0, 0);
playercamera.z_distance= 3;
playercamera.max_speed= 20;
yield return new WaitForSeconds(wait_till_fadeout);
var helperFadeout = (Camera.main.GetComponent(typeof(HelperFadeout)) as HelperFadeout);
// The fade only runs if the main camera has a HelperFadeout, but the scene load below happens
// either way.
if (helperFadeout) {
StartCoroutine(helperFadeout.circle_fade("out") );
}
// Waits only the remainder, so with the defaults 3 and 4 the scene loads one second after the fade
// starts.
yield return new WaitForSeconds(wait_till_lvl_change - wait_till_fadeout);
Application.LoadLevel("post_screen_" + Stuff.lastlevel);
}
}
