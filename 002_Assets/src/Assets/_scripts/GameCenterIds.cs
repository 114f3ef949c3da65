/*
 * Holds static lookups from score category keys such as "total" or "hard" to leaderboard ids; the
 * second table is empty, so any lookup in it yields null.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameCenterIds : MonoBehaviour
{
	[NonSerialized]
	public static Hashtable GAME_CENTER_LEADERBOARD_IDS = new Hashtable {
		{ "total", "smo_general" },
		{ "easy", "smo_easy" },
		{ "medium", "smo_medium" },
		{ "hard", "smo_hard" },
		{ "expert", "smo_expert" }
	};
	
	
	[NonSerialized]
	public static Hashtable GAME_CIRCLE_LEADERBOARD_IDS = new Hashtable {
	};
}
