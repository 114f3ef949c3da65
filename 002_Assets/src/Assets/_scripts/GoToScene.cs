/*
 * Registers its GameObject with InteractionUtils so that a click on it calls onButtonPressed. That
 * method shakes the object if haveEffect is set, plays its audio, waits for BlackFader to fade in
 * and then loads the scene chosen in levelToLoad. The registration is removed when the object is
 * destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class GoToScene : MonoBehaviour
{
	public ScenesList levelToLoad;
	public Camera cam;
	public bool haveEffect;

	/// <summary>
	/// Set on the first press and never cleared, so later clicks during the fade only shake the
	/// object.
	/// </summary>
	private bool pressed = false;
	

	public virtual void  Start()
	{
		InteractionUtils.addObject(gameObject, "onButtonPressed", gameObject, cam);
	}
	
	/// <summary>
	/// The registry keeps the camera given at registration, so changing it means removing the old
	/// entry and adding a new one.
	/// </summary>
	public virtual void  setCam(Camera c)
	{
		cam = c;
		InteractionUtils.removeObject(gameObject);
		InteractionUtils.addObject(gameObject, "onButtonPressed", gameObject, cam);
	}	

	public virtual IEnumerator onButtonPressed()
	{
		if (haveEffect)
			iTween.ShakePosition(gameObject, new Hashtable {{ "time", 0.3f }, {"x", 0.1f}});
		if (!pressed)
		{
			pressed = true;
			if (audio) audio.Play();
			yield return StartCoroutine(BlackFader.instance.fadeIn());
			Application.LoadLevel(Scenes.getScene(levelToLoad));
		}
	}
	
	public virtual void  OnDestroy()
	{
		InteractionUtils.removeObject(gameObject);
	}	
}
