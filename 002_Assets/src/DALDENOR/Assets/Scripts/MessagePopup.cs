/*
 * A single-button popup whose message, callback name and target are set by
 * PopupManager.showMessage before cloning. Pressing OK sends the callback name to the target by
 * SendMessage.
 */
using UnityEngine;

public class MessagePopup : MonoBehaviour {

	public string message = null;
	public string okCallback = null;
	public GameObject callbackTarget = null;

	public TextMesh textField;
	
	public GameObject okButton;
	
	public virtual void Awake () {
		this.textField.font = FontLocalizer.getFont(FontType.Normal);
		this.textField.renderer.material = FontLocalizer.getFontColor(FontType.Normal, FontColor.White);
		this.textField.text = this.message;
		InteractionUtils.addObject(this.okButton, "onOkPressed", this.gameObject, Utils.getCamera("HudCam"));
	}

	public virtual void onOkPressed(){
		// Pressing OK does not destroy this window; it stays open until something else removes it.
		this.callbackTarget.SendMessage(this.okCallback);
	}
	
	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.okButton);
	}
	
}
