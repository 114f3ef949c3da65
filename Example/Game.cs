// Does Unity's part of starting Slide Me Out: builds each scene with the objects and fields that the scripts
// look up or bind (art, fonts and sounds are blank placeholders) and starts the first scene.
using System.IO;
using UnityEngine;

public static class Game
{
	public const string FIRST_SCENE = "ZeroScene";
	/// <summary>
	/// Edge of one board cell in world units; e.g. a three-cell block is 3 * 1.086 - 0.1 = 3.158
	/// long and the board 6 * 1.086 = 6.516 wide.
	/// </summary>
	const float CELL = 1.086f;

	/// <summary>
	/// Prefabs kept across scene builds: each is made only while its field is unset or tests false,
	/// so a rebuilt scene reuses the one already made.
	/// </summary>
	static GameObject helpPrefab, iconPrefab, fireworkPrefab;
	/// <summary>
	/// Kept in the order puzzleScene hands them to KlotskiMainScript (horizontal 2, vertical 2,
	/// horizontal 3, vertical 3, target); only element 0 decides whether all five are rebuilt.
	/// </summary>
	static GameObject[] cubePrefabs;

	public static void start()
	{
		// The zero scene is one object, Zero, carrying ZeroScript and no cameras; the other six
		// scenes are added by their builder methods under the Scenes names.
		Host.AddScene(FIRST_SCENE, () => make("Zero", 0, 0).AddComponent<ZeroScript>());
		Host.AddScene(Scenes.THE_FIRST, theFirst);
		Host.AddScene(Scenes.MAIN_MENU, mainMenu);
		Host.AddScene(Scenes.DIFFICULTY_MENU, difficultyMenu);
		Host.AddScene(Scenes.PUZZLE_MENU_PRELOADER, preloader);
		Host.AddScene(Scenes.PUZZLES_MENU, puzzlesMenu);
		Host.AddScene(Scenes.PUZZLE_SCENE, puzzleScene);
		Host.Load(FIRST_SCENE);
	}

	// the OpenUDID plug-in's demo, a scene of its own
	public static void udidDemo()
	{
		Host.AddScene("OpenUDIDDemo", () => make("Main Camera", 0, 0, -10).AddComponent<Camera>().gameObject.AddComponent<Cshp_Demo_OpenUDID>());
		Host.Load("OpenUDIDDemo");
	}

