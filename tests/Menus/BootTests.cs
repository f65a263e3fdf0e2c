/*
 * Tests the boot scripts that load the first scenes, and the objects that survive a scene load.
 * Engine.RegisterScene gives a scene a builder that runs when the scene loads, which is how
 * MusicInit gets its own menu loader here.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void MusicLevelThenMenuAfterAFewTenths()
	{
		// MusicInit's builder adds the menu loader, so loading it chains on to Menu.
		Engine.RegisterScene("MusicInit", () => Add<loadMenuLevel>("loader"));
		Add<loadMusicLevel>("boot");
		Engine.Frame();
		Assert.Equal("MusicInit", Application.loadedLevelName);
		// Menu loads between 0.3 and 0.45 seconds after MusicInit.
		Engine.Run(0.3f);
		Assert.Equal("MusicInit", Application.loadedLevelName);
		Engine.Run(0.15f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}

public class BootMainTests : GameTest
{
	[Theory]
	[InlineData(typeof(wait2seconds), "MusicInit")]
	[InlineData(typeof(loadLevel01), "level01")]
	public void MainLoadsItsScene(System.Type script, string scene)
	{
		new GameObject("boot").AddComponent(script);
		Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void DontDestroyAndMusicPlayerSurviveALoad()
	{
		var kept = Add<dont_destroy>("kept");
		var music = Add<MusicPlayer>("music");
		music.gameObject.AddComponent<AudioSource>();
		var other = new GameObject("other");
		Add<loadMusicLevel>("boot");
		Engine.Frame();
		Assert.Equal("MusicInit", Application.loadedLevelName);
		// Objects with dont_destroy or MusicPlayer survive the load while the plain object is
		// destroyed, and the empty log shows nothing was reported.
		Assert.True(kept && music);
		Assert.False(other);
		Assert.Equal("", log.ToString());
	}
}
