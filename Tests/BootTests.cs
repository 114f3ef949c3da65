using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class BootTests : Play
{
	[Fact]
	public void Job01_BootLoadsDataCountsTheLaunchAndOpensTheMainMenu()
	{
		boot();
		Assert.Equal(Scenes.MAIN_MENU, scene);
		Assert.Equal(new[] { "easy_1", "easy_2", "easy_3" }, PuzzleData.PUZZLE_IDS_EASY);
		Assert.Equal("Level 3", Localizer.getString("resultScreen_levelLabel", new string[] { "3" }));
		Assert.Equal(1, Configuration.appLaunchCounter());
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.INTERNET_CONNECTIVITY && e.parameters["ConnectionType"] == FlurryEvents.INTERNET_NO);
	}
}
