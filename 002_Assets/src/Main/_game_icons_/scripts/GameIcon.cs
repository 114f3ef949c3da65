/*
 * Shows one puzzle's tile in the selection menu and turns a tap on it into loading that puzzle.
 * Start sets the tile's texture, level label and points from stored progress, then logs a
 * selection analytics event. Only an unlocked, available tile registers onButtonPressed, which
 * sets mouseDown. Update waits for the release and, unless the scroller moved, runs doClick to
 * fade out, save the chosen index and load the puzzle scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class GameIcon : MonoBehaviour {
	public ScrollingScript scrollerScript;
	public PuzzlesMenuMain mainScript;
	public string puzzleId;
	public int level;
	public bool unlockedDefault;
	public bool commingSoon;
	
	private string iconTexture = "level_icon_512";
	private string lockedTexture = "choose_hidden_frame";
	private string commingSoonTexture = "comingSoon_Icon";

	public GameObject iconObject;
	public StarsIcons starsIconsScript;
	public TextMesh pointsText;
	public TextMesh levelText;
	private bool mouseDown;
	
	public void Start(){
		updateIcon();
		starsIconsScript.puzzleId = puzzleId;
		
		var eventsContainer = new Dictionary<string, string>();
		// The first start ever logs the id under the unique key and sets the stored flag; every
		// later start logs it per session.
		if(!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.PUZZLE_SELECTION)){
			eventsContainer[FlurryEvents.BY_UNIQUE] = puzzleId;
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.PUZZLE_SELECTION, true);
		} else
			eventsContainer[FlurryEvents.BY_SESSION] = puzzleId;
		
		FlurryAnalytics.logEvent(FlurryEvents.PUZZLE_SELECTION, eventsContainer, false);
	}
		
	private void updateIcon(){
		if(!commingSoon){
			if(Configuration.isPuzzleLocked(puzzleId) && !unlockedDefault){
				iconObject.renderer.material.mainTexture = GameIcons.instance.ICONS[lockedTexture] as Texture;
				levelText.renderer.enabled = false;
			} else {
				iconObject.renderer.material.mainTexture = GameIcons.instance.ICONS[iconTexture] as Texture;
				levelText.font = FontLocalizer.getFont(FontType.Special);
				levelText.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
				// level is zero-based, so level 0 shows as "1".
				levelText.text = Localizer.getString("levelIcon_levelLabel", new string[] { (level + 1).ToString() });
				levelText.renderer.enabled = true;
				InteractionUtils.addObject(gameObject, "onButtonPressed", gameObject);
			}
		} else {
			iconObject.renderer.material.mainTexture = GameIcons.instance.ICONS[commingSoonTexture] as Texture;
			levelText.renderer.enabled = false;
		}
		
		if(Configuration.pointsForPuzzle(puzzleId) > 0){
			pointsText.renderer.enabled = true;
			pointsText.text = Configuration.pointsForPuzzle(puzzleId).ToString();
		} else {
			pointsText.renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Set on the first click and never cleared, so taps during the fade start no second load.
	/// </summary>
	private bool playPressed = false;

	private void onButtonPressed(){
		mouseDown = true;
	}

	public void Update(){
		// A release after the scroller moved counts as a drag, not a click; mouseDown is cleared
		// either way.
		if(CursorUtils.hitState() == HitState.Up && mouseDown){
			if(!scrollerScript.isMoved())
				StartCoroutine(doClick());
			mouseDown = false;
		}
	}
	
	private IEnumerator doClick(){
		if(!playPressed){
			playPressed = true;
			if(audio) audio.Play();
			yield return StartCoroutine(BlackFader.instance.fadeIn());
			PopupManager.instance.clearMessages();
			BackgroundSound.instance.stopMusic();
			// Stores this level as the puzzle index for the current difficulty; the puzzle scene
			// reads it back to pick its puzzle id.
			Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty(), level);
			Application.LoadLevel(Scenes.PUZZLE_SCENE);
		}
	}

	public void OnDestroy(){
		InteractionUtils.removeObject(gameObject);
	}
}
