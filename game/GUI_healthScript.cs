/*
 * Shows the shared health value as on-screen text once, when the object wakes.
 */
using UnityEngine;

[System.Serializable]
public class GUI_healthScript : MonoBehaviour {
    public GUI_healthScript() {
    }
    virtual public void Awake() {
        guiText.text = string.Empty + Stuff.health;
    }

    virtual public void Main() {
    }
}
