/*
 * Holds one 2D animation's frame textures, playback speed, loop flag and the animation to play
 * after it.
 */
using UnityEngine;

[System.Serializable]
public class ani
{
    public string name = "Ani Name";
    public Texture2D[] graphics;
    public float speed = 1;//how fast to play the frames
    public bool loop;//should we loop the animation?
    public string play_after = ""; //another animation to play after this one
}
