/*
 * Sets can_shoot when a Player-tagged collider enters this trigger and clears it when one exits.
 */
using UnityEngine;
[System.Serializable]
public class sentry_canShoot : MonoBehaviour {
 public bool can_shoot;

 public void  OnTriggerEnter ( Collider other  ){
if (other.transform.tag == "Player") {
can_shoot = true;
}
}
 public void  OnTriggerExit ( Collider other  ){
if (other.transform.tag == "Player") {
can_shoot = false;
}
}
}
