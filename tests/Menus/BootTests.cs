using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void MusicLevelThenMenuAfterAFewTenths()
	{
		Engine.RegisterScene("MusicInit", () => Add<loadMenuLevel>("loader"));
		Add<loadMusicLevel>("boot");
		Engine.Frame();
		Assert.Equal("MusicInit", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("MusicInit", Application.loadedLevelName);
		Engine.Run(0.15f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
