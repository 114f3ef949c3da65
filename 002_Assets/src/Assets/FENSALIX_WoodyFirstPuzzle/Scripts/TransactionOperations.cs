/*
 * Applies a purchased product to the game. proceedPurchase, called by StoreKitOperations for each
 * successful or restored purchase, maps the store product id to an internal id, unlocks the
 * product and then hides the Android progress dialog. If a buy callback was stored, it is sent to
 * its target.
 */
using UnityEngine;
using System;
using System.Collections;

using Prime31;

[System.Serializable]
public class TransactionOperations : MonoBehaviour
{	
	public Camera hudCam;
	
	static public TransactionOperations instance;
	
	public void Awake(){
		if(instance){
			print("Only one instance of the TransactionOperations script in a scene is allowed");
		}
		else{
			instance = this;
		}
	}
	
	public void proceedPurchase(string productId, int quantity, Hashtable buyCallback){
		// A store id missing from the table gives null through as string, which matches no case,
		// so only the dialog is hidden.
		string valueId = Configuration.AMAZON_BUILD ? ProductsIDs.AMAZON_IDS[productId] as string : ProductsIDs.GOOGLE_IDS[productId] as string;
		
		switch(valueId){
			case "removeAds":
				purchaseOthers(valueId, buyCallback, productId);
				break;
		}
		EtceteraAndroid.hideProgressDialog();
	}
	
	private void purchaseOthers(string valueId, Hashtable buyCallback, string productId){
			print("purchaseOthers: "+valueId);
		switch(valueId){
			case "removeAds":
				Configuration.adsRemoved(true);
				break;
		}
		
		if(buyCallback!=null){
			GameObject callbackTarget = buyCallback["callbackTarget"] as GameObject;
			// DontRequireReceiver lets a target without the named method ignore the message
			// instead of logging an error.
			callbackTarget.SendMessage(buyCallback["callback"] as string, null, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void destroyMessagePopupTransactions(){
		PopupManager.instance.clearMessages();
	}
}