	/// <summary>
	/// Scale (w, h, 1) gives sprites and colliders their width and height; the position is set
	/// before the parent, so x, y, z are world coordinates for children too, which labelled relies
	/// on when it copies a button's world position.
	/// </summary>
	public static GameObject make(string name, float x, float y, float z = 0, Transform parent = null, float w = 1, float h = 1)
	{
		var go = new GameObject(name);
		go.transform.localScale = new Vector3(w, h, 1);
		go.transform.position = new Vector3(x, y, z);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	static GameObject sprite(string name, float x, float y, float z, Transform parent, float w, float h)
	{
		GameObject go = make(name, x, y, z, parent, w, h);
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// Buttons sit at z = 0, default to 2.5 by 1, and carry the BoxCollider by which Program.print
	/// lists them as tappable, plus an AudioSource.
	/// </summary>
	static GameObject button(string name, float x, float y, Transform parent = null, float w = 2.5f, float h = 1)
	{
		GameObject go = sprite(name, x, y, 0, parent, w, h);
		go.AddComponent<BoxCollider>();
		go.AddComponent<AudioSource>();
		return go;
	}

	static TextMesh text(string name, float x, float y, Transform parent = null)
	{
		return make(name, x, y, -0.1f, parent).AddComponent<TextMesh>();
	}

	/// <summary>
	/// Starts every scene except the zero scene and the demo: Camera.main finds Main Camera by its
	/// tag, mainMenu finds HudCam by name, and SaveCurrentScene is told which ScenesList value this
	/// scene is.
	/// </summary>
	static void cameras(ScenesList scene)
	{
		make("Main Camera", 0, 0, -10).AddComponent<Camera>().tag = "MainCamera";
		make("HudCam", 0, 0, -10).AddComponent<Camera>();
		make("SaveCurrentScene", 0, 0).AddComponent<SaveCurrentScene>().currentScene = scene;
	}

	static TextAsset resource(string name)
	{
		// Reads from the assembly that defines PuzzleData; for an unknown name
		// GetManifestResourceStream returns null and the StreamReader constructor throws
		// ArgumentNullException, so both XML files have to be embedded under exactly these names.
		using (var reader = new StreamReader(typeof(PuzzleData).Assembly.GetManifestResourceStream(name)))
			return new TextAsset(reader.ReadToEnd());
	}

	static void theFirst()
	{
		// Builds the scene whose TheFirst object holds the puzzle data and English strings read
		// from embedded XML, both fonts, the five popup prefabs for PopupManager and the black
		// fader.
		cameras(ScenesList.THE_FIRST);
		GameObject root = make("TheFirst", 0, 0);
		root.AddComponent<CursorUtils>();
		root.AddComponent<InteractionUtils>();
		root.AddComponent<TheFirst>();
		root.AddComponent<PuzzleData>().xmlData = resource("puzzleData.xml");
		root.AddComponent<Localizer>().enXml = resource("en.xml");
		FontLocalizer fonts = root.AddComponent<FontLocalizer>();
		fonts.ARIAL_BLACK_LATIN_FONT = new Font { name = "ArialBlack" };
		fonts.FACEBOLF_LATIN_CYRILLIC_FONT = new Font { name = "Facebolf" };
		PopupManager popups = root.AddComponent<PopupManager>();
		popups.messagePrefab = messagePopup();
		popups.messageYesNoPrefab = yesNoPopup();
		popups.pausePopupPrefab = pausePopup();
		popups.sharePopupPrefab = sharePopup();
		popups.endGamePopupPrefab = endGamePopup();
		root.AddComponent<StoreKitOperations>();
		root.AddComponent<TransactionOperations>();
		root.AddComponent<AchievementsAndScoresOperations>();
		root.AddComponent<RotationFix>().canSleep = false;
		// A child of TheFirst at z = -9, nearer the cameras at -10 than anything else built here,
		// and 40 by 24, twice the size of the 20 by 12 backgrounds.
		GameObject fader = sprite("BlackFader", 0, 0, -9, root.transform, 40, 24);
		// Starts opaque; the tests expect BlackFader to have brought alpha to 0 by the time the
		// main menu shows and back to 1 as the next scene opens.
		fader.renderer.material.color = Color.black;
		fader.AddComponent<BlackFader>();
		GameObject music = make("BackgroundSound", 0, 0);
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		music.AddComponent<BackgroundSound>();
	}

	// a popup prefab over a screen-covering collider, so that taps do not reach what is behind it
	static GameObject popup(string name)
	{
		GameObject p = Host.Prefab(name);
		// At z = 1 it lies behind the popup's own parts at z = 0, so those are nearer the camera;
		// 20 by 12 matches the main menu background.
		make("Background", 0, 0, 1, p.transform, 20, 12).AddComponent<BoxCollider>().size = new Vector3(1, 1, 0.2f);
		return p;
	}

	static GameObject messagePopup()
	{
		GameObject p = popup("MessagePopup");
		MessagePopup s = p.AddComponent<MessagePopup>();
		s.textField = text("Message", 0, 1, p.transform);
		s.okButton = button("OkButton", 0, -1.5f, p.transform);
		return p;
	}

	static GameObject yesNoPopup()
	{
		GameObject p = popup("YesNoPopup");
		YesNoPopup s = p.AddComponent<YesNoPopup>();
		s.textField = text("Message", 0, 1, p.transform);
		s.yesButton = button("YesButton", -2, -1.5f, p.transform);
		s.noButton = button("NoButton", 2, -1.5f, p.transform);
		return p;
	}

	static GameObject pausePopup()
	{
		GameObject p = popup("PausePopup");
		PausePopupScript s = p.AddComponent<PausePopupScript>();
		s.resumeBtn = button("ResumeButton", 0, 1.5f, p.transform, 4);
		s.replayBtn = button("ReplayButton", 0, 0, p.transform, 4);
		s.mainMenuBtn = button("MenuButton", 0, -1.5f, p.transform, 4);
		return p;
	}

	static GameObject sharePopup()
	{
		GameObject p = popup("SharePopup");
		SharePopupScript s = p.AddComponent<SharePopupScript>();
		s.titleText = text("Title", 0, 2, p.transform);
		// The main menu has its own MailButton, the one that opens this popup, so the tests reach
		// these buttons through their parent's name.
		s.mailButton = button("MailButton", -2, 0, p.transform);
		s.smsButton = button("SmsButton", 2, 0, p.transform);
		s.closeButton = button("CloseButton", 4, 2.5f, p.transform, 1);
		return p;
	}

	static GameObject endGamePopup()
	{
		GameObject p = popup("EndGamePopup");
		p.AddComponent<AudioSource>();
		EndGamePopup s = p.AddComponent<EndGamePopup>();
		s.winSound = new AudioClip { name = "win" };
		s.applause = new AudioClip { name = "applause" };
		s.puzzleTitle = text("Title", 0, 4.5f, p.transform);
		s.congratText = text("Congrats", 0, 3.5f, p.transform);
		s.scoreLabel = text("ScoreLabel", -2, 0, p.transform);
		s.scoreText = text("Score", 2, 0, p.transform);
		s.scoreText.gameObject.AddComponent<AudioSource>();
		s.totalLabel = text("TotalLabel", -2, -1, p.transform);
		s.totalText = text("Total", 2, -1, p.transform);
		// Stars at x = (i - 1) * 2, i.e. -2, 0 and 2, start hidden.
		s.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			s.stars[i] = sprite("Star" + (i + 1), (i - 1) * 2, 2, 0, p.transform, 1.5f, 1.5f);
			s.stars[i].renderer.enabled = false;
			s.stars[i].AddComponent<AudioSource>();
		}
		s.highscoreSign = sprite("Highscore", 4, 0, 0, p.transform, 2, 1);
		s.highscoreSign.renderer.enabled = false;
		s.replayBtn = button("ReplayButton", -3, -3, p.transform);
		s.mainMenuBtn = button("MainMenuButton", 0, -3, p.transform);
		s.puzzlesMenuBtn = button("PuzzlesMenuButton", 3, -3, p.transform);
		// The assignment inside the call makes the new Firework prefab the parent of its single
		// sprite; later calls skip this while the field still tests true.
		if (!fireworkPrefab) sprite("Firework", 0, 0, 0, (fireworkPrefab = Host.Prefab("Firework")).transform, 1, 1);
		s.fireworkPrefab = fireworkPrefab;
		return p;
	}

	static GameObject helpPopup()
	{
		GameObject p = popup("HelpPopup");
		HelpPopupScript s = p.AddComponent<HelpPopupScript>();
		s.helpTitleText = text("Title", 0, 4, p.transform);
		s.contentText = text("Content", 0, 1, p.transform);
		s.prevButton = button("PrevButton", -5, 1, p.transform, 1.5f);
		s.nextButton = button("NextButton", 5, 1, p.transform, 1.5f);
		s.closeButton = button("CloseButton", 6, 4, p.transform, 1);
		s.feedBackButton = button("FeedbackButton", -3, -3, p.transform, 3);
		s.feedbackBtnLabel = text("FeedbackLabel", -3, -3, s.feedBackButton.transform);
		s.subscribeButton = button("SubscribeButton", 3, -3, p.transform, 3);
		s.restoreButton = button("RestoreButton", 0, -4.5f, p.transform, 3);
		s.restoreBtnLabel = text("RestoreLabel", 0, -4.5f, s.restoreButton.transform);
		return p;
	}

	static TextMesh labelled(GameObject button, string name, out TextMesh shadow)
	{
		// Both texts become children of the button at its world position, the shadow 0.05 right
		// and 0.05 down: the play button at (0, 0.5) gets PlayLabel there and PlayLabelShadow at
		// (0.05, 0.45). Program.print skips names ending in Shadow.
		Vector3 p = button.transform.position;
		shadow = text(name + "Shadow", p.x + 0.05f, p.y - 0.05f, button.transform);
		return text(name, p.x, p.y, button.transform);
	}

	static void mainMenu()
	{
		cameras(ScenesList.MAIN_MENU);
		make("Tilt", 0, 0).AddComponent<TiltUtils>().camLook = CameraLook.XY;
		// Camera.main resolves here only because cameras, at the top of this method, has just
		// tagged Main Camera.
		Camera.main.gameObject.AddComponent<CameraTilt>();
		sprite("Background", 0, 0, 5, null, 20, 12).AddComponent<BackgroundEffect>();
		sprite("Title", 0, 4, 0, null, 8, 2).AddComponent<TitleScript>();
		MainMenuScript menu = make("MainMenu", 0, 0).AddComponent<MainMenuScript>();
		GameObject play = button("PlayButton", 0, 0.5f, null, 4, 1.5f);
		play.AddComponent<PlayButtonScript>();
		play.AddComponent<MenuEffect>();
		menu.playButtonLabel = labelled(play, "PlayLabel", out menu.playButtonLabelShadow);
		GameObject getMore = button("GetMoreButton", -7, -4, null, 3);
		getMore.AddComponent<GetMoreScript>();
		menu.getMoreButtonLabel = labelled(getMore, "GetMoreLabel", out menu.getMoreButtonLabelShadow);
		GameObject board = button("LeaderboardButton", -3, -4, null, 3);
		menu.leaderboardButtonLabel = labelled(board, "LeaderboardLabel", out menu.leaderboardButtonLabelShadow);
		board.AddComponent<MainMenuGameCenter>();
		GameObject help = button("HelpButton", 3, -4, null, 2);
		HelpPopupShow show = help.AddComponent<HelpPopupShow>();
		if (!helpPrefab) helpPrefab = helpPopup();
		show.helpPopupPrefab = helpPrefab;
		show.hudCam = Utils.getCamera("HudCam");
		button("MailButton", 7, -4, null, 2).AddComponent<MainMenuMail>();
		// News has no Renderer or collider, so it only holds its two labels and Program.print
		// never lists it as tappable.
		GameObject news = make("News", 7, -2.5f);
		menu.newsButtonLabel = labelled(news, "NewsLabel", out menu.newsButtonLabelShadow);
		GameObject removeAds = button("RemoveAdsButton", 7, 4.5f, null, 3);
		removeAds.AddComponent<RemoveAds>().text = text("RemoveAdsLabel", 7, 4.5f, removeAds.transform);
		// SoundOn and SoundOff share one spot; the tests see only one shown at a time, and a tap
		// toggles the setting and the listener volume.
		SoundOnOff sound = make("Sound", -9, 5).AddComponent<SoundOnOff>();
		sound.gameObject.AddComponent<AudioSource>();
		sound.soundOn = button("SoundOn", -9, 5, sound.transform, 1);
		sound.soundOff = button("SoundOff", -9, 5, sound.transform, 1);
		HUDAlign align = sound.gameObject.AddComponent<HUDAlign>();
		align.hAlign = HAlign.Left;
		align.baseX = align.baseY = 1;
	}

	static void difficultyMenu()
	{
		cameras(ScenesList.DIFFICULTY_MENU);
		DifficultyMain menu = make("DifficultyMenu", 0, 0).AddComponent<DifficultyMain>();
		// Four 6 by 3 buttons centred at x = ±4, y = ±2 form a 2 by 2 grid with gaps of 2 across
		// (-1 to 1) and 1 down (-0.5 to 0.5).
		menu.easyButton = button("EasyButton", -4, 2, null, 6, 3);
		menu.mediumButton = button("MediumButton", 4, 2, null, 6, 3);
		menu.hardButton = button("HardButton", -4, -2, null, 6, 3);
		menu.expertButton = button("ExpertButton", 4, -2, null, 6, 3);
		foreach (GameObject b in new[] { menu.easyButton, menu.mediumButton, menu.hardButton, menu.expertButton })
			b.AddComponent<DifficultyButton>();
	}

	static void preloader()
	{
		cameras(ScenesList.PUZZLE_MENU_PRELOADER);
		make("Preloader", 0, 0).AddComponent<PreloaderScript>().levelToLoad = ScenesList.PUZZLES_MENU;
		PreloaderAnim anim = make("PreloaderAnim", 0, 0).AddComponent<PreloaderAnim>();
		anim.cube1 = sprite("Cube1", -1, 0, 0, null, 1, 1);
		anim.cube2 = sprite("Cube2", 1, 0, 0, null, 1, 1);
		sprite("Loading", 0, -2, 0, null, 3, 1).AddComponent<LoadingEffect>();
	}

	static GameObject gameIcon()
	{
		// The root itself is the 3.5 by 3.5 tap target, with Renderer, BoxCollider and
		// AudioSource; the tests pick an instance by GameIcon.level and read the Icon child's
		// texture.
		GameObject p = Host.Prefab("GameIcon");
		p.transform.localScale = new Vector3(3.5f, 3.5f, 1);
		p.AddComponent<Renderer>();
		p.AddComponent<BoxCollider>();
		p.AddComponent<AudioSource>();
		GameIcon icon = p.AddComponent<GameIcon>();
		icon.iconObject = sprite("Icon", 0, 0, 0.1f, p.transform, 3.5f, 3.5f);
		icon.levelText = text("Level", 0, 0, p.transform);
		icon.pointsText = text("Points", 0, -1.2f, p.transform);
		icon.starsIconsScript = make("Stars", 0, 1.2f, 0, p.transform).AddComponent<StarsIcons>();
		icon.starsIconsScript.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Stars 0.8 wide at x = i - 1, i.e. -1, 0 and 1, 1.2 above the centre, start hidden;
			// the tests expect two lit for a stored easy_1 result.
			icon.starsIconsScript.stars[i] = sprite("Star" + (i + 1), i - 1, 1.2f, -0.1f, icon.starsIconsScript.transform, 0.8f, 0.8f);
			icon.starsIconsScript.stars[i].renderer.enabled = false;
		}
		return p;
	}

