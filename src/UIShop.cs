/*
 * Shop panel that switches between a title view, a silver shop built into this object, and gold
 * and event shop panels loaded from prefabs on first use. ActivateUI clears the silver list and
 * requests silver data, and UpdateShopSilverItemResetData takes the silver items in, selects the
 * default silver tab and finishes activation. Meanwhile the UI_SHOP_SILVER_INFO broadcast makes
 * Server_SilverInfo request gold data, which Server_GoldInfo splits into gold and event lists for
 * the sub-panels. currShopActiveType decides which tab sprite array the tab helpers touch, so it
 * must be set before they run. Initialize must come first because reset creates the item lists.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

public class UIShop : UIObj 
{
    /// <summary>
    /// Tab highlight sprites and labels for the silver and gold layouts; setSelectMenuTabSpr
    /// chooses between the sprite arrays by currShopActiveType.
    /// </summary>
    public UISprite[] SelectMenuTabSpr;
    public UISprite[] SelectMenuTabSpr_Gold;
    public UILabel[] SelectMenuTabLabel;
    public UILabel[] SelectMenuTabLabel_Gold;

    /// <summary>
    /// The sub-data that the tab handlers forward to; OnClickSilverShop points it at
    /// silverItemSubData.
    /// </summary>
    public UIShopItemSubData SelectItemSubData;
    public UIShopItemSubData silverItemSubData;
    public UIShopItemSubData goldItemSubData;
    public UIShop_SellInfo uiShopSellInfo;
    public UIShop_BuyInfo UIBuyInfo;
    public UIShopSilverBuyPopup BuyInfo;
    public UIEquipmentInfo_new EquipInfo;
    public UIInven_Calculater CalculaterInfo;

    public GameObject Obj_SilverShop;
    public GameObject Obj_ShopTitle;

    /// <summary>
    /// Both stay null until the matching button first loads the prefab; later clicks reuse the same
    /// instance.
    /// </summary>
    private UIShop_Gold gold_shop = null;
    private UIShop_Event event_shop = null;

    /// <summary>
    /// Layout code compared with the UIShopPopup shop types; it picks the tab arrays and decides
    /// what each tab handler does.
    /// </summary>
    private int currShopActiveType;
    private bool isNetComm;
    
    /// <summary>
    /// Created by reset, so the count and getter methods need Initialize to have run. This gold
    /// list only ever holds placeholders and is separate from listGoldshopItem.
    /// </summary>
    private List<SHOP_SILVER_FACTOR> silverShopItemLists;
    private List<SHOP_SILVER_FACTOR> goldShopItemLists;

    private List<SHOP_GOLD_FACTOR> listGoldshopItem = new List<SHOP_GOLD_FACTOR>();
    private List<SHOP_GOLD_FACTOR> listEventshopItem = new List<SHOP_GOLD_FACTOR>();

    /// <summary>
    /// Returns the live list, which Server_GoldInfo clears and refills in place; reset swaps in a
    /// new list, so a reference kept from before a reset no longer updates.
    /// </summary>
    public List<SHOP_GOLD_FACTOR> ListGoldShopItem
    {
        get
        {
            return listGoldshopItem;
        }
    }

    public List<SHOP_GOLD_FACTOR> ListEventShopItem
    {
        get
        {
            return listEventshopItem;
        }
    }


    //------------------------------------------------------------------------------------------------------------
    private void OnEnable()
    {
        BroadCastMessenger.AddListener(BroadCastType.UI_SHOP_SILVER_INFO
			                               , new PCallback(Server_SilverInfo));

        BroadCastMessenger<G_SHOP_GOLD_INFO>.AddListener(BroadCastType.SHOP_GOLD_INFO
			                               , new PCallback<G_SHOP_GOLD_INFO>(Server_GoldInfo));
    }

    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener(BroadCastType.UI_SHOP_SILVER_INFO, new PCallback(Server_SilverInfo));
        BroadCastMessenger<G_SHOP_GOLD_INFO>.RemoveListener(BroadCastType.SHOP_GOLD_INFO
                                       , new PCallback<G_SHOP_GOLD_INFO>(Server_GoldInfo));
    }

    //------------------------------------------------------------------------------------------------------------
    public void OnClickShopEquipment()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (currShopActiveType == 0)
        {
            setActiveSelectBgSpr(0);
            if (null != SelectItemSubData)
            {
                SelectItemSubData.DefaultSelectedShopMenu(0, 0, currShopActiveType);
            }
        }
    }

    //------------------------------------------------------------------------------------------------------------
    public void OnClickShopWeapon()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (currShopActiveType == 0)
        {
            setActiveSelectBgSpr(1);
            if (null != SelectItemSubData)
            {
                SelectItemSubData.DefaultSelectedShopMenu(1, 3, currShopActiveType);
            }
        }
    }

    //------------------------------------------------------------------------------------------------------------
    public void OnClickShopPotion()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (currShopActiveType == 0)
        {
            setActiveSelectBgSpr(2);
            if (null != SelectItemSubData)
            {
                SelectItemSubData.DefaultSelectedShopMenu(2, 6, currShopActiveType);
            }
        }
        else if (currShopActiveType == 1)
        {
            setActiveSelectBgSpr(0);
            if (null != SelectItemSubData)
            {
                SelectItemSubData.DefaultSelectedShopMenu(0, 0, currShopActiveType);
            }
        }
    }

    //------------------------------------------------------------------------------------------------------------
    public void OnClickShopEtc()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (currShopActiveType == 0)
        {
            setActiveSelectBgSpr(3);
            if (null != SelectItemSubData)
            {
                SelectItemSubData.DefaultSelectedShopMenu(3, 7, currShopActiveType);
            }
        }
    }

    //------------------------------------------------------------------------------------------------------------
    public void UpdateShopSilverItemResetData(G_SHOP_SILVER_INFO shopSilverInfo)
	{
		isNetComm = false;
		
		for (int Count = 0; Count < shopSilverInfo.mShopSilverInfo.Length; Count++)
		{
			if (!silverShopItemLists.Contains(shopSilverInfo.mShopSilverInfo[Count]))
			{
				silverShopItemLists.Add(shopSilverInfo.mShopSilverInfo[Count]);
			}
		}

        if(null != goldShopItemLists)
        {
            // The gold list is rebuilt on every call as five placeholders with item index 1 and
            // shop indices 0 to 4, so GetGoldShopItemCnt then reports 5.
            goldShopItemLists.Clear();

            for (int Count = 0; Count < 5; Count++)
            {
                SHOP_SILVER_FACTOR tempInfo = new SHOP_SILVER_FACTOR();
                tempInfo.mItemIndex = 1;
                tempInfo.mShopIndex = Count;
                tempInfo.mShopType = 0;

                goldShopItemLists.Add(tempInfo);
            }
        }

		onSelectSilverShopTab();

		BuyInfo.gameObject.SetActive(false);
		
		// Calling base.ActivateUI rather than ActivateUI skips this class's override, which would
		// clear the silver list just filled and send another request.
		base.ActivateUI();
	}
	
	//------------------------------------------------------------------------------------------------------------
	public int GetSilverShopItemCnt()
	{
		return silverShopItemLists.Count;
	}

    //------------------------------------------------------------------------------------------------------------
    public int GetGoldShopItemCnt()
    {
        return goldShopItemLists.Count;
    }
	
	//------------------------------------------------------------------------------------------------------------
	public int GetCurrActiveShopType()
	{
		return currShopActiveType;
	}
	
	//------------------------------------------------------------------------------------------------------------
	public SHOP_SILVER_FACTOR GetSilverShopItem(int index)
	{
		SHOP_SILVER_FACTOR tempInfo = new SHOP_SILVER_FACTOR();
		tempInfo.mItemIndex = 0;
		tempInfo.mShopIndex = 0;
		tempInfo.mShopType = 0;
		
		if (index < 0)
		{
			return tempInfo;
		}
		
		if (index >= silverShopItemLists.Count)
		{
			return tempInfo;
		}
		
		return silverShopItemLists[index];
	}

    //------------------------------------------------------------------------------------------------------------
    public SHOP_SILVER_FACTOR GetGoldShopItem(int index)
    {
        SHOP_SILVER_FACTOR tempInfo = new SHOP_SILVER_FACTOR();

        tempInfo.mItemIndex = 0;
        tempInfo.mShopIndex = 0;
        tempInfo.mShopType = 0;

        if (index < 0)
        {
            return tempInfo;
        }

        if (index >= goldShopItemLists.Count)
        {
            return tempInfo;
        }

        return goldShopItemLists[index];
    }
	
	//------------------------------------------------------------------------------------------------------------
	public void OnCurrSelectShopItem(int currItemIndex, UIAtlas atlas)
	{
		// Only the item index reaches the buy popup.
		BuyInfo.ActivatePopup(currItemIndex);
	}
	
	//------------------------------------------------------------------------------------------------------------
	public void UpdataShopLists()
	{
		ActivateUI();
		
		if (null != uiShopSellInfo)
		{
			uiShopSellInfo.SetAcivateBoxColliderEnable(true);
		}
	}
	
	//------------------------------------------------------------------------------------------------------------
	public void Reset()
	{
		if (null != uiShopSellInfo)
		{
			uiShopSellInfo.SetAcivateBoxColliderEnable(true);
		}
	}
	
	#region Override Function
	
	//------------------------------------------------------------------------------------------------------------
	public override void Initialize(int depth)
	{
		setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
		
		reset();
		
		base.Initialize(depth);
	}
	
	//------------------------------------------------------------------------------------------------------------
	public override void DeInitialize()
	{
        base.DeInitialize();
	}
	
	//------------------------------------------------------------------------------------------------------------
	public override void ActivateUI()
	{
        Obj_ShopTitle.SetActive(true);
        Obj_SilverShop.SetActive(false);

        setactivate(true);
		
		if (null != SelectItemSubData)
		{
			SelectItemSubData.Reset();
		}
        
        if(null != silverShopItemLists)
        {
            silverShopItemLists.Clear();
        }
        
        if (null != BuyInfo)
        {
            BuyInfo.Init();
        }

        isNetComm = S02_NETWORK_OBJECT.Instance.T_DEMAND_SHOP_SILVER_INFO();

        currShopActiveType = (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.SILVER_SHOP_TYPE;
    }

    //------------------------------------------------------------------------------------------------------------
    public override void DeActivateUI()
	{
        setactivate(false);

        base.DeActivateUI();
	}
	
	#endregion
	
	#region PRIVATE_FUNCTION
	
	//------------------------------------------------------------------------------------------------------------
    private void setActiveSelectBgSpr(int index)
    {
        switch (currShopActiveType)
        {
		case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.SILVER_SHOP_TYPE:
            {
                for (int Count = 0; Count < SelectMenuTabSpr.Length; Count++)
                {
                    if (Count == index)
                    {
                        setSelectMenuTabSpr(Count, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(Count, false);
                    }
                }
            }
            break;
        case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.GOLD_SHOP_TYPE:
            {
                for (int Count = 0; Count < SelectMenuTabSpr_Gold.Length; Count++)
                {
                    if (Count == index)
                    {
                        setSelectMenuTabSpr(Count, true);
                    }
                    else
                    {
                        setSelectMenuTabSpr(Count, false);
                    }
                }
            }
            break;
		case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.EVNET_SHOP_TYPE:
			{

			}
			break;
        }
    }

    //------------------------------------------------------------------------------------------------------------
    private void setSelectMenuTabSpr(int index, bool isActive)
    {
        switch (currShopActiveType)
        {
		case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.SILVER_SHOP_TYPE:
            {
                if (null != SelectMenuTabSpr)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectMenuTabSpr[index].gameObject);
                }
            }
            break;
        case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.GOLD_SHOP_TYPE:
            {
                if (null != SelectMenuTabSpr_Gold)
                {
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectMenuTabSpr_Gold[index].gameObject);
                }
            }
            break;
		case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.EVNET_SHOP_TYPE:
			{

			}
			break;
        }
    }

    //------------------------------------------------------------------------------------------------------------
    private void setMenuTapLabel()
    {
        if (null == SelectMenuTabLabel)
        {
            return;
        }

		if (null != SelectMenuTabLabel[0])
		{
			UtilitySetting.SET_LABEL(SelectMenuTabLabel[0]
			                         , S03_DATA_OBJECT.Instance.GET_MESSAGE(121), Color.white);
		}
		
		if (null != SelectMenuTabLabel[1])
		{
			UtilitySetting.SET_LABEL(SelectMenuTabLabel[1]
			                         , S03_DATA_OBJECT.Instance.GET_MESSAGE(134), Color.white);
		}
		
		if (null != SelectMenuTabLabel[2])
		{
			UtilitySetting.SET_LABEL(SelectMenuTabLabel[2]
			                         , S03_DATA_OBJECT.Instance.GET_MESSAGE(303), Color.white);
		}
		
		if (null != SelectMenuTabLabel[3])
		{
			UtilitySetting.SET_LABEL(SelectMenuTabLabel[3]
			                         , S03_DATA_OBJECT.Instance.GET_MESSAGE(398), Color.white);
		}
    }
	
	//------------------------------------------------------------------------------------------------------------
	private void onSelectSilverShopTab()
	{
        currShopActiveType = (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.SILVER_SHOP_TYPE;

		int ButtonIndex = 3;

        if (null != SelectItemSubData)
        {
			SelectItemSubData.DefaultSelectedShopMenu(ButtonIndex, 7, currShopActiveType);
        }

        resetSetActiveShopMenu(currShopActiveType);
		
        setActiveSelectBgSpr(ButtonIndex);
	}

    //------------------------------------------------------------------------------------------------------------
    private void onSelectGoldShopTab()
    {
        currShopActiveType = (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.GOLD_SHOP_TYPE;

        int ButtonIndex = 0;

        if (null != SelectItemSubData)
        {
            SelectItemSubData.DefaultSelectedShopMenu(ButtonIndex, 0, currShopActiveType);
        }

        resetSetActiveShopMenu(currShopActiveType);

        setActiveSelectBgSpr(ButtonIndex);
    }
    //------------------------------------------------------------------------------------------------------------
    private void resetSetActiveShopMenu(int shopType)
    {
        switch (shopType)
        {
		case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.SILVER_SHOP_TYPE:
            {
                if (null != SelectMenuTabSpr)
                {
                    // setSelectMenuTabSpr picks its array from currShopActiveType, not shopType,
                    // so the gold tabs below are hidden directly.
                    for (int Count = 0; Count < SelectMenuTabSpr.Length; Count++)
                    {
                        setSelectMenuTabSpr(Count, true);
                    }
                }

                if (null != SelectMenuTabSpr_Gold)
                {
                    for (int Count = 0; Count < SelectMenuTabSpr_Gold.Length; Count++)
                    {
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SelectMenuTabSpr_Gold[Count].gameObject);
                    }
                }
            }
            break;
        case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.GOLD_SHOP_TYPE:
            {
                if (null != SelectMenuTabSpr)
                {
                    for (int Count = 0; Count < SelectMenuTabSpr.Length; Count++)
                    {
                        setSelectMenuTabSpr(Count, false);
                    }
                }

                if (null != SelectMenuTabSpr_Gold)
                {
                    for (int Count = 0; Count < SelectMenuTabSpr_Gold.Length; Count++)
                    {
                        setSelectMenuTabSpr(Count, true);
                    }
                }
            }
            break;
		case (int)UIShopPopup.E_SHOP_ACTIVE_TYPE.EVNET_SHOP_TYPE:
			{

			}
			break;
        }
    }
    //------------------------------------------------------------------------------------------------------------
    private void reset()
	{
		if (null == silverShopItemLists)
		{
			silverShopItemLists = new List<SHOP_SILVER_FACTOR>();
		}
        if (null == goldShopItemLists)
        {
            goldShopItemLists = new List<SHOP_SILVER_FACTOR>();
        }

        if (null != SelectItemSubData)
		{
			SelectItemSubData.Initialize();
		}
		
		if (null != uiShopSellInfo)
		{
			uiShopSellInfo.Initialize();
		}

		if (EquipInfo != null)
		{
			EquipInfo.Initialize();
		}

        if (CalculaterInfo != null)
		{
			CalculaterInfo.Initialize();
		}

        if (listGoldshopItem != null)
        {
            listGoldshopItem = new List<SHOP_GOLD_FACTOR>();
        }
        
        if(listEventshopItem != null)
        {
            listEventshopItem = new List<SHOP_GOLD_FACTOR>();
        }

        // The loop runs over SelectMenuTabSpr's length but hides tabs in whichever array
        // currShopActiveType selects; at this point it still holds its default or previous value.
        for(int x=0;x< SelectMenuTabSpr.Length; x++)
        {
            setSelectMenuTabSpr(x, false);
        }
        
		isNetComm = false;

		setactivate(false);
	}
	#endregion

	//============================================================================================================
	#region NETWORK

	//------------------------------------------------------------------------------------------------------------
	private void Server_SilverInfo()
	{
        if (!S02_NETWORK_OBJECT.Instance.T_DEMAND_SHOP_GOLD_INFO())
        {
        }
    }

	/// <summary>
	/// Rebuilds both lists from the reply. Entries with item index 0 are dropped, shop types 3 and
	/// 4 go to the event list, and every other type goes to the gold list. Example: type 4 goes to
	/// events, while types 2 and 6 go to gold.
	/// </summary>
	private void Server_GoldInfo(G_SHOP_GOLD_INFO info)
	{
        listGoldshopItem.Clear();
        listEventshopItem.Clear();


        for (int x= 0; x< info.mShopGoldInfo.Length;x++)
        {
            if (info.mShopGoldInfo[x].mItemIndex != 0 && (info.mShopGoldInfo[x].mShopType <= 2 || info.mShopGoldInfo[x].mShopType >= 5))
            {
                SHOP_GOLD_FACTOR item = new SHOP_GOLD_FACTOR();
                item.Assign(info.mShopGoldInfo[x]);
                listGoldshopItem.Add(item);
            }
            else if (info.mShopGoldInfo[x].mItemIndex != 0 && info.mShopGoldInfo[x].mShopType > 2)
            {
                SHOP_GOLD_FACTOR item = new SHOP_GOLD_FACTOR();
                item.Assign(info.mShopGoldInfo[x]);
                listEventshopItem.Add(item);
            }
        }

        // Only an event shop that is already open is refreshed; the gold shop panel is not
        // notified here.
        if (event_shop != null && event_shop.gameObject.activeSelf)
        {
            event_shop.RefreshEventShopItem();
        }
    }
    #endregion

    #region MANUAL FUNCTION

    /// <summary>
    /// Switching SelectItemSubData here makes the tab handlers act on the silver sub-data from now
    /// on.
    /// </summary>
    public void OnClickSilverShop()
    {
        Obj_ShopTitle.SetActive(false);

        if(gold_shop != null)
        {
            gold_shop.gameObject.SetActive(false);
        }

        if (event_shop != null)
        {
            event_shop.gameObject.SetActive(false);
        }

        Obj_SilverShop.SetActive(true);

        SelectItemSubData = silverItemSubData;

        SelectItemSubData.Initialize();

        onSelectSilverShopTab();
    }

    /// <summary>
    /// Hides the title, the silver view and any event panel. In asset bundle mode the prefab name
    /// is bare; otherwise it sits under the Shop folder. Init(this) runs only on the first load. If
    /// loading fails, gold_shop stays null and the next click tries again.
    /// </summary>
    public void OnClickGoldShop()
    {
        Obj_ShopTitle.SetActive(false);
        Obj_SilverShop.SetActive(false);
        if (event_shop != null)
        {
            event_shop.gameObject.SetActive(false);
        }

        if (gold_shop == null)
        {
            GameObject obj = null;
            if(AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                obj = loadPanelObj("ui_gold_shop");
            }
            else
            {
                obj = loadPanelObj("Shop/ui_gold_shop");
            }

            

            if (obj != null)
            {
                gold_shop = obj.GetComponent<UIShop_Gold>();
                gold_shop.Init(this);
                gold_shop.ActivateUI();
            }
        }
        else
        {
            gold_shop.ActivateUI();
        }
    }

    public void OnClickEventShop()
    {
        // Requests fresh gold info before showing the panel; when it arrives, Server_GoldInfo
        // refreshes the event shop if it is active by then.
        if (!S02_NETWORK_OBJECT.Instance.T_DEMAND_SHOP_GOLD_INFO())
        {
        }

        Obj_ShopTitle.SetActive(false);
        Obj_SilverShop.SetActive(false);

        if (gold_shop != null)
        {
            gold_shop.gameObject.SetActive(false);
        }

        if (event_shop == null)
        {
            GameObject obj = null;

            if(AssetBundleManager.Instance.ASSETBUNDLE_MODE)
            {
                obj = loadPanelObj("ui_event_shop");
            }
            else
            {
                obj = loadPanelObj("Shop/ui_event_shop");
            }

            
            if (obj != null)
            {
                event_shop = obj.GetComponent<UIShop_Event>();
                event_shop.Init(this);
                event_shop.ActivateUI();
            }
        }
        else
        {
            event_shop.ActivateUI();
        }
    }

    /// <summary>
    /// Parents the new panel under the shop with zero local position, no rotation and unit scale,
    /// so it lines up with the shop's own transform.
    /// </summary>
    GameObject loadPanelObj(string objName)
    {
        GameObject obj = AssetLoad.CreateUIPrefabLoad(objName);
        if (null != obj)
        {
            obj.transform.parent = this.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
        }

        return obj;
    }


    /// <summary>
    /// Back to the title view: hides the gold, event and silver views but keeps the loaded panels
    /// for reuse.
    /// </summary>
    public void OnClickBackButton()
    {
        Obj_ShopTitle.SetActive(true);

        if (gold_shop != null)
        {
            gold_shop.gameObject.SetActive(false);
        }

        if (event_shop != null)
        {
            event_shop.gameObject.SetActive(false);
        }

        Obj_SilverShop.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Holds the most recent web view; each CreateWebView call makes a new one and overwrites this
    /// reference.
    /// </summary>
    WebViewObject webView;

    /// <summary>
    /// Opens a fixed external page inside an in-app web view.
    /// </summary>
    public void OnClickProbabilityInfo()
    {
        CreateWebView("https://community.example/board/5633");
    }

    /// <summary>
    /// Instantiates the web view panel prefab from Resources under the UI controller, then a new
    /// WebViewObject under that panel. It loads the address into it, inset from the screen edges by
    /// the given margins. The message callback passed to Init does nothing.
    /// </summary>
    private void CreateWebView( string address)
    {
        GameObject popUpObject = Resources.Load("TITLE/WebViewPanel") as GameObject;
        popUpObject = Instantiate(popUpObject) as GameObject;

        webView = null;
        webView = new GameObject("WebViewObject").AddComponent<WebViewObject>();
        webView.Init(delegate (string msg)
        {
        },
        false
        );

        UtilitySetting.AttachObj(popUpObject, UIController.Instance.gameObject);
        UtilitySetting.AttachObj(webView.gameObject, popUpObject);

        webView.LoadURL(address);
        webView.SetVisibility(true);
        webView.SetMargins(80, 120, 160, 120);
    }
}
