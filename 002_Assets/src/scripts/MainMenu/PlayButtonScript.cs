/// <summary>
/// Play button: bounces in from y = -4 after 0.8 s, then registers for taps. The first tap shakes
/// it and plays its sound. It then waits for the black fader to fade in and loads the difficulty
/// menu.
/// </summary>
[System.Serializable]
public class PlayButtonScript : UnityEngine.MonoBehaviour {
	
	private bool pressed;
	
	public virtual void Awake() {
		System.Collections.Hashtable moveArgs = new Boo.Lang.Hash();
		moveArgs.Add("y",-4);
		moveArgs.Add("time",1);
		moveArgs.Add("delay",0.8f);
		moveArgs.Add("easetype","easeOutBounce");
		moveArgs.Add("onComplete","onInitialAnimComplete");
		moveArgs.Add("onCompleteTarget",this.gameObject);
		iTween.MoveFrom(this.gameObject, moveArgs);
	}
	
	public virtual void onInitialAnimComplete() {
		InteractionUtils.addObject(this.gameObject, "onButtonPressed", this.gameObject);
	}
	
	public virtual System.Collections.IEnumerator onButtonPressed() {
		// This analytics check runs on every tap, before the pressed guard, but logs only while
		// the shared unique flag is unset.
		if (!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT)) {
			System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
			dict["Action"] = "Play";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT, true);
			Prime31.FlurryAnalytics.logEvent(FlurryEvents.ENTRY_EVENT, dict, false);
		}
		// pressed is never cleared, so later taps do nothing while the fade and scene load are
		// under way.
		if (!this.pressed) {
			this.pressed = true;
			System.Collections.Hashtable shakeArgs = new Boo.Lang.Hash();
			shakeArgs.Add("time",0.3f);
			shakeArgs.Add("x",0.1f);
			iTween.ShakePosition(this.gameObject, shakeArgs);
			this.audio.Play();
			yield return StartCoroutine(BlackFader.instance.fadeIn());
			UnityEngine.Application.LoadLevel(Scenes.DIFFICULTY_MENU);
		}
	}
	
	public virtual void OnDestroy() {
		InteractionUtils.removeObject(this.gameObject);
	}
}
