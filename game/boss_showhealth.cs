/*
 * Each frame shows a title and the AI_health of a spaceship_health component, found at Start by
 * the object and component names set on this script.
 */
using UnityEngine;

[System.Serializable]
public class boss_showhealth : MonoBehaviour {
    public spaceship_health boss_health;
    public string boss_object_name;
    public string boss_healthscript_name;
    public string boss_text_title;
    public boss_showhealth() {
    }
    virtual public void Start() {
        boss_health = GameObject.Find(boss_object_name).GetComponent(boss_healthscript_name) as spaceship_health;
    }

    virtual public void Update() {
        guiText.text = boss_text_title + ":  " + boss_health.AI_health;
    }

    virtual public void Main() {
    }
}
