/*
 * Swings the object back and forth about the y axis without end by chaining iTween rotations. Each
 * two-second eased turn to -60 or 60 degrees starts the next one when it completes.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LoadingEffect : MonoBehaviour
{
	public LoadingEffect()
	{
	}

  public virtual void Awake()
  {
    this.rotateLeft();
  }

  private void rotateLeft()
  {
    Hashtable args = new Hash();
    args.Add("y", -60);
    args.Add("time", 2);
    args.Add("easetype", "easeInOutQuad");
    // iTween calls this method by name on the onCompleteTarget object, so being private does not
    // stop it from being reached.
    args.Add("onComplete", "onRotateLeft");
    args.Add("onCompleteTarget", this.gameObject);
    iTween.RotateTo(this.gameObject, args);
  }

  private void onRotateLeft()
  {
    this.rotateRight();
  }

  private void rotateRight()
  {
    Hashtable args = new Hash();
    args.Add("y", 60);
    args.Add("time", 2);
    args.Add("easetype", "easeInOutQuad");
    args.Add("onComplete", "rotateLeft");
    args.Add("onCompleteTarget", this.gameObject);
    iTween.RotateTo(this.gameObject, args);
  }

  private void onRotateRight()
  {
    this.rotateLeft();
  }

}
