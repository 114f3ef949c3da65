/// <summary>
/// Share button: after a 2.6 s delay it rises into place, then registers with the HudCam camera. A
/// tap logs the entry event once, shakes the button, plays its sound and opens the share popup
/// through PopupManager.
/// </summary>
[System.Serializable]
public class MainMenuMail : UnityEngine.MonoBehaviour {
	public virtual void Start() {
		System.Collections.Hashtable moveArgs = new Boo.Lang.Hash();
		// The start position is 4 below the current y; for example, a button placed at y = 1
		// starts at -3 and eases up over 0.5 s.
		moveArgs.Add("y",this.transform.position.y - 4);
		moveArgs.Add("time",0.5f);
		moveArgs.Add("delay",2.6f);
		moveArgs.Add("easetype","easeOutQuad");
		moveArgs.Add("onComplete","onInitialAnimComplete");
		moveArgs.Add("onCompleteTarget",this.gameObject);
		iTween.MoveFrom(this.gameObject, moveArgs);
	}
	
	public virtual void onInitialAnimComplete() {
		InteractionUtils.addObject(this.gameObject, "onButtonPressed", this.gameObject, Utils.getCamera("HudCam"));
	}
	
	public virtual void onButtonPressed() {
		if (!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT)) {
			System.Collections.Generic.Dictionary<string, string> evt = new System.Collections.Generic.Dictionary<string, string>();
			evt["Action"] = "Share";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT, true);
			Prime31.FlurryAnalytics.logEvent(FlurryEvents.ENTRY_EVENT, evt, false);
		}
		System.Collections.Hashtable shakeArgs = new Boo.Lang.Hash();
		shakeArgs.Add("time",0.3f);
		shakeArgs.Add("x",0.1f);
		iTween.ShakePosition(this.gameObject, shakeArgs);
		// Called at once instead of from the shake's oncomplete, so the popup appears while the
		// button still shakes.
		this.onShakeComplete();
		this.audio.Play();
	}
	
	private void onShakeComplete() {
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		PopupManager.instance.showSharePopup();
	}
	
	public virtual void OnDestroy() {
		InteractionUtils.removeObject(this.gameObject);
	}
	
}
