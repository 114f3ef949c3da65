/*
 * Keeps one scene-wide list of open popup windows. Each show method writes its arguments onto the
 * prefab's script component, clones the prefab, places the clone at a depth based on how many
 * windows are open, and records it. popupActive becomes true on every show, and false when
 * removeMessage or clearMessages empties the list; isPopupActive reports that flag. Other scripts
 * reach the manager through the static instance, so this Awake must run before them.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupManager : MonoBehaviour {
	
	/// <summary>
	/// Depth of the first window; each further open window goes 2 units lower. For example, with
	/// two windows open the next one lands at z = -4 - 2*2 = -8.
	/// </summary>
	private float Z_ORDER = -4.0f;
	
	public static PopupManager instance;
	
	private bool popupActive = false;
	
	public GameObject messagePrefab;
	public GameObject messageYesNoPrefab;
	public GameObject pausePopupPrefab;
	public GameObject sharePopupPrefab;
	public GameObject endGamePopupPrefab;
	
	public Camera hudCam;
	
	private List<GameObject> messageWindows = new List<GameObject>();

	public virtual void Awake () {
		// A second copy only prints a warning, and the first registered instance stays the one
		// every static caller uses.
		if(instance){
			print("Only one instance of the PopUpManager script in a scene is allowed");
		}
		else{
			instance = this;
		}	
	}
			
	public static bool isPopupActive () {
		return instance.popupActive;
	}
	
	public virtual GameObject showMessage (string message, string okCallback, GameObject callbackTarget, bool clearPopups) {
		if(clearPopups){
			this.clearMessages();
		}
			
		// The values are written onto the prefab's component before Instantiate, so the clone
		// already carries them when its own Awake reads the message.
		MessagePopup sc = (MessagePopup)this.messagePrefab.GetComponent("MessagePopup");
		sc.message = message;
		sc.okCallback = okCallback;
		sc.callbackTarget = callbackTarget;	
		GameObject go = (GameObject)Instantiate(this.messagePrefab, new Vector3(0, 0, this.Z_ORDER - (this.messageWindows.Count * 2)), Quaternion.identity);
		this.messageWindows.Add(go);
		this.popupActive = true;
		return go;
	}
	
	public virtual GameObject showYesNoMessage (string message, string yesCallback, string noCallback, GameObject callbackTarget, bool clearPopups) {
		if(clearPopups){
			this.clearMessages();
		}
			
		YesNoPopup sc = (YesNoPopup)this.messageYesNoPrefab.GetComponent("YesNoPopup");
		sc.message = message;
		sc.yesCallback = yesCallback;
		sc.noCallback = noCallback;
		sc.callbackTarget = callbackTarget;
		
		GameObject go = (GameObject)Instantiate(this.messageYesNoPrefab, new Vector3(0, 0, this.Z_ORDER - (this.messageWindows.Count * 2)), Quaternion.identity);

		this.messageWindows.Add(go);
		
		this.popupActive = true;
		
		return go;
	}
	
	public virtual void showPausePopup (string puzzleId) {
		this.clearMessages();
		
		PausePopupScript sc = (PausePopupScript)this.pausePopupPrefab.GetComponent("PausePopupScript");
		sc.puzzleId = puzzleId;
		GameObject go = (GameObject)Instantiate(this.pausePopupPrefab, new Vector3(0, 0, this.Z_ORDER - (this.messageWindows.Count * 2)), Quaternion.identity);
		this.messageWindows.Add(go);
		
		this.popupActive = true;
	}
	
	public virtual void showSharePopup () {
		this.clearMessages();
		
		SharePopupScript sc = (SharePopupScript)this.sharePopupPrefab.GetComponent("SharePopupScript");
		sc.cam = this.hudCam;
		GameObject go = (GameObject)Instantiate(this.sharePopupPrefab, new Vector3(0, 0, this.Z_ORDER - (this.messageWindows.Count * 2)), Quaternion.identity);
		this.messageWindows.Add(go);
		
		this.popupActive = true;
	}
	
	/// <summary>
	/// Unlike the pause and share popups, this one keeps the existing windows and stacks on top of
	/// them.
	/// </summary>
	public virtual void showEndGamePopup (int puzzleLevel, EndGamePopupType type, float result) {				
		EndGamePopup sc = (EndGamePopup)this.endGamePopupPrefab.GetComponent("EndGamePopup");
		sc.puzzleLevel = puzzleLevel;
		sc.result = result;
		sc.endGamePopupType = type;
		GameObject go = (GameObject)Instantiate(this.endGamePopupPrefab, new Vector3(0, 0, this.Z_ORDER - (this.messageWindows.Count * 2)), Quaternion.identity);
		this.messageWindows.Add(go);
		
		this.popupActive = true;
	}
	
	public virtual void removeMessage (GameObject go) {
		// Matches by reference, destroys only the first match and stops. A GameObject that is not
		// in the list destroys nothing, but the active flag is still recomputed from the remaining
		// count.
		for(int i = 0; i < this.messageWindows.Count; i++){
			GameObject mw = (GameObject)this.messageWindows[i];
			if(mw == go){
				Destroy(mw);
				this.messageWindows.RemoveAt(i);
				break;
			}
		}
		
		if(this.messageWindows.Count == 0){
			this.popupActive = false;
		}
	}
	
	public virtual void clearMessages () {
		this.popupActive = false;
		for(int i = 0; i < this.messageWindows.Count; i++){
			GameObject mw = (GameObject)this.messageWindows[i];
			Destroy(mw);
		}
					
		// Clearing the list resets the count, so the next window shown starts again at the base
		// depth.
		this.messageWindows.Clear();
	}
	
}
