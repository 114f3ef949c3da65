/*
 * A two-button popup filled by PopupManager.showYesNoMessage before cloning. Each button sends its
 * own callback name to callbackTarget by SendMessage and leaves the window open.
 */
using UnityEngine;

public class YesNoPopup : MonoBehaviour {

	public string message = null;
	public string yesCallback = null;
	public string noCallback = null;
	public GameObject callbackTarget = null;

	public TextMesh textField;
	
	public GameObject yesButton;
	public GameObject noButton;
	
	public virtual void Awake () {
		this.textField.font = FontLocalizer.getFont(FontType.Normal);
		this.textField.renderer.material = FontLocalizer.getFontColor(FontType.Normal, FontColor.White);
		this.textField.text = this.message;
		InteractionUtils.addObject(this.yesButton, "onYesPressed", this.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(this.noButton, "onNoPressed", this.gameObject, Utils.getCamera("HudCam"));
	}
	
	public virtual void onYesPressed () {
		// The callback names are plain strings, so renaming the method on the target breaks the
		// link without any compile error.
		this.callbackTarget.SendMessage(this.yesCallback);
	}
	
	public virtual void onNoPressed () {
		this.callbackTarget.SendMessage(this.noCallback);
	}
	
	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.yesButton);
		InteractionUtils.removeObject(this.noButton);
	}
	
}
