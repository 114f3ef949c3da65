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
    LoadingEffect effect = this;
    effect.rotateLeft();
  }

  private void rotateLeft()
  {
    GameObject target = this.gameObject;
    Hashtable args = new Hash();
    args.Add("y", -60);
    args.Add("time", 2);
    args.Add("easetype", "easeInOutQuad");
    args.Add("onComplete", "onRotateLeft");
    args.Add("onCompleteTarget", this.gameObject);
    iTween.RotateTo(target, args);
  }

  private void onRotateLeft()
  {
    LoadingEffect effect = this;
    effect.rotateRight();
  }

  private void rotateRight()
  {
    GameObject target = this.gameObject;
    Hashtable args = new Hash();
    args.Add("y", 60);
    args.Add("time", 2);
    args.Add("easetype", "easeInOutQuad");
    args.Add("onComplete", "rotateLeft");
    args.Add("onCompleteTarget", this.gameObject);
    iTween.RotateTo(target, args);
  }

  private void onRotateRight()
  {
    LoadingEffect effect = this;
    effect.rotateLeft();
  }

}
