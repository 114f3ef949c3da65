/*
 * Bootstraps the first scene. It persists across loads, reports network reachability to Flurry and
 * increments the app launch counter. It then loads puzzle data and localisation in turn before
 * opening the main menu. On quit it adds the session's run time to a stored total and logs the
 * last scene as an exit event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

[Serializable]
public class TheFirst : MonoBehaviour
{
	public TheFirst()
	{
	}

  public virtual void Awake()
  {
    // Kept alive so OnApplicationQuit below still runs after the main menu replaces this scene.
    UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    string connectionType = null;
    string connected = null;
    NetworkReachability reachability = Application.internetReachability;
    if (reachability == NetworkReachability.ReachableViaLocalAreaNetwork)
    {
      connected = FlurryEvents.YES;
      connectionType = FlurryEvents.INTERNET_WIFI;
    }
    else if (reachability == NetworkReachability.ReachableViaCarrierDataNetwork)
    {
      connected = FlurryEvents.YES;
      connectionType = FlurryEvents.INTERNET_3G;
    }
    else if (reachability == NetworkReachability.NotReachable)
    {
      connected = FlurryEvents.NO;
      connectionType = FlurryEvents.INTERNET_NO;
    }
    Dictionary<string, string> param = new Dictionary<string, string>();
    // Same unique-versus-session split as the puzzle menu's sound report.
    if (!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.INTERNET_CONNECTIVITY))
    {
      param[FlurryEvents.BY_UNIQUE] = connected;
      Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.INTERNET_CONNECTIVITY, true);
    }
    else
    {
      param[FlurryEvents.BY_SESSION] = connected;
    }
    param["ConnectionType"] = connectionType;
    FlurryAnalytics.logEvent(FlurryEvents.INTERNET_CONNECTIVITY, param, false);
    Configuration.appLaunchCounter(Configuration.appLaunchCounter() + 1);
    this.StartCoroutine_Auto(this.loadAndContinue());
  }

  public virtual IEnumerator loadAndContinue()
  {
    // Puzzle data finishes loading before localisation starts, and the main menu loads only after
    // both.
    PuzzleData puzzleData = (PuzzleData) this.GetComponent(typeof(PuzzleData));
    yield return this.StartCoroutine_Auto(puzzleData.loadPuzzleDataXML());
    Localizer localizer = (Localizer) this.GetComponent(typeof(Localizer));
    yield return this.StartCoroutine_Auto(localizer.loadLocalisationXML());
    Application.LoadLevel(Scenes.MAIN_MENU);
  }

  public virtual void OnApplicationQuit()
  {
    // realtimeSinceStartup counts from launch, so a stored 120 plus a 45-second run saves 165.
    Configuration.timePurchase(Configuration.timePurchase() + Time.realtimeSinceStartup);
    Dictionary<string, string> param = new Dictionary<string, string>();
    param["View"] = Configuration.lastScene();
    FlurryAnalytics.logEvent(FlurryEvents.EXIT_EVENT, param, false);
  }

}
