/*
 * Runs the event shop tab. While enabled it listens for shop item clicks and mileage shop purchase
 * results, and asks the server for shop gold info every 3 seconds. A click is matched against the
 * owner's ListEventShopItem and, if stock remains, opens the buy popup. A successful result lowers
 * that item's remaining count in the list. Init must run before ActivateUI, since both read the
 * owner page.
 */
using UnityEngine;



public class UIShop_Event : MonoBehaviour
{
    public UIShopScrollView_New EventList;
    public UIShopGoldBuyPopup BuyPopup;

    public GameObject EvnetGridObj;

    private UIShop ownerPage;
    

    private void OnEnable()
    {
        BroadCastMessenger<int, int, bool>.AddListener((int)eBroadMsg.ON_CLICK_SHOP_ITEM, OnClick_ShopItem);
        BroadCastMessenger<int, int>.AddListener((int)eTransMessage.PKT_MILEAGE_SHOP_RES, OnServer_Buy_Result);
        // Invoked by name, so renaming RemandItemList stops the polling; OnDisable cancels it, so
        // it runs only while the tab is enabled.
        InvokeRepeating("RemandItemList", 3f, 3f);
   }

    private void OnDisable()
	{
        BroadCastMessenger<int, int, bool>.RemoveListener((int)eBroadMsg.ON_CLICK_SHOP_ITEM, OnClick_ShopItem);
        BroadCastMessenger<int, int>.RemoveListener((int)eTransMessage.PKT_MILEAGE_SHOP_RES, OnServer_Buy_Result);
        CancelInvoke("RemandItemList");
    }

    public void Init(UIShop owner)
    {
        ownerPage = owner;

        EventList.Initialize();
        BuyPopup.Init();
    }

    public void ActivateUI()
    {
        gameObject.SetActive(true);

        EventList.Add_ListShopItemInfo_Event(ownerPage.ListEventShopItem);
        EventList.Reset();
    }

    public void RefreshEventShopItem()
    {
        EventList.Reset_Event_RemainCount(ownerPage.ListEventShopItem);
        EventList.Reset();
    }

    #region Button
    private void RemandItemList()
    {
        S02_NETWORK_OBJECT.Instance.T_DEMAND_SHOP_GOLD_INFO();
    }
    #endregion Button

    #region Class Funcs
    private void OnClick_ShopItem(int itemIndex, int amount, bool isImpossibleBuy)
    {
        if (isImpossibleBuy)
            return;

        // Entries match on both item index and bundle amount, so the same item in different bundle
        // sizes counts as separate stock.
        int _index = ownerPage.ListEventShopItem.FindIndex(x => x.mItemIndex == itemIndex && x.mItemDuplication == amount);
        if (_index < 0)
            return;

        if (ownerPage.ListEventShopItem[_index].mRemainNum <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("재고가 부족하여 구매할 수 없습니다.");
            return;
        }

        BuyPopup.OpenBuyPopup(ownerPage.ListEventShopItem[_index], SHOP_CLASS_TYPE.EVENT_SHOP);
    }

    public void OnServer_Buy_Result(int result, int itemIndex)
    {
        // Result 0 is success and 2 is sold out; any other result leaves the list and the popup as
        // they are.
        if (result == 0)
        {
            EventList.MinusEventItemCount(itemIndex); // 세부카운트 빼주기
            EventList.Reset();
        }
        else if (result == 2)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 품절된 상품입니다.");
            BuyPopup.Onclick_Close();
            return;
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

    public void Onclick_GoldShop()
    {
        ownerPage.OnClickGoldShop();
    }

    #endregion OnClicks
}