	static void puzzlesMenu()
	{
		cameras(ScenesList.PUZZLES_MENU);
		GameObject scrollable = make("Scrollable", 0, 0);
		ScrollingScript scrolling = scrollable.AddComponent<ScrollingScript>();
		scrolling.minBound = scrolling.maxBound = 8;
		GameIconsController icons = scrollable.AddComponent<GameIconsController>();
		if (!iconPrefab) iconPrefab = gameIcon();
		icons.gameIconPrefab = iconPrefab;
		GameObject main = make("PuzzlesMenu", 0, 0);
		icons.mainScript = main.AddComponent<PuzzlesMenuMain>();
		icons.mainScript.scrollable = scrollable;
		main.AddComponent<GameIcons>().ICONS_LIST = new[] { new Texture { name = "level_icon_512" }, new Texture { name = "choose_hidden_frame" }, new Texture { name = "comingSoon_Icon" } };
		ChooseLevelText title = make("ChooseLevel", 0, -3.5f).AddComponent<ChooseLevelText>();
		title.chooseLevelText = text("ChooseLevelText", 0, -3.5f);
		title.chooseLevelShadow = text("ChooseLevelShadow", 0.05f, -3.55f);
		ScoreText score = make("Score", 6, -5).AddComponent<ScoreText>();
		score.scoreText = text("ScoreText", 6, -5);
		score.scoreTextShadow = text("ScoreShadow", 6.05f, -5.05f);
		GoToScene back = button("BackButton", -8.5f, -5, null, 2).AddComponent<GoToScene>();
		back.levelToLoad = ScenesList.MAIN_MENU;
		back.cam = Camera.main;
		back.haveEffect = true;
	}

