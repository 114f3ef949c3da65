/// <summary>
/// Sets up the main menu scene on wake: it starts the background music, runs the black fader's
/// fade-out as a coroutine and fills in four button labels. Each label has a shadow twin that gets
/// the same special font and localized text, but a grey material instead of white. Update quits the
/// application when Escape is pressed, which on Android is the back button.
/// </summary>
[System.Serializable]
public class MainMenuScript : UnityEngine.MonoBehaviour {
	
	/// <summary>
	/// Label and shadow fields come in pairs; all eight must be assigned, since Awake dereferences
	/// each one.
	/// </summary>
	public UnityEngine.TextMesh playButtonLabel;
	
	public UnityEngine.TextMesh playButtonLabelShadow;

	public UnityEngine.TextMesh getMoreButtonLabel;

	public UnityEngine.TextMesh getMoreButtonLabelShadow;
	
	public UnityEngine.TextMesh newsButtonLabel;
	
	public UnityEngine.TextMesh newsButtonLabelShadow;
	
	public UnityEngine.TextMesh leaderboardButtonLabel;
	
	public UnityEngine.TextMesh leaderboardButtonLabelShadow;
	
	public virtual void Awake() {
		BackgroundSound.instance.startMusic();
		// fadeOut is started, not awaited, so the label setup below runs while the fade is in
		// progress.
		StartCoroutine(BlackFader.instance.fadeOut());
		if (!Configuration.adsRemoved() && (Configuration.appLaunchCounter() > 1)) {
			
		}
		// Each pair uses one localization key for both meshes, which keeps the shadow text
		// matching its label; changing a key means changing both lines.
		this.playButtonLabel.font = FontLocalizer.getFont(FontType.Special);
		this.playButtonLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.White);
		this.playButtonLabel.text = Localizer.getString("mainMenu_playButton");
		this.playButtonLabelShadow.font = FontLocalizer.getFont(FontType.Special);
		this.playButtonLabelShadow.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.Grey);
		this.playButtonLabelShadow.text = Localizer.getString("mainMenu_playButton");
		
		this.getMoreButtonLabel.font = FontLocalizer.getFont(FontType.Special);
		this.getMoreButtonLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.White);
		this.getMoreButtonLabel.text = Localizer.getString("mainMenu_getMoreButton");
		this.getMoreButtonLabelShadow.font = FontLocalizer.getFont(FontType.Special);
		this.getMoreButtonLabelShadow.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.Grey);
		this.getMoreButtonLabelShadow.text = Localizer.getString("mainMenu_getMoreButton");

		this.newsButtonLabel.font = FontLocalizer.getFont(FontType.Special);
		this.newsButtonLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.White);
		this.newsButtonLabel.text = Localizer.getString("mainMenu_newsButton");
		this.newsButtonLabelShadow.font = FontLocalizer.getFont(FontType.Special);
		this.newsButtonLabelShadow.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.Grey);
		this.newsButtonLabelShadow.text = Localizer.getString("mainMenu_newsButton");

		this.leaderboardButtonLabel.font = FontLocalizer.getFont(FontType.Special);
		this.leaderboardButtonLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.White);
		this.leaderboardButtonLabel.text = Localizer.getString("mainMenu_leaderboards");
		this.leaderboardButtonLabelShadow.font = FontLocalizer.getFont(FontType.Special);
		this.leaderboardButtonLabelShadow.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.Grey);
		this.leaderboardButtonLabelShadow.text = Localizer.getString("mainMenu_leaderboards");
	}
	
	public virtual void Update() {
		// GetKeyDown is true only on the frame the key goes down, so Quit is requested once per
		// press.
		if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)) {
			UnityEngine.Application.Quit();
		}
	}
	
}
