/*
 * Acts as a held touch button: each frame it counts live touches inside its GUITexture and sets
 * pushed and a white or gray tint to match.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class button_simple : MonoBehaviour {
    public int touchCount = 0;
    public bool pushed = false;
    public button_simple() {
    }
    virtual public void Update() {
        var currentCount = 0;
        foreach (Touch touch in Input.touches) {
            // Canceled and Ended touches are left out, so a lifting finger stops counting as a
            // press.
            if (touch.phase != TouchPhase.Canceled && (touch.phase != TouchPhase.Ended && guiTexture.HitTest(touch.position))) {
                currentCount++;
            }
        }
        if (currentCount > 0) {
            pushed = true;
            guiTexture.color = Color.white;
        }
        else {
            currentCount = 0;
            pushed = false;
            guiTexture.color = Color.gray;
        }
    }

    virtual public void Main() {
    }
}
