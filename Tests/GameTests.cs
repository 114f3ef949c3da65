// One test for each thing the game does (the boot is in BootTests): each starts the game through Example's scenes
// and plays it as the device (taps, drags, the back key, game time), then checks what the game computed.
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	// a part of an open popup (or another root), by name
	static GameObject part(string root, string name) { return Host.Objects().First(o => o.name == name && o.active && o.transform.parent != null && o.transform.parent.gameObject.name == root); }
	/// <summary>
	/// Taps the object's screen position, then lets settle seconds of game time pass.
	/// </summary>
	static void tapIn(string root, string name, float settle = 1) { Program.tap(screen(part(root, name))); run(settle); }
	static float alpha { get { return find("BlackFader").renderer.material.color.a; } }
	/// <summary>
	/// Stops after 300 frames even if done never holds, so a test fails on its next assertion
	/// instead of hanging.
	/// </summary>
	static void until(Func<bool> done) { for (int i = 0; i < 300 && !done(); i++) frame(); }

	[Fact]
	public void MainMenuShowsLocalisedLabelsAnimatesInButtonsOnlyAfterwardsAndTheBackKeyQuits()
	{
		// Starts with Game.start rather than boot so the menu's opening animation can be caught:
		// 0.3 seconds after the menu loads, the title is still above its rest height of 4 and the
		// play button below -3.
		Game.start();
		until(() => scene == Scenes.MAIN_MENU);
		run(0.3f);
		Assert.True(find("Title").transform.position.y > 4.5f && find("PlayButton").transform.position.y < -3);
		// A tap on the still-moving play button is ignored; three seconds later the menu is still
		// open with both at their rest positions.
		tap("PlayButton");
		run(3);
		Assert.Equal(Scenes.MAIN_MENU, scene);
		Assert.Equal(new Vector3(0, 4, 0), find("Title").transform.position);
		Assert.Equal(0.5f, find("PlayButton").transform.position.y, 3);
		Assert.Equal(new[] { "Get more", "News", "Play", "Remove ads" }, texts().Distinct().OrderBy(t => t));
		Assert.False(shown("LeaderboardButton"));
		// The back key on the main menu quits and logs an exit event naming the view.
		back();
		Assert.True(Host.quit);
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.EXIT_EVENT && e.parameters["View"] == Scenes.MAIN_MENU);
		Assert.True(Configuration.timePurchase() > 3);
	}

	[Fact]
	public void PlayFadesToBlackAndOpensTheDifficultyMenu()
	{
		boot();
		Assert.Equal(0, alpha);
		tap("PlayButton");
		// Just after the tap the fader is part way to black.
		Assert.InRange(alpha, 0.05f, 0.5f);
		until(() => scene != Scenes.MAIN_MENU);
		Assert.Equal(Scenes.DIFFICULTY_MENU, scene);
		Assert.Equal(1, alpha);
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.ENTRY_EVENT && e.parameters["Action"] == "Play");
		run(2);
		Assert.Equal(0, alpha);
		Assert.True(shown("ExpertButton"));
	}

	[Fact]
	public void ADifficultyIsSavedAndOpensThePuzzlesMenuThroughThePreloaderAndBackReturns()
	{
		boot();
		tap("PlayButton", 2);
		// Back on the difficulty menu returns to the main menu; the extra two seconds let it
		// settle before Play is tapped again.
		back();
		run(2);
		Assert.Equal(Scenes.MAIN_MENU, scene);
		run(2);
		tap("PlayButton", 2);
		tap("HardButton");
		until(() => scene != Scenes.DIFFICULTY_MENU);
		Assert.Equal(Scenes.PUZZLE_MENU_PRELOADER, scene);
		// The chosen difficulty is already saved while the preloader shows.
		Assert.Equal((int)Difficulty.Hard, Configuration.lastPlayedDifficulty());
		run(0.4f);
		Assert.True(find("Cube1").transform.position.y > 0);
		Assert.NotEqual(0, find("Loading").transform.eulerAngles.y);
		run(3);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);
		Assert.Contains("Choose a level: Hard", texts());
	}

	/// <summary>
	/// Icons are clones of the GameIcon prefab, told apart by their level field; icon 0 is the
	/// first puzzle of the list.
	/// </summary>
	static GameObject icon(int level) { return Host.Objects().Where(o => o.name == "GameIcon(Clone)").First(o => o.GetComponent<GameIcon>().level == level); }
	static string texture(int level) { return icon(level).GetComponentsInChildren<Renderer>().First(r => r.name == "Icon").material.mainTexture.name; }

	[Fact]
	public void ThePuzzlesMenuLaysOutIconsWithEarlierWinsScrollsAndGoesBack()
	{
		boot();
		// Saved before Play so the puzzles menu built afterwards shows them on icon 0: the points
		// as text and two lit stars.
		Configuration.pointsForPuzzle("easy_1", 1234);
		Configuration.resultForPuzzle("easy_1", 110);
		tap("PlayButton", 2);
		tap("EasyButton", 3);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);
		Assert.Equal(new[] { "level_icon_512", "choose_hidden_frame", "comingSoon_Icon" }, Enumerable.Range(0, 3).Select(texture));
		// Icons fill a column top to bottom before the next: icon 1 is under icon 0, icon 2 beside
		// it at the same height.
		Vector3 p0 = icon(0).transform.position, p1 = icon(1).transform.position, p2 = icon(2).transform.position;
		Assert.Equal(p0.x, p1.x, 3);
		Assert.Equal(4.26f, p0.y - p1.y, 3);
		Assert.Equal(3.72f, p2.x - p0.x, 3);
		Assert.Equal(p0.y, p2.y, 3);
		var first = icon(0).GetComponentsInChildren<Renderer>();
		Assert.Equal(new[] { true, true, false }, first.Where(r => r.name.StartsWith("Star")).Select(r => r.enabled));
		Assert.Equal(new[] { "1", "1234" }, first.Where(r => r.enabled).Select(r => r.GetComponent<TextMesh>()).Where(t => t != null).Select(t => t.text));
		Assert.Equal("1234", find("ScoreText").GetComponent<TextMesh>().text);
		Assert.Contains("Choose a level: Easy", texts());
		// a fast drag to the right: the list slides on after the release; long drags stop at either end
		GameObject list = find("Scrollable");
		// A 150-pixel drag over eleven frames; the list keeps moving for at least 0.2 seconds
		// after the release.
		Program.drag(new Vector2(300, 100), new Vector2(450, 100));
		float released = list.transform.position.x;
		run(0.2f);
		Assert.True(list.transform.position.x > released + 0.3f);
		// fling drags dx pixels centred on x = 400 and waits for the list to stop; repeating a
		// fling in the same direction ends at the same x, so the list is held at each end.
		Func<float, float> fling = dx => { Program.drag(new Vector2(400 - dx / 2, 100), new Vector2(400 + dx / 2, 100)); run(3); return list.transform.position.x; };
		float right = fling(300), left = fling(-300);
		Assert.True(right > released + 1 && left < released - 1);
		Assert.Equal(right, fling(300), 3);
		Assert.Equal(left, fling(-300), 3);
		tap("BackButton", 2);
		Assert.Equal(Scenes.MAIN_MENU, scene);
		run(2);
		tap("PlayButton", 2);
		tap("EasyButton", 3);
		// The back key on the puzzles menu also returns to the main menu.
		back();
		run(2);
		Assert.Equal(Scenes.MAIN_MENU, scene);
	}

	static AudioSource music { get { return find("BackgroundSound").audio; } }
	static int clock { get { return find<Clock>().getSeconds(); } }

	[Fact]
	public void AnUnlockedIconStopsTheMusicSavesTheLevelAndOpensIt()
	{
		boot();
		// easy_2 is unlocked first so that tapping icon 1 opens a level.
		Configuration.isPuzzleLocked("easy_2", false);
		tap("PlayButton", 2);
		tap("EasyButton", 3);
		Assert.True(music.isPlaying);
		Program.tap(screen(icon(1)));
		run(2);
		Assert.Equal(Scenes.PUZZLE_SCENE, scene);
		Assert.False(music.isPlaying);
		// The index of the opened puzzle is saved under the easy difficulty.
		Assert.Equal(1, Configuration.lastPlayedPuzzleIndex((int)Difficulty.Easy));
		Assert.Contains("Level 2", texts());
		Assert.Equal(4, cubes().Length);
	}

	[Fact]
	public void TheLevelsBlocksAreBuiltADragMovesOneAndSnapsWithItsSoundWhileTheClockAndSkyRun()
	{
		toLevel();
		Assert.Equal(new[] { "Cube_H", "Cube_H", "Cube_V" }, cubes().Select(c => c.name).OrderBy(n => n));
		Assert.Single(cubes(), c => c.GetComponent<KlotskiCubeScript>().latch);
		Assert.Equal("Level 1", find("LevelText").GetComponent<TextMesh>().text);
		GameObject v = cubes().First(c => c.name == "Cube_V");
		Vector3 v0 = v.transform.position;
		drag(v, 2 * cell, 0.9f * cell);		// sideways and up: it moves up only, and snaps to one cell up
		run(1);
		// An upward drag of 0.9 of a cell is rounded to one whole cell, 1.086.
		Assert.Equal(v0.y + 1.086f, v.transform.position.y, 3);
		Assert.Equal(v0.x, v.transform.position.x);
		Assert.Equal("movingCube", find("Klotski").audio.lastOneShot.name);
		int seconds = clock;
		run(2);
		// The clock counts whole seconds of game time while the level runs.
		Assert.Equal(seconds + 2, clock);
		Assert.True(find("Cloud1").transform.position.x < -1);
		Assert.True(find("Sun").transform.position.x > -8);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeReplayAndMenuWork()
	{
		toLevel();
		tap("PauseButton", 0.5f);
		Assert.True(shown("PausePopup(Clone)"));
		int paused = clock;
		run(2);
		Assert.Equal(paused, clock);
		tapIn("PausePopup(Clone)", "ResumeButton", 3);
		Assert.False(shown("PausePopup(Clone)"));
		Assert.True(clock > paused + 2);
		// Kept so that after Replay the old board object tests false, showing the level was built
		// anew and the clock restarted.
		GameObject board = find("Klotski");
		tap("PauseButton", 0.5f);
		tapIn("PausePopup(Clone)", "ReplayButton", 2);
		Assert.Equal(Scenes.PUZZLE_SCENE, scene);
		Assert.False(shown("PausePopup(Clone)") || board);
		Assert.True(clock < paused + 2);
		tap("PauseButton", 0.5f);
		// Settle 0, then until, so the preloader is seen before it moves on.
		tapIn("PausePopup(Clone)", "MenuButton", 0);
		until(() => scene != Scenes.PUZZLE_SCENE);
		Assert.Equal(Scenes.PUZZLE_MENU_PRELOADER, scene);
		run(3);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);
	}

	[Fact]
	public void SolvingStopsTheClockShowsThePointsAndTotalReportsThemAndThePopupButtonsWork()
	{
		toLevel();
		solveFirstEasy();
		const string popup = "EndGamePopup(Clone)";
		Assert.True(shown(popup));
		// The end popup plays the applause through its own AudioSource.
		Assert.Equal("applause", find(popup).audio.lastOneShot.name);
		int seconds = clock;
		run(8);
		Assert.Equal(seconds, clock);
		Assert.Contains("Level 1", texts());
		Assert.Contains("Well done!", texts());
		int points = Configuration.pointsForPuzzle("easy_1");
		Assert.True(points > 0);
		Assert.Equal(points.ToString(), part(popup, "Score").GetComponent<TextMesh>().text);
		Assert.Equal(points.ToString(), part(popup, "Total").GetComponent<TextMesh>().text);
		// The points are also reported as best scores on the general and the easy leaderboard.
		Assert.Equal(points, LeaderboardService.bestScore("smo_general"));
		Assert.Equal(points, LeaderboardService.bestScore("smo_easy"));
		tapIn(popup, "ReplayButton", 2);
		Assert.Equal(Scenes.PUZZLE_SCENE, scene);
		Assert.False(shown(popup));
		// Replaying does not count toward ads; leaving for the main menu after the second win
		// brings the count to 1.
		Assert.Equal(0, Configuration.adOccurrence());
		solveFirstEasy();
		tapIn(popup, "MainMenuButton", 2);
		Assert.Equal(Scenes.MAIN_MENU, scene);
		Assert.Equal(1, Configuration.adOccurrence());
		Assert.False(PopupManager.isPopupActive());
	}

	[Fact]
	public void TheSoundIconTogglesTheSettingTheVolumeAndTheIcon()
	{
		boot();
		Assert.Equal(1, AudioListener.volume);
		// Both icons share a spot; each tap flips the setting, the listener volume between 1 and
		// 0, and which icon is shown.
		tap("SoundOn", 0.5f);
		Assert.False(Configuration.soundIsOn());
		Assert.Equal(0, AudioListener.volume);
		Assert.True(shown("SoundOff") && !shown("SoundOn"));
		tap("SoundOff", 0.5f);
		Assert.True(Configuration.soundIsOn());
		Assert.Equal(1, AudioListener.volume);
		Assert.True(shown("SoundOn") && !shown("SoundOff"));
	}

	[Fact]
	public void MusicPlaysInTheMenusAndStopsInALevel()
	{
		boot();
		Assert.True(music.isPlaying);
		tap("PlayButton", 2);
		tap("EasyButton", 3);
		Program.tap(screen(icon(0)));
		run(2);
		Assert.False(music.isPlaying);
		solveFirstEasy();
		tapIn("EndGamePopup(Clone)", "PuzzlesMenuButton", 4);
		Assert.Equal(Scenes.PUZZLES_MENU, scene);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ShareOpensAPopupWhoseMailAndSmsCarryTheStoreLinkAndCloseShutsIt()
	{
		boot();
		run(1);
		// The main menu's MailButton opens the share popup; the popup's own MailButton and
		// SmsButton are then reached through tapIn.
		tap("MailButton", 0.5f);
		Assert.True(shown("SharePopup(Clone)"));
		Assert.Contains("Share", texts());
		tapIn("SharePopup(Clone)", "MailButton");
		tapIn("SharePopup(Clone)", "SmsButton");
		string link = "https://play.google.com/store/apps/details?id=com.velsato.slidemeout";
		// Exactly one mail, with an empty recipient, and one SMS were handed to EtceteraAndroid,
		// each carrying the store link.
		Assert.Equal(new EtceteraAndroid.Email("", "Slide Me Out", "I'm playing Slide Me Out, a sliding block puzzle. Get it here: " + link), EtceteraAndroid.emails.Single());
		Assert.Equal("Try Slide Me Out: " + link, EtceteraAndroid.smses.Single());
		tapIn("SharePopup(Clone)", "CloseButton");
		Assert.False(shown("SharePopup(Clone)"));
		Assert.False(PopupManager.isPopupActive());
	}

	[Fact]
	public void GetMoreOpensTheMoreGamesWebViewAndLogsIt()
	{
		boot();
		tap("GetMoreButton", 0.5f);
		Assert.Equal("http://www.studio.example/mobile-games/Android/", EtceteraAndroid.webViews.Single());
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.GET_MORE && e.parameters[FlurryEvents.BY_UNIQUE] == "Count");
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.ENTRY_EVENT && e.parameters["Action"] == "Get More");
	}

	[Fact]
	public void HelpPagesThroughSendsFeedbackSubscribesAndCloses()
	{
		boot();
		tap("HelpButton", 1);
		const string popup = "HelpPopup(Clone)";
		TextMesh content = part(popup, "Content").GetComponent<TextMesh>();
		Assert.StartsWith("Slide the blocks", content.text);
		// The help has two pages: Prev is hidden on the first and Next on the last.
		Assert.False(part(popup, "PrevButton").renderer.enabled);
		tapIn(popup, "NextButton");
		Assert.Equal("Slide Me Out version 1.5.1. Send us your feedback or restore your purchases with the buttons below.", content.text);
		Assert.False(part(popup, "NextButton").renderer.enabled);
		tapIn(popup, "PrevButton");
		Assert.StartsWith("Slide the blocks", content.text);
		Assert.Equal(screen(part(popup, "FeedbackButton")), screen(find("FeedbackLabel")));
		tapIn(popup, "FeedbackButton");
		EtceteraAndroid.Email mail = EtceteraAndroid.emails.Single();
		Assert.Equal("support@studio.example", mail.to);
		Assert.Contains("Device: Stand-in Android device", mail.body);
		Assert.Contains("App version: 1.5.1", mail.body);
		tapIn(popup, "SubscribeButton");
		Assert.Equal(Configuration.SUBSCRIBE_URL_GOOGLE, EtceteraAndroid.webViews.Single());
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.SUBSCRIBE_FORM);
		tapIn(popup, "CloseButton");
		Assert.False(shown(popup));
	}

	[Fact]
	public void ABoughtRemoveAdsRemovesAdsHidesTheButtonAndLogsTheFirstPurchase()
	{
		boot();
		// The purchase is marked paid before the tap, so within the second of settle time the
		// request completes and ads are removed.
		GoogleIAB.markPaid("smoa_removeads");
		tap("RemoveAdsButton", 1);
		Assert.Equal("smoa_removeads", GoogleIAB.purchaseRequests.Single());
		Assert.True(Configuration.adsRemoved());
		Assert.False(shown("RemoveAdsButton"));
		Assert.Contains(FlurryAnalytics.events, e => e.name == FlurryEvents.FIRST_PURCHASE);
	}

	[Fact]
	public void TheAmazonLeaderboardButtonOpensTheLeaderboard()
	{
		// Set before boot, so it holds from the first frame of the game.
		Configuration.AMAZON_BUILD = true;
		boot();
		Assert.Contains("Leaderboards", texts());
		tap("LeaderboardButton", 0.5f);
		Assert.Equal(1, LeaderboardService.timesShown);
	}

	[Fact]
	public void TiltingTheDeviceMovesTheCameraAndScrollsTheBackground()
	{
		boot();
		Host.Acceleration(new Vector3(0.5f, -0.5f, 0));
		run(3);
		Vector3 cam = Camera.main.transform.position;
		Assert.InRange(cam.x, 0.4f, 0.55f);
		Assert.InRange(cam.y, 0.4f, 0.55f);
		Assert.Equal(-10, cam.z);
		Vector2 offset = find("Background").renderer.material.mainTextureOffset;
		Assert.True(offset.x > 0.2f && offset.y > 0.2f);
	}

	[Fact]
	public void HudAlignPlacesAnObjectAtTheScreenEdgesAndCentre()
	{
		boot();
		GameObject prefab = Host.Prefab("Hud");
		HUDAlign align = prefab.AddComponent<HUDAlign>();
		// Each pass instantiates the prefab at (3, 3) with the current alignment and checks where
		// it ends up: Left/Top gives (-8, 5), Right/Bottom (8, -5), and Center/Center (baseX,
		// baseY) = (2, 1), so the spawn position itself is not kept.
		align.baseX = 2;
		align.baseY = 1;
		foreach (var (h, v, x, y) in new[] { (HAlign.Left, VAlign.Top, -8f, 5f), (HAlign.Right, VAlign.Bottom, 8f, -5f), (HAlign.Center, VAlign.Center, 2f, 1f) })
		{
			align.hAlign = h;
			align.vAlign = v;
			Vector3 p = ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(3, 3, 0), Quaternion.identity)).transform.position;
			Assert.Equal((x, y), ((float)Math.Round(p.x, 3), (float)Math.Round(p.y, 3)));
		}
	}

	/// <summary>
	/// Receives the popup callbacks, which are reached by the method names yes, no and ok passed as
	/// strings, since nothing here calls them directly; ok also clears PopupManager's messages.
	/// </summary>
	class Answers : MonoBehaviour
	{
		public string said;
		void yes() { said = "yes"; }
		void no() { said = "no"; }
		void ok() { said = "ok"; PopupManager.instance.clearMessages(); }
	}

	[Fact]
	public void PopupsShowTheirMessageCallBackAndClear()
	{
		boot();
		Answers answers = new GameObject("Answers").AddComponent<Answers>();
		PopupManager.instance.showYesNoMessage("Sure?", "yes", "no", answers.gameObject, true);
		Assert.True(PopupManager.isPopupActive());
		Assert.Contains("Sure?", texts());
		tapIn("YesNoPopup(Clone)", "NoButton");
		Assert.Equal("no", answers.said);
		PopupManager.instance.showMessage("Done", "ok", answers.gameObject, true);
		// Showing a new message replaces the yes/no popup, which is gone after a tenth of a
		// second.
		run(0.1f);
		Assert.False(shown("YesNoPopup(Clone)"));
		tapIn("MessagePopup(Clone)", "OkButton");
		Assert.Equal("ok", answers.said);
		Assert.False(shown("MessagePopup(Clone)"));
		Assert.False(PopupManager.isPopupActive());
	}

	[Fact]
	public void InTheEditorClearSavedDataDeletesAllSavedData()
	{
		// In editor mode the button is clicked with the mouse, down and up on separate frames,
		// instead of touched.
		Host.isEditor = true;
		boot();
		GameObject button = Game.make("ClearButton", 0, -2, -1);
		button.AddComponent<BoxCollider>();
		button.AddComponent<ClearSavedData>();
		frame();
		// Boot has saved the launch count, so the key is there before the click.
		Assert.True(PlayerPrefs.HasKey("appLaunchCount"));
		Vector2 p = screen(button);
		Host.Mouse(p, true);
		frame();
		Host.Mouse(p, false);
		frame();
		Assert.False(PlayerPrefs.HasKey("appLaunchCount"));
		Assert.False(PlayerPrefs.HasKey("lastScene"));
	}

	[Fact]
	public void RotationFixKeepsTheScreenAwake()
	{
		boot();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void TheOpenUdidDemoShowsTheIdAndOptsOutAndIn()
	{
		Game.udidDemo();
		frame();
		string id = OpenUDID.value();
		GUIText text = find<Cshp_Demo_OpenUDID>().guiText;
		Assert.Equal("My iOS Device's Open UDID:   " + id, text.text);
		Program.tap(new Vector2(100, 480 - 45));
		Assert.NotEqual(id, OpenUDID.value());
		Assert.Equal("My iOS Device's Open UDID after opting out:   " + OpenUDID.value(), text.text);
		Program.tap(new Vector2(100, 480 - 75));
		Assert.Equal("My iOS Device's Open UDID after opting in:   " + id, text.text);
	}

	[Fact]
	public void APriceTagShowsThePriceWithTheCoinBesideItAndHides()
	{
		boot();
		GameObject icon = Game.make("Icon", 0, 0), tag = Game.make("Price", 0, 0, 0, icon.transform);
		TextMesh label = Game.make("PriceText", 0, 0, 0, tag.transform).AddComponent<TextMesh>();
		GameObject coin = Game.make("Coin", 0, 0, 0, tag.transform, 0.5f, 0.5f);
		coin.AddComponent<Renderer>();
		GameIconPrice price = tag.AddComponent<GameIconPrice>();
		price.textMesh = label;
		price.coinIcon = coin;
		price.setPrice(250);
		Assert.Equal("250", label.text);
		// After setPrice the coin sits directly left of the label, edges touching, and the pair's
		// centre is at x = 1.9.
		Assert.Equal(label.renderer.bounds.min.x, coin.renderer.bounds.max.x, 3);
		Assert.Equal(1.9f, (coin.renderer.bounds.min.x + label.renderer.bounds.max.x) / 2, 3);
		price.enable(false);
		Assert.False(label.renderer.enabled || coin.renderer.enabled);
		price.enable(true);
		Assert.True(label.renderer.enabled && coin.renderer.enabled);
	}

	[Fact]
	public void HelpersTimeStampShuffleCameraStoreIdsScenesAndSavedSettings()
	{
		boot();
		// The time stamp is expected within two seconds of Unix time eight hours behind UTC.
		Assert.InRange(Utils.getTimeStamp(), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 8 * 3600 - 2, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 8 * 3600 + 2);
		object[] numbers = Enumerable.Range(0, 10).Cast<object>().ToArray();
		// The same seed, 7, gives the same order twice, a true reordering of 0 to 9.
		object[] a = Utils.randomizeBuiltinArray((object[])numbers.Clone(), 7), b = Utils.randomizeBuiltinArray((object[])numbers.Clone(), 7);
		Assert.Equal(a, b);
		Assert.NotEqual(numbers, a);
		Assert.Equal(numbers, a.OrderBy(n => (int)n));
		// The object array converts to UnityScript's Array; randomizeArray leaves list itself
		// shuffled.
		UnityScript.Lang.Array list = numbers;
		Assert.Equal(numbers, Utils.randomizeArray(list).Cast<object>().OrderBy(n => (int)n));
		Assert.NotEqual(numbers, list.Cast<object>());
		Assert.Same(find("HudCam").GetComponent<Camera>(), Utils.getCamera("HudCam"));
		Assert.Null(Utils.getCamera("NoSuchCamera"));
		Assert.Equal("smoa_removeads", ProductsIDs.getStoreId("removeAds", ProductsIDs.GOOGLE_IDS));
		Assert.Null(ProductsIDs.getStoreId("removeAds", ProductsIDs.AMAZON_IDS));
		// ScenesList values in numeric order map to these scene names.
		Assert.Equal(new[] { "TheFirst", "MainMenuScene", "PuzzlesMenu", "PuzzleMenuPreloader", "SlideMeOut", "DifficultyMenu" }, Enum.GetValues<ScenesList>().OrderBy(s => (int)s).Select(Scenes.getScene));
		Assert.Equal(Scenes.MAIN_MENU, Configuration.lastScene());
		Assert.True(Configuration.soundIsOn() && Configuration.isPuzzleLocked("medium_1") && !Configuration.adsRemoved());
		Assert.True(PlayerPrefs.HasKey("medium_1_locked"));
		Configuration.lastPlayedPuzzleIndex(2, 5);
		// Saved indexes are kept per difficulty: setting difficulty 2 to 5 leaves difficulty 1 at
		// 0.
		Assert.Equal((5, 0), (Configuration.lastPlayedPuzzleIndex(2), Configuration.lastPlayedPuzzleIndex(1)));
		Assert.Equal((50, 100), (Configuration.adMediationRevMob(), Configuration.adMediationChartboost()));
	}
}
