/*
 * On start, prints a marker and begins loading the THE_FIRST scene asynchronously.
 */
using System;
using UnityEngine;

[Serializable]
public class ZeroScript : MonoBehaviour
{
	public ZeroScript()
	{
	}

  public virtual void Start()
  {
    MonoBehaviour.print("ZERO START!!!");
    Application.LoadLevelAsync(Scenes.THE_FIRST);
  }

}
