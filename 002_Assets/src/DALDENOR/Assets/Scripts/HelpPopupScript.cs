/*
 * Runs a paged help popup. Awake localizes the title and button labels, builds the page texts,
 * shows the first page and registers each button's handler on the given camera. Paging keeps page
 * within 0 to maxPages-1, and switchPage hides the arrow that would leave that range. The other
 * buttons open an email composer for feedback, log and open the subscribe page, or close the
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class HelpPopupScript : MonoBehaviour {

	public Camera cam;

	
	
	private string[] pageStrings;
	
	public GameObject nextButton;
	public GameObject prevButton;
	public GameObject closeButton;
	public GameObject feedBackButton;
	public GameObject subscribeButton;
	public TextMesh contentText;
	public TextMesh helpTitleText;
	public GameObject restoreButton;
	public TextMesh restoreBtnLabel;
	public TextMesh feedbackBtnLabel;
	
	private int maxPages;
	private int page;
	
	public virtual void Awake () {
		this.helpTitleText.font = FontLocalizer.getFont(FontType.Special);
		this.helpTitleText.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		this.helpTitleText.text = Localizer.getString("helpTitle");
		
		this.restoreBtnLabel.font = FontLocalizer.getFont(FontType.Special);
		this.restoreBtnLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		this.restoreBtnLabel.text = Localizer.getString("helpPopup_restoreBtnLabel");
		
		this.feedbackBtnLabel.font = FontLocalizer.getFont(FontType.Special);
		this.feedbackBtnLabel.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
		this.feedbackBtnLabel.text = Localizer.getString("helpPopup_feedbackBtnLabel");
			
		// There are two pages, and the second is filled with the app name and version. maxPages
		// follows the array length, so adding an entry here adds a page.
		this.pageStrings = new string[]{
			Localizer.getString("helpPage1"),
			Localizer.getString("helpPage2", new string[]{Configuration.APP_NAME, Configuration.APP_VERSION}),
		};
		
		this.maxPages = this.pageStrings.Length;
		
		// page starts at its default of 0, so the first page is shown.
		this.switchPage();
		InteractionUtils.addObject(this.closeButton, "closePopup", this.gameObject, cam);
		InteractionUtils.addObject(this.nextButton, "nextPageHandler", this.gameObject, cam);
		InteractionUtils.addObject(this.prevButton, "prevPageHandler", this.gameObject, cam);
		InteractionUtils.addObject(this.feedBackButton, "feedbackHandler", this.gameObject, cam);
		InteractionUtils.addObject(this.subscribeButton, "subscribeHandler", this.gameObject, cam);
		// The restore button and its children are switched off, so this popup does not show it.
		this.restoreButton.SetActiveRecursively(false);
		this.restoreButton.active = false;
	}
	
	public virtual void switchPage () {
		this.contentText.font = FontLocalizer.getFont(FontType.Normal);
		this.contentText.renderer.material = FontLocalizer.getFontColor(FontType.Normal, FontColor.White);
		
		this.contentText.text = this.pageStrings[this.page];
		
		// With two pages, page 0 hides the back arrow and shows next, while page 1 shows back and
		// hides next.
		if(this.page == 0){
			// Only the renderer is turned off, so a hidden arrow can still be pressed. The
			// handlers skip the sound for it, and the bounds checks in nextPage and previousPage
			// make such a press do nothing.
			this.prevButton.renderer.enabled = false;
		}else{
			this.prevButton.renderer.enabled = true;
		}
		
		if(this.page == (this.maxPages - 1)){
			this.nextButton.renderer.enabled = false;
		}else{
			this.nextButton.renderer.enabled = true;
		}
	}
	
	public virtual void nextPage () {
		if(this.page < this.maxPages - 1){
			this.page ++;
			this.switchPage();
		}else{
			//nothing to do here, since there are no more pages forward
		}
	}
	
	public virtual void previousPage () {
		if(this.page > 0){
			this.page --;
			this.switchPage();
		}else{
			//nothing to do here, since we are already on the first page, so no going back	
		}
	}
	
	
	private void closePopup () {
		InteractionUtils.removeObject(this.closeButton);
		Destroy(this.gameObject);
	}
	
	private void nextPageHandler () {
		// The click sound plays only for a visible arrow.
		if(this.nextButton.transform.renderer.enabled){
			this.nextButton.audio.Play();
		}
		this.nextPage();
	}
	
	private void prevPageHandler() {
		if(this.prevButton.transform.renderer.enabled){
			this.prevButton.audio.Play();
		}
		this.previousPage();
	}
	
	private void feedbackHandler () {
		this.feedBackButton.audio.Play();
		// The body starts with blank lines for the user's own text, followed by a block with the
		// device model, OS and app version.
		EtceteraAndroid.showEmailComposer("support@studio.example", Configuration.APP_NAME + " Feedback", "\n\n\n\n\n\n" + "===== Please don't remove this! =====\n" + "Device: " + SystemInfo.deviceModel + "\n" + "Android version: " + SystemInfo.operatingSystem + "\n" + "App version: " + Configuration.APP_VERSION + "\n" + "==============================", false);
	}
	
	private void subscribeHandler () {
		this.subscribeButton.audio.Play();
		Dictionary<string, string> myParams = new Dictionary<string,string>();
		// The first press ever logs SUBSCRIBE_FORM under BY_UNIQUE and sets the saved flag; later
		// presses log it under BY_SESSION.
		if(!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.SUBSCRIBE_FORM)){
			
			myParams[FlurryEvents.BY_UNIQUE] = "Count";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.SUBSCRIBE_FORM, true);
		}
		else{
			myParams[FlurryEvents.BY_SESSION] = "Count";
		}
		FlurryAnalytics.logEvent(FlurryEvents.SUBSCRIBE_FORM, myParams, false);
		
		EtceteraAndroid.showCustomWebView(Configuration.SUBSCRIBE_URL_GOOGLE, true, false);
	}
	
	public virtual void restoreHandler () {
		this.restoreButton.audio.Play();
		// The restore asks for purchaseFinished to be called on this object when it is done, and
		// that method only prints.
		StoreKitOperations.instance.restoreTransactions("purchaseFinished", this.gameObject);
	}
	
	public virtual void purchaseFinished () {
		print("purchases restored");
	}

	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.closeButton);
		InteractionUtils.removeObject(this.nextButton);
		InteractionUtils.removeObject(this.prevButton);
		InteractionUtils.removeObject(this.feedBackButton);
		InteractionUtils.removeObject(this.subscribeButton);
		InteractionUtils.removeObject(this.restoreButton);

	}
	
}
