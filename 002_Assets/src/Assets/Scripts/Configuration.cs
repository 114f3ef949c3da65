/*
 * Holds app-wide settings and saved player state as static members: build flags, tuning numbers,
 * store and service identifiers, and paired get/set methods over Unity's PlayerPrefs. Each pair is
 * an overload: the no-value form reads a key and the form taking a value writes it. Every getter
 * reads with a default and then writes that same value back, so the key exists in storage after
 * the first read. Boolean keys go through PlayerPrefsProxy, while ints, floats and strings use
 * PlayerPrefs directly. Per-puzzle and per-difficulty keys are built by appending a suffix or
 * number to a base name.
 */
using UnityEngine;


public class Configuration : MonoBehaviour {
	
	/// <summary>
	/// A static field rather than a constant, so other code can still change it at run time.
	/// </summary>
	public static bool AMAZON_BUILD = false;

	// ******************************************
	//     P R O D U C T I O N   D A t A 
	// ******************************************
	
	public static float STARS_MULTIPLIER_BRONZE = 3.3f;
	public static float STARS_MULTIPLIER_SILVER = 4.4f;
	public static float STARS_MULTIPLIER_GOLD = 5.1f;
	
	public static float POINTS_COEF_1 = 116;
	public static float POINTS_COEF_2 = 10000;
	public static float POINTS_COEF_3 = 10;
	
	public static string APP_NAME = "Slide Me Out";
	public static string BUNDLE_INDENTIFIER = "com.velsato.slidemeout";
	public static string APP_VERSION = "1.5.1";
	
	public static string IOS_LINK = "https://itunes.apple.com/app/id631191592";
	/// <summary>
	/// Static initializers run in the order they appear in the file, so BUNDLE_INDENTIFIER must
	/// stay declared above these lines; if it were moved below, it would still be null here and the
	/// link would end at the bare prefix.
	/// </summary>
	public static string GOOGLE_LINK = "https://play.google.com/store/apps/details?id=" + BUNDLE_INDENTIFIER;
	public static string AMAZON_LINK = "http://www.amazon.com/gp/mas/dl/android?p=" + BUNDLE_INDENTIFIER;
	
	public static string FB_SERVICES_AUTORIZATION = "Basic YOUR_SERVICES_CREDENTIALS";
	public static string SUBSCRIBE_URL_APPLE = "http://www.gamestudio.example/subscribe/mobile/apple/slide-me-out/";
	public static string SUBSCRIBE_URL_GOOGLE = "http://www.gamestudio.example/subscribe/mobile/google-play/slide-me-out/";
	public static string DATA_SERVICE_URL = "http://mobile.dataservices.example/dcs/services/collect_data/";
	/// <summary>
	/// Purchase-log and mediation addresses each come in three store variants, and the base name
	/// carries no store suffix.
	/// </summary>
	public static string PURCHASE_DATA_COLLECTION_URL = "http://mobile.dataservices.example/ultimate/purchase-log/ios/com.velsato.slidemeout";
	public static string PURCHASE_DATA_COLLECTION_URL_AMAZON = "http://mobile.dataservices.example/ultimate/purchase-log/amazon/com.velsato.slidemeout";
	public static string PURCHASE_DATA_COLLECTION_URL_GOOGLE = "http://mobile.dataservices.example/ultimate/purchase-log/google/com.velsato.slidemeout";
	public static string MEDIATION_URL = "http://mobile.dataservices.example/ultimate/ad-configuration/ios/com.velsato.slidemeout";
	public static string MEDIATION_URL_AMAZON = "http://mobile.dataservices.example/ultimate/ad-configuration/amazon/com.velsato.slidemeout";
	public static string MEDIATION_URL_GOOGLE = "http://mobile.dataservices.example/ultimate/ad-configuration/google/com.velsato.slidemeout";
	public static string IAB_ANDROID_KEY = "YOUR_IAB_ANDROID_PUBLIC_KEY";
	
