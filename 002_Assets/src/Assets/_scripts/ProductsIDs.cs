/*
 * Holds per-store tables that map product ids to internal item names, plus a reverse lookup from
 * an item name to a store's product id.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ProductsIDs : MonoBehaviour
{
	[NonSerialized]
	public static Hashtable VALUES = new Hashtable {
	};

	
	[NonSerialized]
	public static Hashtable IOS_IDS = new Hashtable {
		{ "smo_removeads",     "removeAds"} 
	};
		
	
	[NonSerialized]
	public static Hashtable AMAZON_IDS = new Hashtable {
	};
	
	
	[NonSerialized]
	public static Hashtable GOOGLE_IDS = new Hashtable {
		{ "smoa_removeads",     "removeAds"},
	};

	/// <summary>
	/// Returns the first key whose value equals pid, e.g. ("removeAds", GOOGLE_IDS) gives
	/// "smoa_removeads"; with no match, as in the empty AMAZON_IDS, it returns null.
	/// </summary>
	public static string getStoreId(string pid, Hashtable storeIds)
	{
		string id = null;
		
		foreach (DictionaryEntry o in storeIds)
		{
			if (object.Equals(o.Value, pid)) {
				id = (string) o.Key;
				break;
			}
		}
		
		return id;
	}
}
