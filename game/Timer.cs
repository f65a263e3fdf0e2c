/*
 * Counts whole seconds since this object woke and shows them as text each frame; the survival
 * spawner reads time_lasted.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
    private float startTime;
    public int time_lasted;
    public string textTime;
    public Timer() {
    }
    virtual public void Awake() {
        startTime = Time.time;
    }

    virtual public void Update() {
        time_lasted = (int)(Time.time - startTime);
        guiText.text = "Time:    " + time_lasted + "s";
    }

    virtual public void Main() {
    }
}
