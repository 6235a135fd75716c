using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System.Linq;

public class IAPPersistentObject : MonoBehaviour
{
    public string[] googleIABProductIDs; // establish the product IDs here (which you get by creating products @ play store)
    public string[] iTunesProductIDs; // establish the product IDs here (which you get by creating product @ iTC); not using this variable really ...
    public string[] amazonProductIDs; // establish the product IDs here (which you get by registering products with AmazonIAP.initiateItemDataRequest() )

    // store the key here, for play store IAB. this is the base64 public key which you get from the gplay console for your app.
    public string googleBase64Key = string.Empty;

    bool billingIsSupported = false;

    void Start()
    {

        DontDestroyOnLoad(this.gameObject); // establish an IAPPersistent object, persist it so that it survives scene loads.

        if (PlayerPrefs.GetString("appstore") == "google") // if the appstore is @ google play,
        {
            GoogleIAB.init(googleBase64Key); // initialize google play IAP.
        }
        else if (PlayerPrefs.GetString("appstore") == "amazon") // if the appstore is @ amazon,
        {

            Invoke("GetListOfSKUsFromAmazonServer", 5f); // wait 5 seconds and then get the SKUs ( update the list of SKUs according to the products avaliable for purchase in the store )
        }
    }

    void OnEnable()
    {
        // google >>>>>>

        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

        // amazon >>>>>>

        AmazonIAPManager.itemDataRequestFailedEvent += itemDataRequestFailedEvent;
        AmazonIAPManager.itemDataRequestFinishedEvent += itemDataRequestFinishedEvent;
        AmazonIAPManager.purchaseFailedEvent += purchaseFailedEvent_amazon;
        AmazonIAPManager.purchaseSuccessfulEvent += purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent += purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent += purchaseUpdatesRequestSuccessfulEvent;
        AmazonIAPManager.onSdkAvailableEvent += onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent += onGetUserIdResponseEvent;

    }

    void OnDisable()
    {
        // google >>>>>>

        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;

        // amazon >>>>>>

        AmazonIAPManager.itemDataRequestFailedEvent -= itemDataRequestFailedEvent;
        AmazonIAPManager.itemDataRequestFinishedEvent -= itemDataRequestFinishedEvent;
        AmazonIAPManager.purchaseFailedEvent -= purchaseFailedEvent_amazon;
        AmazonIAPManager.purchaseSuccessfulEvent -= purchaseSuccessfulEvent;
        AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= purchaseUpdatesRequestFailedEvent;
        AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent -= purchaseUpdatesRequestSuccessfulEvent;
        AmazonIAPManager.onSdkAvailableEvent -= onSdkAvailableEvent;
        AmazonIAPManager.onGetUserIdResponseEvent -= onGetUserIdResponseEvent;
    }

    void TryToConsumeProduct(string productIDIN) // get a product ID when this method gets passed here as a message send, then attempt to purchase the product. 
    {
        Debug.Log("############" + productIDIN);
        if (PlayerPrefs.GetString("appstore") == "amazon") // if the appstore is amazon, then attempt to purchase the product offer from Amazon.
        {
            Debug.Log("Amazon purchase");
            AmazonIAP.initiatePurchaseRequest(productIDIN);
        }
        else if (PlayerPrefs.GetString("appstore") == "google") // if the appstore is google play, then attempt to purchase the product offer from Google Play.
        {
            Debug.Log("Google purchase");
            GoogleIAB.purchaseProduct(productIDIN);
            GoogleIAB.consumeProduct(productIDIN);
        }
    }
	
    void TryToRestorePurchases()
    {
        Debug.Log("TryToRestorePurchases() called");
       
    }
	
	
	
    void billingSupportedEvent() // when billing is supported, query the inventory of the product IDs.
    {
        Debug.Log("######################### billingSupportedEvent");
        billingIsSupported = true;

        GoogleIAB.queryInventory(googleIABProductIDs);
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("######################## billingNotSupportedEvent: " + error);
        billingIsSupported = false;
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("################# queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("########################## purchaseSucceededEvent: " + purchase);
        DoPurchaseSuccessfulImplementation(purchase.productId);


    }

    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + response);
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        DoPurchaseSuccessfulImplementation(purchase.productId);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }


    void GetListOfSKUsFromAmazonServer()
    {
        AmazonIAP.initiateItemDataRequest(amazonProductIDs);
    }
    
    void itemDataRequestFailedEvent()
    {
        Debug.Log ("############# itemDataRequestFailedEvent() called");
        AmazonIAP.Log( "itemDataRequestFailedEvent" );
    }
    
    void itemDataRequestFinishedEvent( List<string> unavailableSkus, List<AmazonItem> availableItems )
    {
        Debug.Log ("############# itemDataRequestFinishedEvent() called");
        AmazonIAP.Log( "itemDataRequestFinishedEvent. unavailable skus: " + unavailableSkus.Count + ", avaiable items: " + availableItems.Count );
        
    }

    void purchaseFailedEvent_amazon( string reason )
    {
        AmazonIAP.Log( "purchaseFailedEvent: " + reason );
		
		DoThingsWhenIAPUnsuccessfulOrCancelled();
    }
    
    void purchaseSuccessfulEvent( AmazonReceipt receipt )
    {
        AmazonIAP.Log( "purchaseSuccessfulEvent: " + receipt );
		
		DoPurchaseSuccessfulImplementation(receipt.sku);
    }

    void purchaseUpdatesRequestFailedEvent()
    {
        AmazonIAP.Log( "purchaseUpdatesRequestFailedEvent" );
    }
    
    void purchaseUpdatesRequestSuccessfulEvent( List<string> revokedSkus, List<AmazonReceipt> receipts )
    {
        AmazonIAP.Log( "purchaseUpdatesRequestSuccessfulEvent. revoked skus: " + revokedSkus.Count );
        foreach( var receipt in receipts )
        {
            AmazonIAP.Log(receipt.ToString());
        }
    }
    
    void onSdkAvailableEvent( bool isTestMode )
    {
        AmazonIAP.Log("################### onSdkAvailableEvent. isTestMode: " + isTestMode);
    }
    
    void onGetUserIdResponseEvent( string userId )
    {
        AmazonIAP.Log("onGetUserIdResponseEvent: " + userId);
    }






    // helper methods >>>>
	
	
	void DoPurchaseSuccessfulImplementation(string productIDIN)
	{
		// handling all events of the game when a purchase is successful happens here:		
        PlayerPrefs.SetInt("playerMadeAPurchase", 1);


        if (productIDIN == "coinpack") {

            PlayerPrefs.SetInt("stars", PlayerPrefs.GetInt("stars") + 300);
        }



    }

	void DoThingsWhenIAPUnsuccessfulOrCancelled()
	{
		// handling all events of the game when a IAP is unsuccessful or cancelled:
        

	}

}
