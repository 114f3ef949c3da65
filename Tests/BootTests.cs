/*
 * Checks start-up: boot reaches the main menu with the embedded puzzle ids and strings loaded, one
 * launch counted and a no-connection event logged; and Program.Main, reading commands from a
 * redirected console, reports two unreadable ones and still acts on the tap that follows.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class BootTests : Play
{
	[Fact]
	public void BootLoadsDataCountsTheLaunchAndOpensTheMainMenu()
	{
		boot();
		Assert.Equal(Scenes.MAIN_MENU, scene);
		Assert.Equal(new[] { "easy_1", "easy_2", "easy_3" }, PuzzleData.PUZZLE_IDS_EASY);
		Assert.Equal("Level 3", Localizer.getString("resultScreen_levelLabel", new string[] { "3" }));
		Assert.Equal(1, Configuration.appLaunchCounter());
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.INTERNET_CONNECTIVITY && e.parameters["ConnectionType"] == FlurryEvents.INTERNET_NO);
	}

	[Fact]
	public void Start_ReportsACommandItCannotReadAndTakesTheNext()
	{
		TextWriter console = Console.Out, output = new StringWriter();
		string prefs = Path.Combine(Path.GetTempPath(), "start-test.prefs");
		// The prefs go to a temporary file that the finally removes, after the console is
		// restored.
		Console.SetIn(new StringReader("tap 400\nwait soon\ntap 400 260\nquit\n"));
		Console.SetOut(output);
		try { Program.Main(new[] { prefs }); }
		finally { Console.SetOut(console); File.Delete(prefs); }
		Assert.Contains("unknown command: tap 400" + Environment.NewLine + "unknown command: wait soon", output.ToString());
		Assert.Equal(Scenes.DIFFICULTY_MENU, scene);
	}
}
