/// <summary>
/// Slides the help button in on wake, then registers it for taps. A tap logs the entry event once,
/// shakes the button and plays its sound. When the shake ends, it spawns the help popup with
/// hudCam, and OnDestroy drops the registration.
/// </summary>
[System.Serializable]
public class HelpPopupShow : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject helpPopupPrefab;
	
	public UnityEngine.Camera hudCam;

	public virtual void Awake() {
		// MoveFrom animates from x = 7 back to the placed position, so the button only becomes
		// clickable once onInitialAnimComplete fires.
		System.Collections.Hashtable moveArgs = new Boo.Lang.Hash();
		moveArgs.Add("x",7);
		moveArgs.Add("time",1);
		moveArgs.Add("easetype","easeOutQuad");
		moveArgs.Add("onComplete","onInitialAnimComplete");
		moveArgs.Add("onCompleteTarget",this.gameObject);
		iTween.MoveFrom(this.gameObject, moveArgs);
	}

	public virtual void onInitialAnimComplete() {
		InteractionUtils.addObject(this.gameObject, "showPopup", this.gameObject);
	}
	
	public virtual void showPopup() {
		// Logs the Help event only while the shared unique flag is unset, then sets it; the other
		// menu buttons read and set the same key.
		if (!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT)) {
			System.Collections.Generic.Dictionary<string, string> evt = new System.Collections.Generic.Dictionary<string, string>();
			evt["Action"] = "Help";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT, true);
			Prime31.FlurryAnalytics.logEvent(FlurryEvents.ENTRY_EVENT, evt, false);
		}
		System.Collections.Hashtable shakeArgs = new Boo.Lang.Hash();
		shakeArgs.Add("time",0.3f);
		shakeArgs.Add("x",0.1f);
		shakeArgs.Add("oncomplete","onShakeComplete");
		shakeArgs.Add("onCompleteTarget",this.gameObject);
		iTween.ShakePosition(this.gameObject, shakeArgs);
		this.audio.Play();
		
	}
	
	private void onShakeComplete() {
		// The camera is assigned on the prefab's HelpPopupScript before Instantiate, so the new
		// popup at (0, 0, -4) copies it.
		HelpPopupScript hps = (HelpPopupScript)helpPopupPrefab.GetComponent("HelpPopupScript");
		hps.cam = this.hudCam;
		UnityEngine.Object.Instantiate(helpPopupPrefab, new UnityEngine.Vector3(0.0f, 0.0f, -4), UnityEngine.Quaternion.identity);
	}

	public virtual void OnDestroy() {
		InteractionUtils.removeObject(this.gameObject);
	}
}