	public static string FLURRY_IOS_KEY = "YOUR_FLURRY_IOS_KEY";
	public static string FLURRY_ANDROID_KEY = "YOUR_FLURRY_ANDROID_KEY";
	public static string FLURRY_AMAZON_KEY = "YOUR_FLURRY_AMAZON_KEY";
	
	public static string CHARBOOST_ID = "YOUR_CHARTBOOST_APP_ID";
	public static string CHARBOOST_SIG = "YOUR_CHARTBOOST_APP_SIGNATURE";
	
	public static string CHARBOOST_GOOGLE_ID = "YOUR_CHARTBOOST_GOOGLE_APP_ID";
	public static string CHARBOOST_GOOGLE_SIG = "YOUR_CHARTBOOST_GOOGLE_APP_SIGNATURE";
	
	public static string CHARBOOST_AMAZON_ID = "YOUR_CHARTBOOST_AMAZON_APP_ID";
	public static string CHARBOOST_AMAZON_SIG = "YOUR_CHARTBOOST_AMAZON_APP_SIGNATURE";

	public static string REVMOB_IOS_ID = "YOUR_REVMOB_IOS_APP_ID";
	public static string REVMOB_GOOGLE_ID = "YOUR_REVMOB_GOOGLE_APP_ID";
	public static string REVMOB_AMAZON_ID = "YOUR_REVMOB_AMAZON_APP_ID";
	
	// ******************************************
	//             GET/SET METHODS
	// ******************************************
	
	public static bool soundIsOn(){
		bool value = PlayerPrefsProxy.GetBool("soundIsOn", true);
		PlayerPrefsProxy.SetBool("soundIsOn", value);
		return value;
	}
	
	public static void soundIsOn(bool value){
		PlayerPrefsProxy.SetBool("soundIsOn", value);
	}
	
	/// <summary>
	/// Defaults to false; only the setter can mark ads as removed.
	/// </summary>
	public static bool adsRemoved(){
		bool value = PlayerPrefsProxy.GetBool("adsRemoved", false);
		PlayerPrefsProxy.SetBool("adsRemoved", value);
		return value;
	}
	
	public static void adsRemoved(bool value){
		PlayerPrefsProxy.SetBool("adsRemoved", value);
	}
	
	/// <summary>
	/// The setter only stores what it is given, so a caller counting launches must read, add one,
	/// and write the result back.
	/// </summary>
	public static int appLaunchCounter(){
		int value = PlayerPrefs.GetInt("appLaunchCount", 0);
		PlayerPrefs.SetInt("appLaunchCount", value);
		return value;
	}
	
	public static void appLaunchCounter(int value){
		PlayerPrefs.SetInt("appLaunchCount", value);
	}
	
	public static string lastScene(){
		// Falls back to Scenes.THE_FIRST when no scene has been saved.
		string value = PlayerPrefs.GetString("lastScene", Scenes.THE_FIRST);
		PlayerPrefs.SetString("lastScene", value);
		return value;
	}
	
	public static void lastScene(string value){
		PlayerPrefs.SetString("lastScene", value);
	}
	
	public static int pointsForPuzzle(string puzzle){
		// The key is the puzzle name plus "_points", so "p3" gives "p3_points"; a null name
		// concatenates as empty and gives "_points".
		string id = puzzle + "_" + "points";
		// With no default argument, GetInt returns 0 for a missing key.
		int value = PlayerPrefs.GetInt(id);
		PlayerPrefs.SetInt(id, value);
		return value;
	}
	
	public static void pointsForPuzzle(string puzzle, int value){
		string id = puzzle + "_" + "points";
		PlayerPrefs.SetInt(id, value);
	}
	
	public static int resultForPuzzle(string puzzle){
		// Same scheme with the "_result" suffix, and 0 when the key is missing.
		string id = puzzle + "_" + "result";
		int value = PlayerPrefs.GetInt(id);
		PlayerPrefs.SetInt(id, value);
		return value;
	}
	
	public static void resultForPuzzle(string puzzle, int value){
		string id = puzzle + "_" + "result";
		PlayerPrefs.SetInt(id, value);
	}
	
