/*
 * Writes the maximum lives count from stats into this object's text once, when it wakes.
 */
using UnityEngine;

[System.Serializable]
public class GUI_livesScript : MonoBehaviour {
    public GUI_livesScript() {
    }
    virtual public void Awake() {
        guiText.text = string.Empty + stats.MAXLIVES;
    }

    virtual public void Main() {
    }
}
