/*
 * A pause menu with resume, replay and main-menu buttons on the HUD camera. Replay and main menu
 * fade to black, clear every PopupManager window and load another scene. Resume only clears the
 * windows, which also destroys this popup.
 */
using UnityEngine;
using System.Collections;

public class PausePopupScript : MonoBehaviour {

	public string puzzleId = null;

	public GameObject resumeBtn;
	public GameObject replayBtn;
	public GameObject mainMenuBtn;
	
	/// <summary>
	/// Set by replay and main menu, so a second press during the fade cannot start another scene
	/// load.
	/// </summary>
	private bool pressed = false;
	private GameObject msgWindow;
	
	public virtual void Awake () {		
		InteractionUtils.addObject(this.resumeBtn, "onResumePressed", this.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(this.replayBtn, "onReplayPressed", this.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(this.mainMenuBtn, "onMainMenuPressed", this.gameObject, Utils.getCamera("HudCam"));
	}
	
	private IEnumerator onResumePressed () {
		if(!this.pressed){
			this.resumeBtn.audio.Play();
			// A short wait lets the click sound start before the window is destroyed.
			yield return new WaitForSeconds(0.1f);
			PopupManager.instance.clearMessages();
		}
	}
	
	private IEnumerator onReplayPressed () {
		if(!this.pressed){
			this.replayBtn.audio.Play();
			this.pressed = true;
			
			// Waits for the fade to finish before tearing down the windows and loading the puzzle
			// scene again.
			yield return StartCoroutine(BlackFader.instance.fadeIn());
			
			Destroy(this.gameObject);
			PopupManager.instance.clearMessages();
			Application.LoadLevel(Scenes.PUZZLE_SCENE);
		}
	}
	
	private void onMainMenuPressed () {
		if(!this.pressed){
			this.mainMenuBtn.audio.Play();
			// There is no confirmation step; the menu press goes straight to the fade and scene
			// change.
			StartCoroutine(this.yesMenuCallback());
		}
	}
	
	private IEnumerator yesMenuCallback () {
		if(!this.pressed){
			this.pressed = true;
		
			yield return StartCoroutine(BlackFader.instance.fadeIn());
			
			Destroy(this.gameObject);
			
			PopupManager.instance.clearMessages();
			
			Application.LoadLevel(Scenes.PUZZLE_MENU_PRELOADER);
		}
	}
	
	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.resumeBtn);
		InteractionUtils.removeObject(this.replayBtn);
		InteractionUtils.removeObject(this.mainMenuBtn);
	}
	
}
