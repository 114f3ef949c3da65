/*
 * Defines the analytics vocabulary as public static strings: event names, parameter names and
 * parameter values, grouped as shared yes/no and count-mode values, connectivity values, and event
 * titles. They are mutable fields, not constants.
 */
using UnityEngine;

public class FlurryEvents : MonoBehaviour {
	
	/// <summary>
	/// A prefix ending in an underscore, ready for an event name to be appended to build a key.
	/// </summary>
	public static string UNIQUE = "flurryUnique_";
	public static string NO = "No";
	public static string YES = "Yes";
	public static string BY_UNIQUE = "byUniqueUsers";
	public static string BY_SESSION = "bySessions";
	
	public static string INTERNET_CONNECTIVITY = "Internet Connectivity";
	public static string INTERNET_WIFI = "WiFi";
	public static string INTERNET_3G = "3G";
	/// <summary>
	/// Holds the same text as NO, so the two cannot be told apart by value.
	/// </summary>
	public static string INTERNET_NO = "No";
	
	public static string SOUND_ENABLED = "Sound Enabled";	
	public static string ENTRY_EVENT = "Entry Event";
	public static string EXIT_EVENT = "Exit Event";
	public static string SUBSCRIBE_FORM = "Subscribe form";
	public static string GET_MORE = "Get More";
	public static string PUZZLE_SELECTION = "Puzzle Selection";
	public static string PURCHASE_CANCEL = "Cancel purchase";
	public static string FIRST_PURCHASE = "First Purchase";
	public static string SECOND_PURCHASE = "Second Purchase";
	public static string FACEBOOK_LOGIN = "Facebook Login";
	public static string TWITTER_LOGIN = "Twitter Login";
	public static string FACEBOOK_SHARES = "Facebook Shares";
	public static string TWITTER_SHARES = "Twitter Shares";
}
