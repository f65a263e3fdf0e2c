/*
 * Finds the tankboss_AI on spike_tank_mover at Start, and enables it when a collider tagged Player
 * enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class boss_trigger_spiketank_activate : MonoBehaviour {
    public tankboss_AI tankboss;
    public boss_trigger_spiketank_activate() {
    }
    virtual public void Start() {
        tankboss = GameObject.Find("spike_tank_mover").GetComponent(typeof(tankboss_AI)) as tankboss_AI;
    }

    virtual public void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "Player") {
            tankboss.enabled = true;
        }
    }

    virtual public void Main() {
    }
}
