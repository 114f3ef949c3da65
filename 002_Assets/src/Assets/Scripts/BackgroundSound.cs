/*
 * Keeps one music player alive across scene loads and lets other scripts start or stop its
 * AudioSource through the static instance.
 */
using System;
using UnityEngine;

[Serializable]
public class BackgroundSound : MonoBehaviour
{
	[NonSerialized]
public static BackgroundSound instance;

	public BackgroundSound()
	{
	}

  public virtual void Awake()
  {
    UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    if (instance)
    {
      MonoBehaviour.print("Only one instance of the BackgroundSound script in a scene is allowed");
    }
    else
    {
      instance = this;
    }
  }

  public virtual void startMusic()
  {
    // Skipping Play while music is already playing stops the track restarting on each menu entry.
    if (!this.audio.isPlaying)
    {
      this.audio.Play();
    }
  }

  public virtual void stopMusic()
  {
    this.audio.Stop();
  }

}
