/*
 * Runs the gold shop tab. Each tab button records a GOLD_TAB_TYPE, lights the matching tab marker
 * and fills either the small or the big scroll view from the owner's ListGoldShopItem for that
 * type. The costume tab uses the big view and picks its type from the avatar's tribe; the other
 * tabs use the small view. ActivateUI hides the buy popup and opens the pay tab, and a click on a
 * listed item opens the popup for the matching entry. Init must run first so the owner page and
 * the views are set.
 */
using UnityEngine;
using Stores;

/// <summary>
/// Costume values sit apart from the tab numbers; OnSelect_Tab maps all three to marker index 3 and
/// TICKET_TYPE to 4.
/// </summary>
public enum GOLD_TAB_TYPE
{
    PAY_TYPE = 0,
    PACKAGE_TYPE = 1,
    RANDOMBOX_TYPE = 2,
    TICKET_TYPE = 3,
    JEONGPACOSTUME_TYPE = 100,
    SAPACOSTUME_TYPE = 101,
    MAGYOCOSTUME_TYPE = 102
}

public class UIShop_Gold : MonoBehaviour
{
    private UIShop ownerPage;
    private GOLD_TAB_TYPE selectTabType;

    public GameObject Obj_ListBig;
    public GameObject Obj_ListSmall;
    public GameObject[] Arr_ObjTabSelect;

    public UIShopScrollView_New Scrollview_Big;
    public UIShopScrollView_New Scrollview_Small;
    public UIShopGoldBuyPopup BuyPopup;



    /// <summary>
    /// Exposes the tab last chosen through OnSelect_Tab; it is PAY_TYPE (0) until a tab is picked.
    /// </summary>
    public GOLD_TAB_TYPE GoldTabType
    {
        get { return selectTabType; }
    }

    private void OnEnable()
    {
        BroadCastMessenger<int, int, bool>.AddListener((int)eBroadMsg.ON_CLICK_SHOP_ITEM, OnClick_ShopItem);
        // Gold purchases and payments both refresh the lists through Server_BuySuccess.
        BroadCastMessenger.AddListener((int)eTransMessage.PKT_NOTIFY_GOLD_BUY_SUCCESS, Server_BuySuccess);
        BroadCastMessenger.AddListener((int)eTransMessage.PKT_NOTIFY_PAYMENT_SUCCESS, Server_BuySuccess);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int, int, bool>.RemoveListener((int)eBroadMsg.ON_CLICK_SHOP_ITEM, OnClick_ShopItem);
        BroadCastMessenger.RemoveListener((int)eTransMessage.PKT_NOTIFY_GOLD_BUY_SUCCESS, Server_BuySuccess);
        BroadCastMessenger.RemoveListener((int)eTransMessage.PKT_NOTIFY_PAYMENT_SUCCESS, Server_BuySuccess);
    }

    public void Init(UIShop owner)
    {
        ownerPage = owner;
        Debug.Log("생성이 되었도다");

        Scrollview_Big.Initialize();
        Scrollview_Small.Initialize();
        BuyPopup.Init();
    }

    #region Button
    public void Onclick_Tab_Pay()
    {
        OnSelect_Tab(GOLD_TAB_TYPE.PAY_TYPE);
        Obj_ListBig.SetActive(false);
        Obj_ListSmall.SetActive(true);
        Scrollview_Small.Add_ListShopItemInfo_Gold(ownerPage.ListGoldShopItem, selectTabType);
        Scrollview_Small.Reset();
    }

    public void Onclick_Tab_Package()
    {
        OnSelect_Tab(GOLD_TAB_TYPE.PACKAGE_TYPE);
        Obj_ListBig.SetActive(false);
        Obj_ListSmall.SetActive(true);
        Scrollview_Small.Add_ListShopItemInfo_Gold(ownerPage.ListGoldShopItem, selectTabType);
        Scrollview_Small.Reset();
    }

    public void Onclick_Tab_RandomBox()
    {
        OnSelect_Tab(GOLD_TAB_TYPE.RANDOMBOX_TYPE);
        Obj_ListBig.SetActive(false);
        Obj_ListSmall.SetActive(true);
        Scrollview_Small.Add_ListShopItemInfo_Gold(ownerPage.ListGoldShopItem, selectTabType);
        Scrollview_Small.Reset();
    }

