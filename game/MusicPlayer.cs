/*
 * Picks and plays background music by the loaded scene name, and lives on across scene loads so
 * one player keeps running. Awake restores saved volumes into Stuff. Every frame, Update sets the
 * volume from Stuff and stops the music while paused or muted. It switches to songs[1] once on
 * reaching a level goal, and swaps clips for the menu (songs[1]), game over (songs[3]), loading
 * scenes (songs[2]) and playable levels (songs[0]).
 */
using UnityEngine;

[System.Serializable]
public class MusicPlayer : MonoBehaviour {
    public AudioClip[] songs = new AudioClip[4];
    public bool goal_song;
    virtual public void Awake() {
        // Keeps this object through scene changes, so the music carries on between scenes.
        DontDestroyOnLoad(this);
        if (PlayerPrefs.HasKey("volume_fx")) {
            Stuff.volume_fx = PlayerPrefs.GetFloat("volume_fx");
        }
        if (PlayerPrefs.HasKey("volume_music")) {
            Stuff.volume_music = PlayerPrefs.GetFloat("volume_music");
        }
    }

    virtual public void Update() {
        if (!(Stuff.ad_showing)) {
            // volume_music is on a 0–100 scale, so a saved 50 gives an AudioSource volume of 0.5.
            audio.volume = Stuff.volume_music / 100;
        }
        else {
            audio.volume = 0;
        }
        if (Stuff.paused || !(Stuff.volume_on)) {
            audio.Stop();
        }
        // goal_song makes the goal tune start only once; without it the clip would restart every
        // frame while level_goal stays true.
        if (Stuff.level_goal && (Stuff.volume_on && !(goal_song))) {
            audio.Stop();
            audio.clip = songs[1];
            audio.Play();
            goal_song = true;
        }
        if (Application.loadedLevelName == "Menu") {
            // Restarting only when the clip differs or has stopped keeps the tune from restarting
            // each frame, and reaching this scene clears the goal state.
            if ((audio.clip != songs[1] || !(audio.isPlaying)) && Stuff.volume_on) {
                Stuff.level_goal = false;
                goal_song = false;
                audio.Stop();
                audio.clip = songs[1];
                audio.Play();
            }
        }
        if (Application.loadedLevelName == "GameOver") {
            if ((audio.clip != songs[3] || !(audio.isPlaying)) && Stuff.volume_on) {
                Stuff.level_goal = false;
                goal_song = false;
                audio.Stop();
                audio.clip = songs[3];
                audio.Play();
            }
        }
        if (Application.loadedLevelName == "LoadLevel" || (Application.loadedLevelName == "LoadLevel2" || Application.loadedLevelName == "LoadSurvival")) {
            if ((audio.clip != songs[2] || !(audio.isPlaying)) && Stuff.volume_on) {
                Stuff.level_goal = false;
                goal_song = false;
                audio.Stop();
                audio.clip = songs[2];
                audio.loop = true;
                audio.Play();
            }
        }
        // A menu, loading or game-over clip still set when a gameplay scene is active is swapped
        // for the looping level track songs[0]; level_goal guards the goal tune from being
        // replaced.
        if ((audio.clip == songs[1] || (audio.clip == songs[2] || audio.clip == songs[3])) && Stuff.volume_on && !(Stuff.level_goal)) {
            if (Application.loadedLevelName == "level01" || Application.loadedLevelName == "level02" || Application.loadedLevelName == "level03" || Application.loadedLevelName == "level04" || Application.loadedLevelName == "level05" || Application.loadedLevelName == "level06" || Application.loadedLevelName == "level07" || Application.loadedLevelName == "level08" || Application.loadedLevelName == "survival01" || Application.loadedLevelName == "survival02" || Application.loadedLevelName == "survival03" || Application.loadedLevelName == "B_level01" || Application.loadedLevelName == "B_level02" || Application.loadedLevelName == "B_level03" || Application.loadedLevelName == "B_level04" || Application.loadedLevelName == "B_level05" || Application.loadedLevelName == "B_level06" || Application.loadedLevelName == "B_level07" || Application.loadedLevelName == "B_level08") {
                audio.Stop();
                audio.clip = songs[0];
                audio.loop = true;
                audio.Play();
            }
        }
        // Resumes the level track once a pause or mute ends, since the earlier checks stopped it.
        if (!(audio.isPlaying) && (!(Stuff.paused) && (Stuff.volume_on && !(Stuff.level_goal)))) {
            if (Application.loadedLevelName == "level01" || Application.loadedLevelName == "level02" || Application.loadedLevelName == "level03" || Application.loadedLevelName == "level04" || Application.loadedLevelName == "level05" || Application.loadedLevelName == "level06" || Application.loadedLevelName == "level07" || Application.loadedLevelName == "level08" || Application.loadedLevelName == "survival01" || Application.loadedLevelName == "survival02" || Application.loadedLevelName == "survival03" || Application.loadedLevelName == "B_level01" || Application.loadedLevelName == "B_level02" || Application.loadedLevelName == "B_level03" || Application.loadedLevelName == "B_level04" || Application.loadedLevelName == "B_level05" || Application.loadedLevelName == "B_level06" || Application.loadedLevelName == "B_level07" || Application.loadedLevelName == "B_level08") {
                audio.clip = songs[0];
                audio.loop = true;
                audio.Play();
            }
        }
    }

    virtual public void Main() {
    }
}
