/*
 * A touch button that reports pushed only on the first frame of each press, and ignores input
 * while paused, at a level goal or with no health left.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class button_simple_once : MonoBehaviour {
    public int touchCount = 0;
    public bool pushed = false;
    private bool pushed_once = false;
    public button_simple_once() {
    }
    virtual public void Update() {
        var currentCount = 0;
        foreach (Touch touch in Input.touches) {
            if (touch.phase != TouchPhase.Canceled && (touch.phase != TouchPhase.Ended && guiTexture.HitTest(touch.position))) {
                currentCount++;
            }
        }
        // pushed_once stays true while the finger is held, so later frames of the same press fall
        // to the next branch and report false.
        if (currentCount > 0 && (!(pushed_once) && (!(Stuff.paused) && (!(Stuff.level_goal) && Stuff.health > 0)))) {
            pushed = true;
            guiTexture.color = Color.white;
            pushed_once = true;
        }
        else if (currentCount > 0 && (pushed_once && (!(Stuff.paused) && (!(Stuff.level_goal) && Stuff.health > 0)))) {
            pushed = false;
            guiTexture.color = Color.white;
        }
        else if (!(Stuff.paused) && (!(Stuff.level_goal) && Stuff.health > 0)) {
            currentCount = 0;
            pushed = false;
            pushed_once = false;
            guiTexture.color = Color.gray;
        }
    }

    virtual public void Main() {
    }
}
