    /*
     * Sells consumable store products through Unity IAP and passes each completed purchase to the
     * rest of the game through shared global fields. A lazily created singleton registers every
     * product once. BuyIAPItem stores the requested item type and shop index and opens a
     * confirmation popup, and only the confirm callback maps that type to a product id and starts
     * the purchase. Unity IAP then calls ProcessPurchase, which pulls the token out of the receipt
     * and writes the amount, product id and token into S01_GLOBAL_OBJECT. Initialize must finish
     * successfully before buying; until then BuyProductID does nothing.
     */
    using System;
    using System.Collections.Generic;
    using UnityEngine;
	using UnityEngine.Purchasing;


	public class IAPManager : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Each id serves as both the product id and its Google Play store id in InitializePurchasing,
	/// and ProcessPurchase matches it with an ordinal, case-sensitive comparison, so it must match
	/// the store listing exactly.
	/// </summary>
	public static string productID_100		= "goldmoney_100";
	public static string productID_400		= "goldmoney_400";
	public static string productID_1300		= "goldmoney_1300";
	public static string productID_2200		= "goldmoney_2200";
	public static string productID_4500		= "goldmoney_4500";

	public static string productID_PremiumDungeon_100 = "dtime_100";
	public static string productID_PremiumDungeon_200 = "dtime_200";
	public static string productID_PremiumDungeon_300 = "dtime_300";

	public static string productID_DungeonTime_10 = "ddate_10";
	public static string productID_DungeonTime_20 = "ddate_20";
	public static string productID_DungeonTime_30 = "ddate_30";

	public static string productID_DAILY_GOLD		= "daygold";

	private static IAPManager mInstance = null;
	/// <summary>
	/// On first access, creates an "IAP_MANAGER" GameObject and keeps it across scene loads, so
	/// store callbacks still reach it after a scene change; later accesses return the same
	/// component.
	/// </summary>
	public static IAPManager Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject IAPgo = new GameObject("IAP_MANAGER");
				mInstance = IAPgo.AddComponent(typeof(IAPManager)) as IAPManager;
				DontDestroyOnLoad(mInstance);
			}
			return mInstance;
		}
	}

	/// <summary>
	/// Static, set only by OnInitialized; both must be non-null before any purchase can start.
	/// </summary>
	private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

	/// <summary>
	/// Set by BuyIAPItem and read by the confirm callback; -1 means no pending selection.
	/// </summary>
	public int			CurrBuyItemType;
	public int			CurrBuyItemShopIndex;


	/// <summary>
	/// Clears the pending selection and starts store setup only while no controller is stored;
	/// OnInitializeFailed calls this again, so a failed setup is retried with the same products.
	/// </summary>
	public void Initialize(){
		CurrBuyItemType      = -1;
		CurrBuyItemShopIndex = -1;
		if(m_StoreController == null){
			this.InitializePurchasing();
		}
	}
		
    public void InitializePurchasing() 
    {
        // Stops products from being registered a second time once setup has succeeded.
        if (IsInitialized())
        {
            return;
        }
        // Every product is consumable, so the same id can be bought again after its purchase is
        // completed.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(productID_100, ProductType.Consumable, new IDs()
        {                
            { productID_100, "GooglePlay" },   
        });
		builder.AddProduct(productID_400, ProductType.Consumable, new IDs()
		{
			{ productID_400, "GooglePlay" },
		});
		builder.AddProduct(productID_1300, ProductType.Consumable, new IDs()
		{
			{ productID_1300, "GooglePlay" },
		});
		builder.AddProduct(productID_2200, ProductType.Consumable, new IDs()
		{
			{ productID_2200, "GooglePlay" },
		});
		builder.AddProduct(productID_4500, ProductType.Consumable, new IDs()
		{
			{ productID_4500, "GooglePlay" },
		});

		builder.AddProduct(productID_PremiumDungeon_100, ProductType.Consumable, new IDs()
		{
			{ productID_PremiumDungeon_100, "GooglePlay" },
		});
		builder.AddProduct(productID_PremiumDungeon_200, ProductType.Consumable, new IDs()
		{
			{ productID_PremiumDungeon_200, "GooglePlay" },
		});
		builder.AddProduct(productID_PremiumDungeon_300, ProductType.Consumable, new IDs()
		{
			{ productID_PremiumDungeon_300, "GooglePlay" },
		});

		builder.AddProduct(productID_DungeonTime_10, ProductType.Consumable, new IDs()
		{
			{ productID_DungeonTime_10, "GooglePlay" },
		});
		builder.AddProduct(productID_DungeonTime_20, ProductType.Consumable, new IDs()
		{
			{ productID_DungeonTime_20, "GooglePlay" },
		});
		builder.AddProduct(productID_DungeonTime_30, ProductType.Consumable, new IDs()
		{
			{ productID_DungeonTime_30, "GooglePlay" },
		});

		builder.AddProduct(productID_DAILY_GOLD, ProductType.Consumable, new IDs()
		{
			{ productID_DAILY_GOLD, "GooglePlay" },
		});




        // Setup is asynchronous: the result comes later through OnInitialized or
        // OnInitializeFailed, and until then IsInitialized is false and buy requests are dropped.
        UnityPurchasing.Initialize(this,builder);
    }

    private bool IsInitialized() {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

	public void BuyIAPItem(int itemType, int shopItemIndex){
		// Only a negative global amount lets a new purchase proceed; ProcessPurchase writes zero
		// or more for every recognised purchase (400 for goldmoney_400, 0 for dungeon products),
		// and while that value stays, the call returns without changing the selection or showing a
		// popup.
		if(S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE >= 0) return;

		CurrBuyItemType			= itemType;
		CurrBuyItemShopIndex	= shopItemIndex;

		// 인앱 구매하기 전에 항상 최종 구매 확인 팝업을 생성 >> 구매 실패로 인한 중복구매 문제 해결
		if (null != UIController.Instance)
		{
			// Nothing is bought here; the purchase waits for the player's choice, and without a
			// UIController no popup appears, so the purchase never starts.
			UIController.Instance.SetActiveBuyGoldMoneyConfirmPopup (CurrBuyItemType, CurrBuyItemShopIndex, onConfirmBuyGoldCallback, onCancelBuyGoldCallback);
		}
	}

	public void Reset(){
		CurrBuyItemType = -1;
		CurrBuyItemShopIndex = -1;
	}

	#region buy gold money >>

	private void onConfirmBuyGoldCallback (){
		// Type 0-4 are gold packs, 5-7 premium dungeon, 8-10 dungeon time and 11 daily gold; for
		// example, type 2 buys goldmoney_1300. Any other value, including -1 after Reset, buys
		// nothing, but the popup is still cleared and the selection is not reset.
		switch(CurrBuyItemType){
		case 0:
			BuyProductID(productID_100);
			break;
		case 1:
			BuyProductID(productID_400);
			break;
		case 2:
			BuyProductID(productID_1300);
			break;
		case 3:
			BuyProductID(productID_2200);
			break;
		case 4:
			BuyProductID(productID_4500);
			break;

		case 5:
			BuyProductID(productID_PremiumDungeon_100);
			break;
		case 6:
			BuyProductID(productID_PremiumDungeon_200);
			break;
		case 7:
			BuyProductID(productID_PremiumDungeon_300);
			break;

		case 8:
			BuyProductID(productID_DungeonTime_10);
			break;
		case 9:
			BuyProductID(productID_DungeonTime_20);
			break;
		case 10:
			BuyProductID(productID_DungeonTime_30);
			break;

		case 11:
			BuyProductID(productID_DAILY_GOLD);
			break;
		}

		// jira 958 인앱 결제에서 결제 성공이 되어도 컨펌 팝업창이 사라지지 않는 버그 해결
		if (null != UIController.Instance) {
			UIController.Instance.ClearPopup();
		}
	}

	private void onCancelBuyGoldCallback(){
		// Clears the selection before closing the popup, so a later confirm cannot buy the
		// cancelled item.
		Reset();
		if (null != UIController.Instance) {
			UIController.Instance.ClearPopup ();
		}
	}
	#endregion buy gold money <<


	void BuyProductID(string productId)
    {
        // Returns silently when the store isn't ready, the id is unknown to the controller, or the
        // product isn't available to purchase; no failure popup is shown in those cases.
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Storing both references is what makes IsInitialized true and lets buys go through.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Retries through Initialize, which also clears any pending selection.
        Initialize();
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // When the device state isn't 1, the purchase is completed without recording anything.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE != 1) {
            return PurchaseProcessingResult.Complete;
        }

        
        // Read before product matching; stays empty when the receipt doesn't parse into a
        // dictionary.
        string purchaseToken = getPurchaseToken(args);


        // Each branch records only when the network object exists and the token is non-empty;
        // otherwise the purchase is still completed with nothing recorded. Gold packs record the
        // amount in their id, e.g. goldmoney_1300 records 1300.
        if (string.Equals(args.purchasedProduct.definition.id, productID_100, StringComparison.Ordinal)) {

            if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
             
                S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 100;
                S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
                S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;


			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_400, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 400;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_1300, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 1300;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_2200, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 2200;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_4500, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 4500;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		// 던전 / 일정 시간 구매
		else if (string.Equals(args.purchasedProduct.definition.id, productID_PremiumDungeon_100, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				// Non-gold products all record amount 0, so the stored product id alone tells them
				// apart.
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_PremiumDungeon_200, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}
		else if (string.Equals(args.purchasedProduct.definition.id, productID_PremiumDungeon_300, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_DungeonTime_10, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_DungeonTime_20, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}


		else if (string.Equals(args.purchasedProduct.definition.id, productID_DungeonTime_30, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {
				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else if (string.Equals(args.purchasedProduct.definition.id, productID_DAILY_GOLD, StringComparison.Ordinal)) {

			if (null != S02_NETWORK_OBJECT.Instance && !String.IsNullOrEmpty(purchaseToken)) {

				S01_GLOBAL_OBJECT.Instance.mBUY_GOLD_MONEY_SIZE = 0;
				S01_GLOBAL_OBJECT.Instance.mBUY_PRODUCT_ID = args.purchasedProduct.definition.id;
				S01_GLOBAL_OBJECT.Instance.mBUY_PURCHASE_TOKEN = purchaseToken;
			}
		}

		else {
			// 인앱 결제 실패
			if (null != UIController.Instance) {
				// A product id that matches no registered product shows the failure popup with
				// code 2.
				UIController.Instance.SetActiveGoldBuyFailedResultPopup (2, OnPurchaseFailConfirmCallback);
			}
		}

        // Every path, including those that recorded nothing, tells Unity IAP the purchase is
        // finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
		if (null != UIController.Instance) {
			// The failure reason's enum value becomes the popup code, the same popup
			// ProcessPurchase opens with code 2.
			UIController.Instance.SetActiveGoldBuyFailedResultPopup ((int)failureReason, OnPurchaseFailConfirmCallback);
		}
		Debug.Log($"OnPurchaseFailed: FAIL. Product: '{product.definition.storeSpecificId}', PurchaseFailureReason: {failureReason}");
    }

	/// <summary>
	/// Only closes the popup; the stored selection is left as it was.
	/// </summary>
	private void OnPurchaseFailConfirmCallback(){
		if (null != UIController.Instance) {
			UIController.Instance.ClearPopup ();
		}
	}

    /// <summary>
    /// JSON 결과 값중 "purchaseToken" 값만 추출 
    /// </summary>
    private string getPurchaseToken(PurchaseEventArgs args) {

        string purchaseToken = string.Empty;
        // The receipt is nested JSON: the outer object's "Payload" string is JSON whose "json"
        // string is JSON again, and that innermost object holds "purchaseToken", so three parses
        // are needed.
        var dict = MiniJson.Deserialize(args.purchasedProduct.receipt) as Dictionary<string, object>;
        if (dict != null) {

            var payload = (string)dict["Payload"];

            if (payload != null) {

                var json = (string)((Dictionary<string, object>)MiniJson.Deserialize(payload))["json"];

                if (json != null) {
                    purchaseToken = (string)((Dictionary<string, object>)MiniJson.Deserialize(json))["purchaseToken"];
                }
            }
        }

        return purchaseToken;
    }
}
