using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Registers In_App_items with Unity IAP and grants coins or ad removal when a purchase completes.
/// Store references are static, so they outlive this object, and later instances skip
/// initialisation.
/// </summary>
public class InAppPurchases : MonoBehaviour, IStoreListener
{
    #region Purchases
    public static string SKU_PURCHASE_CONSUMABLE_COINS_500 = "com.peltalor.bus.bike.driving.parking.500coins";
    public static string SKU_PURCHASE_CONSUMABLE_COINS_1500 = "com.peltalor.bus.bike.driving.parking.1500coins";
    public static string SKU_PURCHASE_CONSUMABLE_COINS_2500 = "com.peltalor.bus.bike.driving.parking.2500coins";
    public static string SKU_PURCHASE_NONCONSUMABLE_COINS_REMOVEADS = "com.peltalor.bus.bike.driving.parking.removeads";
    #endregion

    private static InAppPurchases instance;

    public GameObject RemoveAds;

    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Finds a scene instance on first use and caches it. It returns null if none exists.
    /// </summary>
    public static InAppPurchases Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(InAppPurchases)) as InAppPurchases;
            }

            return instance;
        }
    }

	void Start()
	{
        // Seeds RemoveAds with 0 so later reads find an explicit value.
        if (!PlayerPrefs.HasKey("RemoveAds"))
        {
            PlayerPrefs.SetInt("RemoveAds", 0);
        }
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
        
	}

	public void InitializePurchasing() 
	{
        // If we have already connected to Purchasing ...
        if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Add each configured product to sell / restore by way of its identifier and type.
        for (int i = 0; i < In_App_items.Length; i++)
        {
            // Items of any other type are not registered, so the store never offers them.
            if (In_App_items[i].Type == InAppItem.IAP_Type.Consumable)
            {
                Debug.Log("consumable : " + In_App_items[i].IAP_ID);
                builder.AddProduct(In_App_items[i].IAP_ID, ProductType.Consumable);
            }
            else if (In_App_items[i].Type == InAppItem.IAP_Type.Non_Consumable)
            {
                Debug.Log("non-consumable : " + In_App_items[i].IAP_ID);
                builder.AddProduct(In_App_items[i].IAP_ID, ProductType.NonConsumable);
            }
            else if (In_App_items[i].Type == InAppItem.IAP_Type.Subscription)
            {
                Debug.Log("subscription : " + In_App_items[i].IAP_ID);
                builder.AddProduct(In_App_items[i].IAP_ID, ProductType.Subscription);
            }
        }
       
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    public InAppItem[] In_App_items;


    private bool IsInitialized()
	{
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // --- Start --- //
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS");
        // IsInitialized needs both references, so both are assigned together here.
        m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
        // Every item whose IAP_ID matches exactly is credited, so a duplicate ID in In_App_items
        // rewards twice.
        for (int i = 0; i < In_App_items.Length; i++)
        {
            String productId = args.purchasedProduct.definition.id;

            if (String.Equals(productId, In_App_items[i].IAP_ID, StringComparison.Ordinal))
            {
                Debug.Log("*** Purchased + + + + + +  + : " + In_App_items[i].IAP_Title);

                // Two balances are raised. Rewarded_Coins goes to _DataManager, and the fixed SKUs
                // add their own amount to the CoinsController key. For example, the 500 SKU with
                // Rewarded_Coins 500 adds 500 to each.
                _DataManager.Instance.Coins += In_App_items[i].Rewarded_Coins;
                

                Debug.Log("+++++   " + args.purchasedProduct.definition.id);
                if (In_App_items[i].IAP_ID == SKU_PURCHASE_CONSUMABLE_COINS_500)
                {
                    PlayerPrefs.SetInt("CoinsController", PlayerPrefs.GetInt("CoinsController") + 500);
                }
                if (In_App_items[i].IAP_ID == SKU_PURCHASE_CONSUMABLE_COINS_1500)
                {
                    PlayerPrefs.SetInt("CoinsController", PlayerPrefs.GetInt("CoinsController") + 1500);
                }
                if (In_App_items[i].IAP_ID == SKU_PURCHASE_CONSUMABLE_COINS_2500)
                {
                    PlayerPrefs.SetInt("CoinsController", PlayerPrefs.GetInt("CoinsController") + 2500);
                }
                if (In_App_items[i].IAP_ID == SKU_PURCHASE_NONCONSUMABLE_COINS_REMOVEADS)
                {
                    PlayerPrefs.SetInt("RemoveAds", 1);
                }
            }
            else
            {
                Debug.Log(string.Format("Purchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }
        }

        // Saved once after all updates, so coins and RemoveAds persist together.
        PlayerPrefs.Save();

        // Complete tells the store the purchase is finished and is not redelivered, so all rewards
        // must be granted before this return.
        return PurchaseProcessingResult.Complete;
	}

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

    public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

    private void BuyProductID(string productId)
	{
        // If Purchasing has been initialized ...
        if (IsInitialized ())
		{
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else 
			{
				// ... report the product look-up failure situation  
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			Debug.Log ("BuyProductID FAIL. Not initialized.");
		}
	}

    /// <summary>
    /// itemNo indexes In_App_items directly. An out-of-range value throws IndexOutOfRangeException.
    /// </summary>
    public void BuyItem(int itemNo) 
	{
        Debug.Log("asasaasasasa");
        Debug.Log(In_App_items[itemNo].IAP_ID);
        BuyProductID(In_App_items[itemNo].IAP_ID);

	}

	public void Update()
	{

    }

    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
