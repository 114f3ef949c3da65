/*
 * Runs the puzzle selection menu. On Start it begins the music, scrolls the icon strip to the last
 * played puzzle's column, fades and logs whether sound is on. Pressing Escape while no popup is
 * open fades the screen and returns to the main menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

[Serializable]
public class PuzzlesMenuMain : MonoBehaviour
{
	public GameObject scrollable;
	private bool pressed;

	public PuzzlesMenuMain()
	{
	}

  public virtual void Start()
  {
    BackgroundSound.instance.startMusic();
    // Integer division gives the column: index 5 gives 5/2+1 = 3, so x = -3 × 3.72 = -11.16.
    float xOffset = -(Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty()) / 2 + 1) * (GameIconsController.ICON_WIDTH + GameIconsController.H_SPACING);
    Vector3 tempPos = this.scrollable.transform.position;
    tempPos.x = xOffset;
    this.scrollable.transform.position = tempPos;
    this.StartCoroutine_Auto(BlackFader.instance.fadeOut());
    Dictionary<string, string> param = new Dictionary<string, string>();
    // Until the unique flag is set, the value goes under BY_UNIQUE and the flag is then set; after
    // that it goes under BY_SESSION.
    if (!Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.SOUND_ENABLED))
    {
      param[FlurryEvents.BY_UNIQUE] = !Configuration.soundIsOn() ? FlurryEvents.NO : FlurryEvents.YES;
      Configuration.flurryUnique(FlurryEvents.UNIQUE + FlurryEvents.SOUND_ENABLED, true);
    }
    else
    {
      param[FlurryEvents.BY_SESSION] = !Configuration.soundIsOn() ? FlurryEvents.NO : FlurryEvents.YES;
    }
    FlurryAnalytics.logEvent(FlurryEvents.SOUND_ENABLED, param, false);
  }

  public virtual void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape) && !PopupManager.isPopupActive())
    {
      this.StartCoroutine_Auto(this.backPressed());
    }
  }

  public virtual IEnumerator backPressed()
  {
    // The pressed flag stops repeated Escape presses from starting a second fade and load.
    if (!this.pressed)
    {
      this.pressed = true;
      yield return this.StartCoroutine_Auto(BlackFader.instance.fadeIn());
      Application.LoadLevel(Scenes.MAIN_MENU);
    }
  }

}