	// a CubePrefab root whose child, Cube_H or Cube_V, is the block: the child's offset puts its centre
	// on the middle of its cells, and its collider is a little smaller than them
	static GameObject cube(string name, bool horizontal, int size)
	{
		GameObject p = Host.Prefab(name);
		// For size 2 the child is offset -0.543 and 2.072 long, for size 3 -1.086 and 3.158,
		// either way 0.986 thick; so the root sits on the centre of the block's cell with the
		// greatest x (horizontal) or y (vertical).
		float offset = -(size - 1) * CELL / 2, length = size * CELL - 0.1f;
		GameObject block = horizontal ? sprite("Cube_H", offset, 0, 0, p.transform, length, CELL - 0.1f) : sprite("Cube_V", 0, offset, 0, p.transform, CELL - 0.1f, length);
		block.AddComponent<BoxCollider>();
		block.AddComponent<Rigidbody>();
		block.AddComponent<KlotskiCubeScript>();
		p.AddComponent<CubePrefab>().child = block;
		return p;
	}

	static void puzzleScene()
	{
		cameras(ScenesList.PUZZLE_SCENE);
		// All five are rebuilt when the array is missing or its first prefab tests false.
		if (cubePrefabs == null || !cubePrefabs[0])
			cubePrefabs = new[] { cube("CUBE_H_2", true, 2), cube("CUBE_V_2", false, 2), cube("CUBE_H_3", true, 3), cube("CUBE_V_3", false, 3), cube("CUBE_H_2_TARGET", true, 2) };
		// Half the board side, 3 * 1.086 = 3.258, for a board six cells square; GridZeroPoint
		// below is its corner at (3.258, 3.258).
		float half = 3 * CELL;
		GameObject klotski = make("Klotski", 0, 0);
		klotski.AddComponent<AudioSource>();
		KlotskiMainScript main = klotski.AddComponent<KlotskiMainScript>();
		main.CUBE_H_2 = cubePrefabs[0];
		main.CUBE_V_2 = cubePrefabs[1];
		main.CUBE_H_3 = cubePrefabs[2];
		main.CUBE_V_3 = cubePrefabs[3];
		main.CUBE_H_2_TARGET = cubePrefabs[4];
		main.movingCube = new AudioClip { name = "movingCube" };
		main.gridZeroPointObj = make("GridZeroPoint", half, half);
		main.background = sprite("Board", 0, 0, 1, null, 2 * half, 2 * half);
		// Four 1-thick strips centred 0.5 outside each edge, at x or y = ±3.758, each 8.516 long,
		// 2 more than the board, so they overlap at the corners and close the board in.
		main.outsideLeftBound = make("OutsideLeft", half + 0.5f, 0, 0, null, 1, 2 * half + 2);
		main.outsideRightBound = make("OutsideRight", -half - 0.5f, 0, 0, null, 1, 2 * half + 2);
		main.outsideTopBound = make("OutsideTop", 0, half + 0.5f, 0, null, 2 * half + 2, 1);
		main.outsideBottomBound = make("OutsideBottom", 0, -half - 0.5f, 0, null, 2 * half + 2, 1);
		foreach (GameObject b in new[] { main.outsideLeftBound, main.outsideRightBound, main.outsideTopBound, main.outsideBottomBound })
			b.AddComponent<BoxCollider>();
		// Centred on the board's negative-x edge at y = 3.258 - 2.715 = 0.543, the centre of the
		// third row from the top (rows at 2.715, 1.629, 0.543), one cell wide and 0.886 high, so
		// half of it lies outside the board.
		GameObject exit = make("Exit", -half, half - 2.5f * CELL, 0.5f, null, CELL, CELL - 0.2f);
		exit.AddComponent<BoxCollider>().isTrigger = true;
		exit.AddComponent<KlotskiExitCollider>().mainScript = main;
		GameObject hud = make("HUD", 0, 0, -1);
		main.gameHudScript = hud.AddComponent<GameHudScript>();
		hud.AddComponent<Clock>();
		main.gameHudScript.pauseBtn = button("PauseButton", 9, 5, hud.transform, 1);
		HUDAlign align = main.gameHudScript.pauseBtn.AddComponent<HUDAlign>();
		align.hAlign = HAlign.Right;
		align.baseX = align.baseY = 1;
		main.gameHudScript.levelText = text("LevelText", 0, 5.2f, hud.transform);
		main.gameHudScript.levelTextShadow = text("LevelTextShadow", 0.05f, 5.15f, hud.transform);
		// The sky at z = 4 lies behind the board at 1; the tests expect Cloud1 to drift left and
		// the Sun to move right as time passes.
		GameObject sky = make("Sky", 0, 0, 4);
		main.gameBackgroundScript = sky.AddComponent<GameBackgroundEffect>();
		main.gameBackgroundScript.cloud1 = sprite("Cloud1", 0, 4, 4, sky.transform, 3, 1);
		main.gameBackgroundScript.cloud2 = sprite("Cloud2", 2, 3, 4, sky.transform, 3, 1);
		main.gameBackgroundScript.sun = sprite("Sun", -8, 3, 4, sky.transform, 1.5f, 1.5f);
		iTweenPath path = sky.AddComponent<iTweenPath>();
		path.pathName = "SunAnimPath";
		// The path starts at the Sun's own position, rises to (0, 5) and ends at (8, 3), all at
		// the sky's depth.
		path.nodes = new System.Collections.Generic.List<Vector3> { new Vector3(-8, 3, 4), new Vector3(0, 5, 4), new Vector3(8, 3, 4) };
	}
}
