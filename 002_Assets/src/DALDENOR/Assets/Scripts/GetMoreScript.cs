/*
 * Slides a button in from the left and accepts presses only once that slide ends. On each press it
 * logs analytics events, shakes the button and opens the more-games page.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class GetMoreScript : MonoBehaviour {
	
	public virtual void Awake () {
		// MoveFrom starts the object at x = -7 and animates it back to its placed position over
		// one second.
		iTween.MoveFrom(this.gameObject, iTween.Hash("x", -7, "time", 1, "easetype", "easeOutQuad", "onComplete", "onInitialAnimComplete", "onCompleteTarget", this.gameObject));
	}
	
	public virtual void onInitialAnimComplete () {
		InteractionUtils.addObject(this.gameObject, "onButtonPressed", this.gameObject);
	}
	
	public virtual void onButtonPressed () {
		
		//log entry
		if(!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT)){
				
			Dictionary<string, string> paramsQuery = new Dictionary<string,string>();
			paramsQuery["Action"] = "Get More";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.ENTRY_EVENT, true);
			FlurryAnalytics.logEvent(FlurryEvents.ENTRY_EVENT, paramsQuery, false);
		}
	
		Dictionary<string, string> myParams = new Dictionary<string,string>();
		// The first press ever logs GET_MORE under BY_UNIQUE and sets the flag; later presses log
		// it under BY_SESSION.
		if(!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.GET_MORE)){
			
			myParams[FlurryEvents.BY_UNIQUE] = "Count";
			Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.GET_MORE, true);
		}
		else{
			myParams[FlurryEvents.BY_SESSION] = "Count";
		}
		FlurryAnalytics.logEvent(FlurryEvents.GET_MORE, myParams, false);
		
		iTween.ShakePosition(this.gameObject, iTween.Hash("time", 0.3f, "x", 0.1f));
			
		// This is called directly, so the page opens at once while the 0.3 s shake is still
		// playing.
		this.onShakeComplete();
		
		this.audio.Play();
	}

	private void onShakeComplete () {
		if(Configuration.AMAZON_BUILD){
			Application.OpenURL("http://www.studio.example/mobile-games/Amazon/");
		}else{
			EtceteraAndroid.showCustomWebView("http://www.studio.example/mobile-games/Android/", true, false);
		}
	}
	
	public virtual void OnDestroy () {
		InteractionUtils.removeObject(this.gameObject);
	}
	
}
