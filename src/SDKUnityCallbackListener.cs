/*
 * Handles the payment SDK's JSON callbacks and turns completed purchases into coins. onSuccessful
 * reads the type field. An init response marks the SDK ready and stores localized pack prices
 * through storeLocalizedValues. A pay response reads the product from a nested JSON string and
 * passes its id to ProcessPurchase, which adds coins to the profile. onErrorResponse shows the raw
 * JSON as a toast, and showToast displays text through Android's Toast class.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Source.Controller.Managers;
using System;
using Prime31;

public class SDKUnityCallbackListener : MonoBehaviour {
	
	// for payment
	public string productID;
	private int amountToAdd;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void onSuccessful(string jsonString){
		Debug.Log ("Calling from android onSuccessful callback result:" + jsonString);

		Dictionary<string, object> dict = MiniJSON.Json.Deserialize (jsonString) as Dictionary<string, object>;

		if (dict.ContainsKey( Response.TYPE )) {
			// MiniJSON returns whole numbers as long, so the value is unboxed as long before it is
			// compared with the response type constants.
			long type = (long)dict[ Response.TYPE ];

			if (type == Response.LISTENER_TYPE_INIT) {

				GameConstants.is9GamesInit = true;
                storeLocalizedValues();
				showToast("Init Success!");

            }

			if(type == Response.LISTENER_TYPE_PAY){

				showToast("Pay Success!");
				
				if( dict.ContainsKey( Response.DATA ) ){
					// The data field is itself a JSON string and needs a second Deserialize.
					string dataObject = (string)dict[ Response.DATA ];
					
					Dictionary<string,object> dataDict = MiniJSON.Json.Deserialize( dataObject ) as Dictionary<string,object>;
					
					string productName = (string)dataDict[ PayResponse.PRO_NAME ];
					productID = (string)dataDict[ PayResponse.PRO_ID ];
					SDKGameDemo.purchased =  SDKGameDemo.purchased + productName+"\n";

                }
				// This runs even when there is no data field, and then uses whatever productID
				// held before.
				ProcessPurchase(productID);
            }
		}
	}

    private void storeLocalizedValues()
    {
        List<Product> products = SDKUnityCore.getProductList ();

		// The first product's currency is used for every price, so the list must not be empty. For
		// example, currencyId INR becomes "INR " with a space, matches the check below and turns
		// into "Rs ", giving "Rs 50" for a price of 50.
		string localCurrency = products [0].currencyId + " ";

		Debug.Log("LOCALIZED"+products[0].rate+" "+products[0].currencyId);
		

		if (localCurrency.Contains ("INR")) {
			localCurrency = "Rs ";
		}
	
        foreach(Product p in products)
        {
			
			// Prices are matched by exact product name; a product with any other name sets
			// nothing.
			if (p.name == "Pack of 850 coins")
				GameConstants.CoinPack_1_Price = localCurrency + p.price;
			if (p.name == "Pack of 2100 coins")
				GameConstants.CoinPack_2_Price = localCurrency + p.price;
			if (p.name == "Pack of 5100 coins")
				GameConstants.CoinPack_3_Price = localCurrency + p.price;

			Debug.Log("LOCALIZED CURRENCY"+GameConstants.CoinPack_1_Price+GameConstants.CoinPack_2_Price+GameConstants.CoinPack_3_Price);
        }
    }


	public void ProcessPurchase(string productIdentifier)
	{
		Debug.Log ("abcxyz" + productIdentifier);
		if (productIdentifier == GameConstants.IAP_COIN_PACK_1)
		{
			// Make AdX GA Call
			GAHelper.LogEvent("Buy Coin Pack 1", "No of Coins", Assets.Source.DataControl.Profile.ProfileDataContainer.instance.getUserCash().ToString());

			// Pack 1 adds the CoinPack_2 amount, pack 2 adds CoinPack_3 and pack 3 adds
			// CoinPack_4; an unknown identifier adds nothing.
			amountToAdd = GameConstants.CoinPack_2;
			Assets.Source.DataControl.Profile.ProfileDataContainer.instance.addUserCash(amountToAdd);
		}
		else if (productIdentifier == GameConstants.IAP_COIN_PACK_2)
		{
			// Make AdX GA Call
			GAHelper.LogEvent("Buy Coin Pack 2", "No of Coins", Assets.Source.DataControl.Profile.ProfileDataContainer.instance.getUserCash().ToString());

			amountToAdd = GameConstants.CoinPack_3;
			Assets.Source.DataControl.Profile.ProfileDataContainer.instance.addUserCash(amountToAdd);
		}
		
		else if (productIdentifier == GameConstants.IAP_COIN_PACK_3)
		{
			// Make AdX GA Call
			GAHelper.LogEvent("Buy Coin Pack 3", "No of Coins", Assets.Source.DataControl.Profile.ProfileDataContainer.instance.getUserCash().ToString());
			
			amountToAdd = GameConstants.CoinPack_4;
			Assets.Source.DataControl.Profile.ProfileDataContainer.instance.addUserCash(amountToAdd);
		}
	}

	private void onErrorResponse(string jsonString){
		Debug.Log ("Calling from android onErrorResponse callback result:" + jsonString);
		showToast (jsonString);
	}

	public void showToast(string msg)  
	{  
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject mContext = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// The toast is created on the activity's UI thread, as Android requires, rather than on
		// Unity's thread; duration 1 is Android's long toast length.
		mContext.Call("runOnUiThread", new AndroidJavaRunnable(() =>
		                                                       {
			using(AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast")) {
				AndroidJavaObject toastobject = toast.CallStatic<AndroidJavaObject>("makeText", mContext, msg, 1);  
				toastobject.Call("show");
			}
		})); 
	}  
}
