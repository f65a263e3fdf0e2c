/*
 * Sets triggered while a Player-tagged collider stays inside this trigger and clears it when one
 * exits.
 */
using UnityEngine;
[System.Serializable]
public class launcher_trigger : MonoBehaviour {
 public bool triggered;

 public void  OnTriggerStay ( Collider other  ){
if (other.transform.tag == "Player" && ! triggered) {
triggered= true;
}
}
 public void  OnTriggerExit ( Collider other  ){
if (other.transform.tag == "Player") {
triggered= false;
}
}
}
