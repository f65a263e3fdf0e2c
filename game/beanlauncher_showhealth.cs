/*
 * Each frame shows the health of the tankboss_dead component on tank_darklauncher_mover, which is
 * looked up once at Start.
 */
using UnityEngine;

[System.Serializable]
public class beanlauncher_showhealth : MonoBehaviour {
    public tankboss_dead boss_health;
    public beanlauncher_showhealth() {
    }
    virtual public void Start() {
        boss_health = GameObject.Find("tank_darklauncher_mover").GetComponent("tankboss_dead") as tankboss_dead;
    }

    virtual public void Update() {
        guiText.text = "Bean Launcher:  " + boss_health.AI_health;
    }

    virtual public void Main() {
    }
}
