/// <summary>
/// Share popup: on wake it localizes the title and registers the close and mail buttons with cam,
/// plus the SMS button outside AMAZON_BUILD. Mail and SMS open the Android composers with a
/// localized body built from the app name and the store link that matches the build flag. Closing
/// unregisters the close button and clears PopupManager's messages.
/// </summary>
[System.Serializable]
public class SharePopupScript : UnityEngine.MonoBehaviour {
	
	public UnityEngine.Camera cam;
	
	public UnityEngine.GameObject closeButton;
	
	public UnityEngine.GameObject mailButton;

	public UnityEngine.GameObject smsButton;

	public UnityEngine.TextMesh titleText;
	
	/// <summary>
	/// cam is read in this method, so it must already be assigned when the popup is created.
	/// </summary>
	public virtual void Awake() {
		this.titleText.font = FontLocalizer.getFont(FontType.Special);
		this.titleText.renderer.material = FontLocalizer.getFontColor(FontType.Special,FontColor.White);
		this.titleText.text = Localizer.getString("shareTitle");

		InteractionUtils.addObject(this.closeButton, "closePopup", this.gameObject, this.cam);
		InteractionUtils.addObject(this.mailButton, "onMail", this.gameObject, this.cam);
		
		if (Configuration.AMAZON_BUILD) {
			this.smsButton.active = false;

			UnityEngine.Vector3 mailPosition = this.mailButton.transform.position;
			// With the SMS button hidden, mail moves to x = 0 and keeps its y and z.
			mailPosition.x = 0;
			this.mailButton.transform.position = mailPosition;
		} else {
			InteractionUtils.addObject(this.smsButton, "onSms", this.gameObject, this.cam);
		}
	
	}

	private void onMail() {
		this.mailButton.audio.Play();
		
		if (Configuration.AMAZON_BUILD) {
			string[] bodyArgs = new string[]{Configuration.APP_NAME, Configuration.AMAZON_LINK};
			// No recipient is passed; the subject is the app name, and the body formats
			// share_emailBody with the name and link.
			Prime31.EtceteraAndroid.showEmailComposer(string.Empty, Configuration.APP_NAME, Localizer.getString("share_emailBody", bodyArgs), false);
		} else {
			string[] bodyArgs = new string[]{Configuration.APP_NAME, Configuration.GOOGLE_LINK};
			Prime31.EtceteraAndroid.showEmailComposer(string.Empty, Configuration.APP_NAME, Localizer.getString("share_emailBody", bodyArgs), false);
		}
	}

	private void onSms() {
		this.smsButton.audio.Play();
		if (Configuration.AMAZON_BUILD) {
			string[] bodyArgs = new string[]{Configuration.APP_NAME, Configuration.AMAZON_LINK};
			Prime31.EtceteraAndroid.showSMSComposer(Localizer.getString("share_smsBody", bodyArgs));
		} else {
			string[] bodyArgs = new string[]{Configuration.APP_NAME, Configuration.GOOGLE_LINK};
			Prime31.EtceteraAndroid.showSMSComposer(Localizer.getString("share_smsBody", bodyArgs));
		}
	}

	private void closePopup() {
		InteractionUtils.removeObject(this.closeButton);
		PopupManager.instance.clearMessages();
	}
	
	public virtual void OnDestroy() {
		// All three buttons are unregistered here, including smsButton, which is not registered
		// when AMAZON_BUILD is set.
		InteractionUtils.removeObject(this.closeButton);
		InteractionUtils.removeObject(this.mailButton);
		InteractionUtils.removeObject(this.smsButton);
	}
}
