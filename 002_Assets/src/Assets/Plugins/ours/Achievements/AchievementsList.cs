/*
 * Declares two static hashtables shared by every instance; NonSerialized keeps Unity from saving
 * them.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class AchievementsList : MonoBehaviour
{
	[NonSerialized]
	public static Hashtable GC_ACHIEVEMENTS_IDS = new Boo.Lang.Hash();
	[NonSerialized]
	public static Hashtable OF_ACHIEVEMENTS_IDS = new Boo.Lang.Hash();
}
