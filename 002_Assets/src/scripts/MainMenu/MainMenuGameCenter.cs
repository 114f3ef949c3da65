/// <summary>
/// Shows the leaderboard button only when Configuration.AMAZON_BUILD is set; otherwise Awake
/// deactivates the object and its children. When shown, it bounces in from y = -4 after a 1.1 s
/// delay, then registers with the main camera. A tap logs the entry event once, shakes the button,
/// opens the leaderboard and plays its sound.
/// </summary>
[System.Serializable]
public class MainMenuGameCenter : UnityEngine.MonoBehaviour {
	public virtual void Awake() {
		if (Configuration.AMAZON_BUILD) {
			
		} else {
			// Returning here skips the entry animation, so onInitialAnimComplete never runs and
			// the button is never registered for taps.
			this.gameObject.active = false;
			this.gameObject.SetActiveRecursively(false);
			return;
		}
		System.Collections.Hashtable moveArgs = new Boo.Lang.Hash();
		moveArgs.Add("y",-4);
		moveArgs.Add("time",1);
		moveArgs.Add("delay",1.1f);
		moveArgs.Add("easetype","easeOutBounce");
		moveArgs.Add("onComplete","onInitialAnimComplete");
		moveArgs.Add("onCompleteTarget",this.gameObject);
		iTween.MoveFrom(this.gameObject, moveArgs);
	}
	
	public virtual void onInitialAnimComplete() {
		InteractionUtils.addObject(this.gameObject, "clickLeaderboard", this.gameObject, UnityEngine.Camera.mainCamera);
	}
	
	public virtual void clickLeaderboard() {
		if (!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT)) {
			System.Collections.Generic.Dictionary<string, string> evt = new System.Collections.Generic.Dictionary<string, string>();
			evt["Action"] = "Leaderboard";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT, true);
			Prime31.FlurryAnalytics.logEvent(FlurryEvents.ENTRY_EVENT, evt, false);
		}
		System.Collections.Hashtable shakeArgs = new Boo.Lang.Hash();
		shakeArgs.Add("time",0.3f);
		shakeArgs.Add("x",0.1f);
		iTween.ShakePosition(this.gameObject, shakeArgs);
		// Called directly rather than as the shake's callback, so the leaderboard opens while the
		// button is still shaking.
		this.onShakeComplete();
		this.audio.Play();
	}
	
	private void onShakeComplete() {
		UnityEngine.MonoBehaviour.print("Open leaderboard");
		AchievementsAndScoresOperations.instance.openLeadeboard();
	}
	
	public virtual void OnDestroy() {
		InteractionUtils.removeObject(this.gameObject);
	}
	
}
