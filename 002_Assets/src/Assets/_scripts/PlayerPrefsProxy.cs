/*
 * Stores booleans in PlayerPrefs as the integers 1 and 0 and reads them back, with an optional
 * default for keys that were never set.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerPrefsProxy : MonoBehaviour
{
	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, ((value) ? 1 : 0));
	}

	public static bool GetBool(string key)
	{
		// Any stored value other than 1 reads as false, as does a missing key, which GetInt reads
		// as 0.
		return PlayerPrefs.GetInt(key) == 1 ? true : false;
	}
	
	
	public static bool GetBool(string key, bool defaultValue)
	{
		return (!PlayerPrefs.HasKey(key)) ? defaultValue : GetBool(key);
	}
}
