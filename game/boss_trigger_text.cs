/*
 * Shows the text_boss_health GUI text the first time the player enters this trigger; text_found
 * keeps later entries from repeating it.
 */
using UnityEngine;

[System.Serializable]
public class boss_trigger_text : MonoBehaviour {
    public bool text_found = false;
    public boss_trigger_text() {
    }
    virtual public void OnTriggerEnter(Collider other) {
        if (!(text_found) && other.transform.tag == "Player") {
            GameObject.Find("text_boss_health").guiText.enabled = true;
            text_found = true;
        }
    }

    virtual public void Main() {
    }
}
