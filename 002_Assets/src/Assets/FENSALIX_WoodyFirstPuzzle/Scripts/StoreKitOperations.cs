/*
 * Handles in-app purchasing on Android through the Prime31 Google billing plugin, with
 * Amazon-build branches that skip the Google setup. Awake makes this the single instance and
 * subscribes to Google billing events. Once billing is reported supported, the owned inventory is
 * queried, and each owned product goes through purchaseSuccessfull, as does each new successful
 * purchase. buyProduct stores an optional callback that purchaseSuccessfull forwards to
 * TransactionOperations, which applies the product. A successful Google purchase also posts a
 * receipt to a collection URL and may log first and second purchase milestones to Flurry.
 * OnDestroy undoes the Awake subscriptions.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Prime31;

[System.Serializable]
public class StoreKitOperations : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake; later copies leave it unchanged and only print a notice.
	/// </summary>
	static public StoreKitOperations instance;
	
	public Camera hudCam;
	
	/// <summary>
	/// Set by the Google billing-supported event or the Amazon SDK-available event; buyProduct and
	/// restoreTransactions do nothing useful while it is false.
	/// </summary>
	private bool canMakePayments;
	/// <summary>
	/// Checked only on Amazon builds, where it must be true together with canMakePayments before a
	/// purchase proceeds.
	/// </summary>
	private bool productListReceived;
	
	/// <summary>
	/// Holds the callback method name and target GameObject from the latest buyProduct or
	/// restoreTransactions call, or null. purchaseSuccessfull hands it to TransactionOperations, so
	/// any purchase event reuses whatever was stored last.
	/// </summary>
	private Hashtable buyCallback;
	
	/// <summary>
	/// Filled by onAmazonGetUserIdResponseEvent and sent as the user field of the Amazon receipt.
	/// </summary>
	private string amazonUserId;
	
	public void Awake(){
		if(instance){
			print("Only one instance of the StoreKitOperations script in a scene is allowed");
		}
		else{
			instance = this;
			
			// Amazon builds return here, so no Google handler is attached and the Google billing
			// service is not initialised; OnDestroy returns early on the same condition.
			if (Configuration.AMAZON_BUILD)
				return;
			
			// Handlers are attached before GoogleIAB.init is called, so they are in place when the
			// plugin reports whether billing is supported.
			GoogleIABManager.billingSupportedEvent += onGoogleBillingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += onGoogleBillingNotSupportedEvent;
			GoogleIABManager.purchaseSucceededEvent += onGooglePurchaseSucceededEvent;			
			GoogleIABManager.purchaseFailedEvent += onGooglePurchaseFailedEvent;
			GoogleIABManager.queryInventorySucceededEvent += onGoogleQueryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += onGoogleQueryInventoryFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += onGoogleConsumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += onGoogleConsumePurchaseFailedEvent;
			
			GoogleIAB.init(Configuration.IAB_ANDROID_KEY);
		}
	}
	
	public void OnApplicationPause(bool pause){
		if(pause)
			return;
	}
	
	public void buyProduct(string pid, int quantity, string callback, GameObject callbackTarget){
		print("buying "+pid+" can?: "+canMakePayments+" "+productListReceived);
		
		// Amazon builds need payments allowed and the product list received; other builds need
		// only payments allowed.
		if(Configuration.AMAZON_BUILD ? (canMakePayments && productListReceived) : canMakePayments){
			// A callback is stored only when both a method name and a target are given; otherwise
			// any earlier callback is cleared so it does not fire for this purchase.
			if(!string.IsNullOrEmpty(callback) && callbackTarget != null)
				buyCallback = new Hashtable{{"callback", callback}, {"callbackTarget", callbackTarget}};
			else
				buyCallback = null;
			
			if(!Configuration.AMAZON_BUILD){
				// Translates the game's product id into the Google store id through the GOOGLE_IDS
				// table; on Amazon builds no store request is made here.
				string googlePid = ProductsIDs.getStoreId(pid, ProductsIDs.GOOGLE_IDS);
				print("googlePid: "+googlePid);
				GoogleIAB.purchaseProduct(googlePid);
			}
				
		}
		else { 
			
			// The popup uses this script's HUD camera. The localized message is passed with the
			// method name destroyMessagePopupStoreKit and this object.
			PopupManager.instance.hudCam = this.hudCam;
			
			string youCannot = Localizer.getString("youHaveNoPermission");
			PopupManager.instance.showMessage(youCannot, "destroyMessagePopupStoreKit", this.gameObject, true);
		}
	}
	
	/// <summary>
	/// Only records or clears buyCallback under the same permission check as buyProduct; no store
	/// request is made.
	/// </summary>
	public void restoreTransactions(string callback, GameObject callbackTarget){		
		if(Configuration.AMAZON_BUILD ? (canMakePayments && productListReceived) : canMakePayments){
			
			if(!string.IsNullOrEmpty(callback) && callbackTarget != null)
				buyCallback = new Hashtable{{"callback", callback}, {"callbackTarget", callbackTarget}};
			else
				buyCallback = null;
		}
	}
	
	/*ios*/
	
	private void onIOSPurchaseCancelled(string error){
		Dictionary<string, string> flurryEvent = new Dictionary<string,string>();
		if(!Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.PURCHASE_CANCEL)){
			flurryEvent[FlurryEvents.BY_UNIQUE] = "Count";
			Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.PURCHASE_CANCEL, true);
		}else{
			flurryEvent[FlurryEvents.BY_SESSION] = "Count";
		}
	}
	
	private void onIOSPurchaseFailed(string error){
		print("onIOSPurchaseFailed: "+error);
	}
	
	private void onIOSRestoreTransactionsFinished(){
		print("onIOS Restore Transactions Finished");
	}
	
	private void onIOSRestoreTransactionsFailed(string error){
		print("onIOS Restore Transactions FAIL "+error);
	}
	
	/*common*/
	
	private IEnumerator sendReceiptToServer(string receipt){
		// On Amazon builds the receipt is wrapped as JSON with the stored user id and purchase
		// token, Base64-encoded and posted with the device's OpenUDID. On other builds url,
		// receipt and udid stay empty strings.
		print("sendReceiptToServer: "+receipt);
		
		string url = String.Empty;
		string rec = String.Empty;
		string udid = String.Empty;
		
		if(Configuration.AMAZON_BUILD){
			url = Configuration.PURCHASE_DATA_COLLECTION_URL_AMAZON;
			
			var recHash = new Hashtable();
            recHash["user"] = amazonUserId;
            recHash["purchaseToken"] = receipt;
			rec = Json.jsonEncode(recHash);
			rec = UtilsEx.ConvertStringToBase64(rec);
			print(rec);
			
			udid = OpenUdidAndroid.getOpenUDID();
		}
		
		WWWForm form = new WWWForm();
        form.AddField("udid", udid);
		form.AddField("receipt", rec);
		
		WWW w = new WWW(url, form);
        // Yields until the POST finishes. The response is only logged, so a failed upload does not
        // undo a purchase that was already applied.
        yield return w; 
		
        if (w.error != null) 
            print("ima error: " + w.error);
		else
            print("no error"); 
	}
	
	private IEnumerator sendReceiptToServerGoogle(GooglePurchase purchase){	
		string url = Configuration.PURCHASE_DATA_COLLECTION_URL_GOOGLE;
		
		string rec = String.Empty;
		string udid = OpenUdidAndroid.getOpenUDID();
		
		// Rebuilds the purchase data as JSON by string concatenation: string fields are quoted,
		// purchaseTime is written as a bare number and purchaseState is always 0.
		string signedDataJson = 
			"{\"orderId\":\""+purchase.orderId+"\","+
			"\"packageName\":\""+purchase.packageName+"\","+
			"\"productId\":\""+purchase.productId+"\","+
			"\"purchaseTime\":"+purchase.purchaseTime+","+
			"\"purchaseState\":0,"+
			"\"purchaseToken\":\""+purchase.purchaseToken+"\"}";
		
		// The server gets one Base64 string encoding signedData=<json>&signature=<signature>,
		// posted as the receipt field next to the udid.
		rec = "signedData="+signedDataJson+"&signature="+purchase.signature;
		rec = UtilsEx.ConvertStringToBase64(rec);
		
		WWWForm form = new WWWForm();
        form.AddField("udid", udid);
		form.AddField("receipt", rec);
		
		WWW w = new WWW(url, form);
        yield return w; 
		
        if (w.error != null) 
            print("ima error " + w.error);
		else
            print("no error"); 
	}
	
	/*google*/
	
	private void onGoogleBillingSupportedEvent(){
		// From here on buyProduct can proceed. The inventory query asks about every key of
		// GOOGLE_IDS, the store-side ids that proceedPurchase looks up.
		canMakePayments = true;
		
		List<string> keysArray = new List<string>();
		foreach(DictionaryEntry entrance in ProductsIDs.GOOGLE_IDS)
			keysArray.Add((string)entrance.Key);
		
		string[] productIdentifiers = keysArray.ToArray();
		GoogleIAB.queryInventory(productIdentifiers);
	}
	
	private void onGoogleBillingNotSupportedEvent(string error){
		print("billingNotSupportedEvent: "+error);
	}
	
	private void onGooglePurchaseSucceededEvent(GooglePurchase purchase){
		print("onGooglePurchaseSucceededEvent: "+purchase.ToString()+" purchase time: "+purchase.purchaseTime);
		
		// The product is applied first with quantity 1, then the receipt upload starts as a
		// coroutine on this object.
		purchaseSuccessfull(purchase.productId, 1);
		StartCoroutine(sendReceiptToServerGoogle(purchase));
	}
	
	private void onGooglePurchaseFailedEvent(string error){
		print("onGooglePurchaseFailedEvent "+error);
		// Hides the progress dialog that proceedPurchase would otherwise hide on success.
		EtceteraAndroid.hideProgressDialog();
	}	
	
	private void onGoogleQueryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus){
		print("onGoogleQueryInventorySucceededEvent");
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);
		
		// Each purchase still owned is replayed through purchaseSuccessfull, so a product such as
		// removeAds is applied again whenever the inventory is queried. This also runs the
		// milestone analytics and fires any stored buyCallback.
		foreach(GooglePurchase purchase in purchases)
			purchaseSuccessfull(purchase.productId, 1);
	}
	
	private void onGoogleQueryInventoryFailedEvent(string error){
		Debug.Log("onGoogleQueryInventoryFailedEvent: "+error);
	}
	
	private void onGoogleConsumePurchaseSucceededEvent(GooglePurchase purchase){
		print("onGoogleConsumePurchaseSucceededEvent: "+purchase.productId);
	}
	
	private void onGoogleConsumePurchaseFailedEvent(string error){
	}
	
	/*amazon*/
	
	private void onAmazonPurchaseFailedEvent(string reason){
		print("onAmazonPurchaseFailedEvent: "+reason);
		EtceteraAndroid.hideProgressDialog();
	}
	
	private void onAmazonSdkAvailableEvent(bool isTestMode){
		print("onAmazonSdkAvailableEvent: "+isTestMode);
		// Amazon's counterpart to the Google billing-supported event; on Amazon builds
		// productListReceived must also be true before buyProduct proceeds.
		canMakePayments = true;
	}
	
	private void onAmazonGetUserIdResponseEvent(string userId){
		amazonUserId = userId;
	}
	
	private void purchaseSuccessfull(string productId, int quantity){
		// TransactionOperations gets this HUD camera before the product is applied, and its
		// proceedPurchase hides the progress dialog.
		TransactionOperations.instance.hudCam = this.hudCam;
		TransactionOperations.instance.proceedPurchase(productId, quantity, buyCallback);
		// Analytics run only while the first or the second purchase milestone flag is still unset.
		if((!Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.FIRST_PURCHASE) ||
		    !Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.SECOND_PURCHASE))){ //check if milestone
			Dictionary<string, string> flurryEvent = new Dictionary<string,string>();
			
			// The seconds are put into buckets. For example, 90000 is not below 3600 or 86400 but
			// is below 172800, so it gives 1d-2d. Any value below 3600, negatives included, gives
			// < 1h.
			int secondsFromFirstPlay = (int)Configuration.timePurchase();
			string timeRange = null;
			if(secondsFromFirstPlay < 3600)
				timeRange = "< 1h";
			else if(secondsFromFirstPlay >= 3600 && secondsFromFirstPlay < 1*24*3600)
				timeRange = "1h-1d";
			else if(secondsFromFirstPlay >= 1*24*3600 && secondsFromFirstPlay < 2*24*3600)
				timeRange = "1d-2d";
			else if(secondsFromFirstPlay >= 2*24*3600 && secondsFromFirstPlay < 3*24*3600)
				timeRange = "2d-3d";
			else if(secondsFromFirstPlay >= 3*24*3600 && secondsFromFirstPlay < 5*24*3600)
				timeRange = "3d-5d";
			else if(secondsFromFirstPlay >= 5*24*3600 && secondsFromFirstPlay < 10*24*3600)
				timeRange = "5d-10d";
			else if(secondsFromFirstPlay >= 10*24*3600 && secondsFromFirstPlay < 15*24*3600)
				timeRange = "10d-15d";
			else if(secondsFromFirstPlay >= 15*24*3600 && secondsFromFirstPlay < 20*24*3600)
				timeRange = "15d-20d";
			else if(secondsFromFirstPlay >= 20*24*3600 && secondsFromFirstPlay < 30*24*3600)
				timeRange = "20d-30d";
			else if(secondsFromFirstPlay >= 30*24*3600 && secondsFromFirstPlay < 45*24*3600)
				timeRange = "30d-45d";
			else if(secondsFromFirstPlay >= 45*24*3600 && secondsFromFirstPlay < 60*24*3600)
				timeRange = "45d-60d";
			else if(secondsFromFirstPlay >= 60*24*3600)
				timeRange = "60d+";
			else
				timeRange = "error..";
			
			flurryEvent[FlurryEvents.BY_UNIQUE] = timeRange;
			// Only one milestone is logged per call: a call that sets the first flag stops there,
			// and the second milestone waits for a later purchase.
			if(!Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.FIRST_PURCHASE)){
				Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.FIRST_PURCHASE, true);
				FlurryAnalytics.logEvent(FlurryEvents.FIRST_PURCHASE, flurryEvent, false);
			}
			else if(!Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.SECOND_PURCHASE)){
				Configuration.flurryUnique(FlurryEvents.UNIQUE+FlurryEvents.SECOND_PURCHASE, true);
				FlurryAnalytics.logEvent(FlurryEvents.SECOND_PURCHASE, flurryEvent, false);
			}
		}
	}
	
	private void destroyMessagePopupStoreKit(){
		// Named in the showMessage call in buyProduct; clears all popup messages.
		PopupManager.instance.clearMessages();
	}
	
	public void OnDestroy(){
		// Mirrors Awake: Amazon builds attached no Google handlers, so there is nothing to detach.
		if(Configuration.AMAZON_BUILD)
			return;
		
		GoogleIABManager.billingSupportedEvent -= onGoogleBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= onGoogleBillingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= onGooglePurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= onGooglePurchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= onGoogleQueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= onGoogleQueryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= onGoogleConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= onGoogleConsumePurchaseFailedEvent;
		
		// Releases the Google billing service started by GoogleIAB.init in Awake.
		GoogleIAB.unbindService();
	}
}
