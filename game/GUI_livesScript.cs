/*
 * Writes the maximum lives count, Stuff.max_lives, into this object's text once, when it wakes.
 */
using UnityEngine;

[System.Serializable]
public class GUI_livesScript : MonoBehaviour {
    public GUI_livesScript() {
    }
    virtual public void Awake() {
        guiText.text = string.Empty + Stuff.max_lives;
    }

    virtual public void Main() {
    }
}
