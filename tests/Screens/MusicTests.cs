/*
 * Builds a MusicPlayer with four clips in index order (level, menu, select, over), loads scenes by
 * name and checks which clip plays and whether it loops. Playing asserts the clip, the playing
 * state and the loop flag together. Each test calls Player before it reads music.
 */
using UnityEngine;
using Xunit;

public class MusicTests : ScreenTest
{
	readonly AudioClip[] songs = { new AudioClip("level", 60), new AudioClip("menu", 60), new AudioClip("select", 60), new AudioClip("over", 60) };
	AudioSource music;

	void Player()
	{
		music = Add<AudioSource>("MusicPlayer");
		music.gameObject.AddComponent<MusicPlayer>().songs = songs;
	}

	void Playing(AudioClip clip, bool loop)
	{
		Assert.Same(clip, music.clip);
		Assert.True(music.isPlaying);
		Assert.Equal(loop, music.loop);
	}

	[Fact]
	public void SongFollowsTheSceneAndSurvivesLoads()
	{
		// The saved prefs are read on the first frame: fx stays 70 in Stuff, while music 50
		// becomes a source volume of 0.5.
		PlayerPrefs.SetFloat("volume_fx", 70);
		PlayerPrefs.SetFloat("volume_music", 50);
		Player();
		Engine.Frame();
		Assert.Equal(70f, Stuff.volume_fx);
		Assert.Equal(0.5f, music.volume);
		// Menu plays clip 1 without looping, LoadLevel2 loops clip 2, B_level03 loops clip 0, and
		// GameOver plays clip 3, whose loop flag is not checked.
		Engine.LoadScene("Menu");
		Engine.Frame();
		Playing(songs[1], false);
		Engine.LoadScene("LoadLevel2");
		Engine.Frame();
		Playing(songs[2], true);
		Engine.LoadScene("B_level03");
		Engine.Frame();
		Playing(songs[0], true);
		Engine.LoadScene("GameOver");
		Engine.Frame();
		Assert.Same(songs[3], music.clip);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void LevelMusicStopsWhilePausedOrMutedAndTheGoalPlaysOnce()
	{
		Player();
		Engine.Frame();
		Engine.LoadScene("level01");
		Engine.Frame();
		Playing(songs[0], true);
		// In a level, pausing stops the music, an ad keeps it playing at volume 0, and sound off
		// stops it. Reaching the goal switches to clip 1, and once that clip is stopped it does
		// not restart.
		Stuff.paused = true;
		Engine.Frame();
		Assert.False(music.isPlaying);
		Stuff.paused = false;
		Stuff.ad_showing = true;
		Engine.Frame();
		Playing(songs[0], true);
		Assert.Equal(0f, music.volume);
		Stuff.volume_on = false;
		Engine.Frame();
		Assert.False(music.isPlaying);
		Stuff.volume_on = true;
		Stuff.level_goal = true;
		Engine.Frame();
		Assert.Same(songs[1], music.clip);
		Assert.True(music.isPlaying);
		music.Stop();
		Engine.Frame();
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void HelicopterIsLouderNearItsTarget()
	{
		// With fx at 50, the volume is 0.25 when the target is 20 away and 0.5 when it is 5 away.
		// With sound off it is 0.
		Stuff.volume_fx = 50;
		AudioSource a = Add<AudioSource>("helicopter");
		helicopter_volume h = a.gameObject.AddComponent<helicopter_volume>();
		h.killerbean = new GameObject("KillerBean").transform;
		h.killerbean.position = new Vector3(20, 0, 0);
		Engine.Frame();
		Assert.Equal(0.25f, a.volume, 4);
		h.killerbean.position = new Vector3(5, 0, 0);
		Engine.Frame();
		Assert.Equal(0.5f, a.volume, 4);
		Stuff.volume_on = false;
		Engine.Frame();
		Assert.Equal(0f, a.volume);
	}

	[Fact]
	public void SfxPlayerPlaysTheClipItIsGiven()
	{
		AudioSource a = Add<AudioSource>("sfx");
		a.gameObject.AddComponent<SFX_player>();
		Engine.Frame();
		// The clip arrives through SendMessage, so PlaySFX takes it as its single argument.
		a.SendMessage("PlaySFX", songs[2]);
		Assert.Same(songs[2], a.clip);
		Assert.True(a.isPlaying);
	}
}
