/*
 * Plays named texture-frame animations: each ani holds a name used by callers, its frame textures,
 * a speed in frames per second, a loop flag and an optional follow-on animation. play_animation
 * looks the name up and restarts from the first frame; Update advances the frame with time and
 * shows it on this object's renderer. A looping animation wraps around; one that doesn't loop
 * stays on its last frame, stops playing and starts its play_after animation. Start plays
 * start_animation.
 */
using UnityEngine;

[System.Serializable]
public class Animation2D : MonoBehaviour
{
	public string start_animation = "";
	public ani[] animations;
	float current_frame;
	bool playing;
	public int current_animation = -1;
	public virtual int return_ani_ID(string name) {
		// The first matching index, or -1, which play_animation treats as not found.
		for (int ID = 0; ID < animations.Length; ID++) if (animations[ID].name == name) return ID;
		return -1;
	}
	public virtual void play_animation(string name) {
		int ID = return_ani_ID(name);
		if (ID == -1) Debug.LogError("Can't find animation with name " + name);
		else {
			current_frame = 0;//start from the first frame
			current_animation = ID;
			playing = true;
		}
	}
	public virtual bool isPlaying() {
		return playing;
	}
	public virtual void Start() {
		if (start_animation.Length > 0) play_animation(start_animation);
	}
	public virtual void Update() {
		if (current_animation == -1) return;
		ani current = animations[current_animation];
		int frames = current.graphics.Length;
		if (playing) current_frame += current.speed * Time.deltaTime;
		if (current_frame >= frames) {
			if (current.loop) current_frame %= frames;
			else {
				current_frame = frames - 1;//hold the last frame
				playing = false;
				if (current.play_after.Length > 0) {
					play_animation(current.play_after);
					current = animations[current_animation];
				}
			}
		}
		renderer.material.mainTexture = current.graphics[(int)current_frame];
	}
}
