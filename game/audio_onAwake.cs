/*
 * Starts this object's audio once, on wake, only when sound is switched on.
 */
using UnityEngine;

[System.Serializable]
public class audio_onAwake : MonoBehaviour {
    public audio_onAwake() {
    }
    virtual public void Awake() {
        if (Stuff.volume_on) {
            audio.Play();
        }
    }

    virtual public void Main() {
    }
}
