/*
 * Starts the fader's fadeOut without waiting for it, waits half a second, then loads the scene
 * chosen in levelToLoad asynchronously and keeps the AsyncOperation.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class PreloaderScript : MonoBehaviour
{
	public ScenesList levelToLoad;
	public AsyncOperation @async;

	public PreloaderScript()
	{
	}

  public virtual void Awake()
  {
    this.StartCoroutine_Auto(this.loadNextLevel());
  }

  private IEnumerator loadNextLevel()
  {
    this.StartCoroutine_Auto(BlackFader.instance.fadeOut(true));
    yield return new WaitForSeconds(0.5f);
    this.@async = Application.LoadLevelAsync(Scenes.getScene(this.levelToLoad));
  }

}
