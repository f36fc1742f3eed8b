using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartShowsLoadingThenStartMenuWithItsTutorial()
	{
		Program.Start();
		Assert.Contains("UICanvasLoadingScreen", Seen());
		Do("wait 6");
		string seen = Seen();
		Assert.DoesNotContain("UICanvasLoadingScreen", seen);
		Assert.Contains("UICanvasStartMenu", seen);
		Assert.Contains("UICanvasStartMenuTutorial", seen);
		Assert.True(PlayerPrefs.HasKey("UICanvasStartMenuTutorial"));
	}
}
