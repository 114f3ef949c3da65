/*
 * Singleton that indexes the inspector-assigned icon textures by asset name in a Hashtable, so
 * other code can look one up by name through the static instance.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class GameIcons : MonoBehaviour
{
	public Texture[] ICONS_LIST;
	public Hashtable ICONS;
	[NonSerialized]
public static GameIcons instance;

	public GameIcons()
	{
    this.ICONS = new Hash();
	}

  public virtual void Awake()
  {
    if (instance)
    {
      MonoBehaviour.print("Only one instance of the GameIcons script in a scene is allowed");
    }
    else
    {
      instance = this;
      Texture icon = null;
      for (int i = 0; i < this.ICONS_LIST.Length; i++)
      {
        icon = this.ICONS_LIST[i];
        // A repeated name overwrites the earlier texture.
        this.ICONS[icon.name] = icon;
      }
    }
  }

}
