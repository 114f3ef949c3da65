/*
 * Drives the in-game HUD: it fills the level label and opens the pause popup from its button. Each
 * frame it pauses the Clock on the same GameObject while any PopupManager window is open, and
 * resumes it otherwise until the puzzle is marked passed.
 */
using UnityEngine;
using System.Collections;

public class GameHudScript : MonoBehaviour {

	public GameObject pauseBtn;
	
	public TextMesh levelText;
	public TextMesh levelTextShadow;
	
	private string puzzleId = null;
	private Hashtable puzzleData = null;
	
	private Clock clock = null;
	
	private bool puzzlePassed = false;
	
	public virtual void Awake () {
		// The Clock comes from this same GameObject; without one, Update fails on its first frame.
		this.clock = (Clock) this.gameObject.GetComponent("Clock");
		InteractionUtils.addObject(this.pauseBtn, "onPausePressed", this.gameObject, Utils.getCamera("HudCam"));
	}
	
	public virtual void setPuzzleId (string pid) {
		this.puzzleId = pid;
		this.puzzleData = (Hashtable) PuzzleData.PUZZLE_DATA[this.puzzleId];
		
		this.levelText.font = FontLocalizer.getFont(FontType.Special);
		this.levelText.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		// The label shows the stored zero-based index plus one, so index 0 reads as level 1. The
		// shadow below gets the same text in grey.
		this.levelText.text = Localizer.getString("resultScreen_levelLabel", new string[]{(Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty()) + 1).ToString()});	
		
		this.levelTextShadow.font = FontLocalizer.getFont(FontType.Special);
		this.levelTextShadow.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.Grey);
		this.levelTextShadow.text = Localizer.getString("resultScreen_levelLabel", new string[]{(Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty()) + 1).ToString()});
	}
	
	public virtual void setPuzzlePassed (bool status) {
		this.puzzlePassed = status;
	}
	
	public virtual void onPausePressed () {
		// Once the puzzle is passed, pause presses are ignored.
		if(!this.puzzlePassed){
			this.pauseBtn.audio.Play();
			PopupManager.instance.hudCam = Utils.getCamera("HudCam");
			PopupManager.instance.showPausePopup(this.puzzleId);
		}
	}
				
	public virtual void Update () {
		if(PopupManager.isPopupActive()){
			this.clock.pauseClock();	
		}else if(!this.puzzlePassed){
			this.clock.resumeClock();	
		}
	}

	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.pauseBtn);
	}
	
}