	public static bool isPuzzleLocked(string puzzle){
		string id = puzzle + "_" + "locked";
		// Defaults to true, so every puzzle counts as locked until the setter stores false for it.
		bool value = PlayerPrefsProxy.GetBool(id, true);
		PlayerPrefsProxy.SetBool(id, value);
		return value;
	}
	
	public static void isPuzzleLocked(string puzzle, bool value){
		string id = puzzle + "_" + "locked";
		PlayerPrefsProxy.SetBool(id, value);
	}
	
	public static int lastPlayedPuzzleIndex(int diff){
		// The difficulty number is appended to the key, so difficulty 2 reads
		// "lastPlayedPuzzleIndex2", keeping one saved index per difficulty.
		int value = PlayerPrefs.GetInt("lastPlayedPuzzleIndex" + diff, 0);
		PlayerPrefs.SetInt("lastPlayedPuzzleIndex" + diff, value);
		return value;
	}
	
	public static void lastPlayedPuzzleIndex(int diff, int value){
		PlayerPrefs.SetInt("lastPlayedPuzzleIndex" + diff, value);
	}
	
	public static int lastPlayedDifficulty(){
		// Defaults to 0 before any difficulty has been saved.
		int value = PlayerPrefs.GetInt("lastPlayedDifficulty", 0);
		PlayerPrefs.SetInt("lastPlayedDifficulty", value);
		return value;
	}
	
	public static void lastPlayedDifficulty(int value){
		PlayerPrefs.SetInt("lastPlayedDifficulty", value);
	}	
	
	public static int adOccurrence(){
		string id = "adOccurrence";
		// Defaults to 0 when nothing has been stored.
		int value = PlayerPrefs.GetInt(id, 0);
		PlayerPrefs.SetInt(id, value);
		return value;
	}
	
	public static void adOccurrence(int value){
		string id = "adOccurrence";
		PlayerPrefs.SetInt(id, value);
	}
	
	public static int adMediationRevMob(){
		string id = "adMediationRevMob";
		// Falls back to 50 until the setter stores another value.
		int value = PlayerPrefs.GetInt(id, 50);
		PlayerPrefs.SetInt(id, value);
		return value;
	}
	
	public static void adMediationRevMob(int value){
		string id = "adMediationRevMob";
		PlayerPrefs.SetInt(id, value);
	}
	
	public static int adMediationChartboost(){
		string id = "adMediationChartboost";
		// Falls back to 100 until the setter stores another value.
		int value = PlayerPrefs.GetInt(id, 100);
		PlayerPrefs.SetInt(id, value);
		return value;
	}
	
	public static void adMediationChartboost(int value){
		string id = "adMediationChartboost";
		PlayerPrefs.SetInt(id, value);
	}
	
	public static bool flurryUnique(string id){
		// The caller supplies the whole key and no prefix or suffix is added here; the default is
		// false.
		bool value = PlayerPrefsProxy.GetBool(id, false);
		PlayerPrefsProxy.SetBool(id, value);
		return value;
	}
	
	public static void flurryUnique(string id, bool value){
		PlayerPrefsProxy.SetBool(id, value);
	}
	
	public static float timePurchase(){
		// GetFloat without a default returns 0 for a missing key.
		float value = PlayerPrefs.GetFloat("timePurchase");
		PlayerPrefs.SetFloat("timePurchase", value);
		return value;
	}
	
	public static void timePurchase(float value){
		PlayerPrefs.SetFloat("timePurchase", value);
	}
	
	public static bool pushNotifSet(){
		// Defaults to false under the key "PushNotificationsSet".
		bool value = PlayerPrefsProxy.GetBool("PushNotificationsSet", false);
		PlayerPrefsProxy.SetBool("PushNotificationsSet", value);
		return value;
	}
	
	public static void pushNotifSet(bool val){
		PlayerPrefsProxy.SetBool("PushNotificationsSet", val);
	}
}
