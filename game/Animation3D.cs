/*
 * Plays named 3D clips: each D3ani maps a name used by callers to a clip on character_pointer's
 * Animation component and to an optional follow-on animation. play_animation looks the name up,
 * records its index and starts the clip while stopping all others. Update watches that clip and,
 * once it stops, starts its play_after animation. Start defaults character_pointer to this
 * object's transform before playing start_animation.
 */
using UnityEngine;

[System.Serializable]
public class D3ani {
    public string name = "Ani Name";
    public string clipname;
    public string play_after = "";
}

[System.Serializable]
public class Animation3D : MonoBehaviour
{
    public string start_animation = "";
    public D3ani[] animations;
    public Transform character_pointer;
    float current_frame;
    public int current_animation = -1;
    public virtual int return_ani_ID(string name) {
        int ID = 0;
        // Linear search that returns the first matching index, or -1, which play_animation treats
        // as not found.
        for (; ID < animations.Length; ID++) if (animations[ID].name == name) return ID;
        return -1;
    }
    public virtual void play_animation(string name) {
        int ID=return_ani_ID(name);
        if (ID == -1) Debug.LogError("Can't find animation with name " + name);
        else {
            current_frame = 0;//reset the frame
            current_animation = ID;//set the current animation for us to look at
            character_pointer.animation.Play(animations[ID].clipname, PlayMode.StopAll);//play the clip, stopping all others
        }
    }
    public virtual void Start() {
        if (!character_pointer) {//if we haven't given the scripts the renderer to edit
            if (transform) character_pointer = transform;//find the renderer our script is attached to
            else Debug.LogError("No renderer found. Please fill the 'renderer_pointer' variable");
        }
        if (start_animation.Length > 0) play_animation(start_animation);//if we have set a starting animation...
    }
    public virtual void Update() {
        // A finished clip with no play_after stays as current_animation, so this check repeats
        // every frame without effect.
        if (current_animation != -1 && !character_pointer.animation.IsPlaying(animations[current_animation].clipname))//if the animation has finished playing...
            if (animations[current_animation].play_after.Length > 0) play_animation(animations[current_animation].play_after);
    }
}