    public void OnClick_Tab_Ticket()
    {
        OnSelect_Tab(GOLD_TAB_TYPE.TICKET_TYPE);
        Obj_ListBig.SetActive(false);
        Obj_ListSmall.SetActive(true);
        Scrollview_Small.Add_ListShopItemInfo_Gold(ownerPage.ListGoldShopItem, selectTabType);
        Scrollview_Small.Reset();
    }

    public void Onclick_Tab_Costume()
    {
        G_AVATAR_INFO _avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        // A costume type is chosen only when mTribe[1] is 0 and mTribe[0] is 1, 2 or 3. Otherwise
        // selectTabType keeps the previous tab's type, and the big view is filled with that type.
        if (_avatarInfo.mTribe[1] == 0)             // 정파
        {
            switch (_avatarInfo.mTribe[0])
            {
                case 1:         //수룡문
                    OnSelect_Tab(GOLD_TAB_TYPE.JEONGPACOSTUME_TYPE);
                    break;
                case 2:         //사파련
                    OnSelect_Tab(GOLD_TAB_TYPE.SAPACOSTUME_TYPE);
                    break;
                case 3:         //마교
                    OnSelect_Tab(GOLD_TAB_TYPE.MAGYOCOSTUME_TYPE);
                    break;
            }
        }

        Obj_ListBig.SetActive(true);
        Obj_ListSmall.SetActive(false);
        Scrollview_Big.Add_ListShopItemInfo_Gold(ownerPage.ListGoldShopItem, selectTabType);
        Scrollview_Big.Reset();
    }
    #endregion Button

    #region Class Funcs
    private void OnClick_ShopItem(int itemIndex, int amount, bool isImpossibleBuy)
    {
        if (isImpossibleBuy)
            return;

        // Entries match on both item index and bundle amount; unlike the event tab, no stock check
        // is made here.
        int _index = ownerPage.ListGoldShopItem.FindIndex(x => x.mItemIndex == itemIndex && x.mItemDuplication == amount);
        if (_index < 0)
            return;

        BuyPopup.OpenBuyPopup(ownerPage.ListGoldShopItem[_index], SHOP_CLASS_TYPE.GOLD_SHOP);
    }

    /// <summary>
    /// The marker index equals the enum value except for ticket and costumes: PACKAGE_TYPE lights
    /// index 1, TICKET_TYPE (3) lights 4, and any costume type lights 3.
    /// </summary>
    private void OnSelect_Tab(GOLD_TAB_TYPE type)
    {
        selectTabType = type;

        int _tabTypeInt = (int)selectTabType;

        if (selectTabType == GOLD_TAB_TYPE.TICKET_TYPE)
        {
            _tabTypeInt = 4;
        }

        if (type == GOLD_TAB_TYPE.JEONGPACOSTUME_TYPE ||
            type == GOLD_TAB_TYPE.SAPACOSTUME_TYPE ||
            type == GOLD_TAB_TYPE.MAGYOCOSTUME_TYPE)
        {
            for (int i = 0; i < Arr_ObjTabSelect.Length; i++)
            {
                Arr_ObjTabSelect[i].gameObject.SetActive(i == 3);
            }
        }
        else
        {
            for (int i = 0; i < Arr_ObjTabSelect.Length; i++)
            {
                Arr_ObjTabSelect[i].gameObject.SetActive(i == _tabTypeInt);
            }
        }
    }
    #endregion Class Funcs

    #region OnClicks
    public void OnClick_BackButton()
    {
        ownerPage.OnClickBackButton();
    }

    public void Onclick_SilverShop()
    {
        ownerPage.OnClickSilverShop();
    }

    public void Onclick_EventShop()
    {
        ownerPage.OnClickEventShop();
    }

    /// <summary>
    /// Resets both views, since either may be on screen when the notification arrives.
    /// </summary>
    public void Server_BuySuccess()
    {
        Scrollview_Big.Reset();
        Scrollview_Small.Reset();
    }
    #endregion OnClicks

    public void ActivateUI()
    {
        gameObject.SetActive(true);

        // Closes any popup left open before the default pay tab is shown.
        BuyPopup.gameObject.SetActive(false);

        Onclick_Tab_Pay();
    }

    public void DeactivateUI()
    {
    }
}
