/*
 * Runs a remove-ads button. On Awake it styles and localizes its label, registers for presses
 * through the HUD camera, and shows or hides itself depending on whether ads are already removed.
 * It unregisters when destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class RemoveAds : MonoBehaviour
{
	public TextMesh text;

	public RemoveAds()
	{
	}

  public virtual void Awake()
  {
    this.text.font = FontLocalizer.getFont(FontType.Special);
    this.text.renderer.material = FontLocalizer.getFontColor(FontType.Special, FontColor.White);
    this.text.text = Localizer.getString("removeAds");
    InteractionUtils.addObject(this.gameObject, "onButtonPressed", this.gameObject, Utils.getCamera("HudCam"));
    this.updateButton();
  }

  public virtual void onButtonPressed()
  {
    MonoBehaviour.print("on remove ads");
    this.audio.Play();
    // Requests one removeAds product from the store and names updateButton on this object as the
    // callback, so the button's visibility is rechecked afterward.
    StoreKitOperations.instance.buyProduct("removeAds", 1, "updateButton", this.gameObject);
  }

  public virtual void updateButton()
  {
    if (Configuration.adsRemoved())
    {
      this.gameObject.SetActiveRecursively(false);
      this.gameObject.active = false;
    }
    else
    {
      this.gameObject.SetActiveRecursively(true);
      this.gameObject.active = true;
    }
  }

  public virtual void OnDestroy()
  {
    InteractionUtils.removeObject(this.gameObject);
  }

}
