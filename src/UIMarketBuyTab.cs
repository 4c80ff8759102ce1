using UnityEngine;

/// <summary>
/// Buy tab of the market: owns the search filter and the result list, and opens the purchase popup
/// for a listing clicked in the list. The popup's confirm buys the listing with T_MARKET_BUY.
/// </summary>
public class UIMarketBuyTab : MonoBehaviour
{
    public UIMarketSearchFilter SearchFilter;
    public UIMarketItemList ItemList;

    public UIPopUpMarketPurChase PurChasePopup;

    // 구매 팝업에 띄운 판매 정보.
    private MARKET_ITEMINFO selectItemInfo;

    public void Init(UIMarketPage owner)
    {
        SearchFilter.Init();
        ItemList.Init(this);
    }

    /// <summary>
    /// A market opened again starts without the purchase popup of the last visit.
    /// </summary>
    public void OpenPage()
    {
        PurChasePopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// The tab is shown before the filter resets, because the filter's reset searches at once and
    /// the result list listens only while active.
    /// </summary>
    public void OpenTab()
    {
        gameObject.SetActive(true);
        PurChasePopup.gameObject.SetActive(false);

        SearchFilter.OpenTab();
    }

    /// <summary>
    /// Listeners exist only while the tab is active, like the listing tab's.
    /// </summary>
    private void OnEnable()
    {
        BroadCastMessenger<MARKET_ITEMINFO>.AddListener(Define.MESSEGE_MARKETITEM_INFO_VIEW, OpenPurChasePopup);
        BroadCastMessenger<int>.AddListener(7002, Server_MarketBuy);
    }

    private void OnDisable()
    {
        BroadCastMessenger<MARKET_ITEMINFO>.RemoveListener(Define.MESSEGE_MARKETITEM_INFO_VIEW, OpenPurChasePopup);
        BroadCastMessenger<int>.RemoveListener(7002, Server_MarketBuy);
    }

    private void OpenPurChasePopup(MARKET_ITEMINFO info)
    {
        // An empty slot has nothing to buy.
        if (info.mItemFactor.mIndex == 0)
            return;

        selectItemInfo = info;

        int itemIndex = info.mItemFactor.mIndex;

        UtilitySetting.SET_LABEL_FIXCOLOR(PurChasePopup.LBItemName, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex));
        UtilitySetting.SET_LABEL_FIXCOLOR(PurChasePopup.LBItemDemandLevel, S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex).ToString());
        UtilitySetting.SET_LABEL_FIXCOLOR(PurChasePopup.LBPurChaseDesc, string.Format("{0} {1}개를 구매하시겠습니까?", S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex), info.mItemFactor.mDuplication));
        UtilitySetting.SET_LABEL_FIXCOLOR(PurChasePopup.LBPurChaseGold, info.mGoldMoney.ToString("n0"));
        UtilitySetting.SET_LABEL_FIXCOLOR(PurChasePopup.LBPurChaseSilver, info.mSilverMoney.ToString("n0"));

        PurChasePopup.gameObject.SetActive(true);
    }

    /// <summary>
    /// 구매 확인. Money and bag space are checked here; the server answers a sold or expired
    /// listing with its own message.
    /// </summary>
    public void OnClickPurChaseConfirm()
    {
        G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        if (selectItemInfo.mSilverMoney > avatarInfo.mInventorySilverMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("은화가 부족해 구매할 수 없습니다.");
            return;
        }

        if (selectItemInfo.mGoldMoney > avatarInfo.mGoldMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("금화가 부족해 구매할 수 없습니다.");
            return;
        }

        int itemIndex = selectItemInfo.mItemFactor.mIndex;
        int itemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);
        int emptyIndex;

        // Stackable types may go onto a stack of the same item, as in UIMarketItem's collect.
        if (itemType == (int)Define.EQUIP_TYPE_2.POTION || itemType == (int)Define.EQUIP_TYPE_2.MATERIAL_ITEM ||
            itemType == (int)Define.EQUIP_TYPE_2.AUGMENTATION || itemType == (int)Define.EQUIP_TYPE_2.ENCHANT)
            emptyIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(itemIndex, selectItemInfo.mItemFactor.mDuplication);
        else
            emptyIndex = UtilitySetting.GetEmptyInventoryIndex(itemIndex);

        if (emptyIndex == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 차 구매 할 수 없습니다.");
            return;
        }

        if (!S02_NETWORK_OBJECT.Instance.T_MARKET_BUY(selectItemInfo.mMarketInfoIndex, emptyIndex))
        {
            Debug.Log("OnClickPurChaseConfirm() 서버 통신 실패");
        }
    }

    public void OnClickPurChaseClose()
    {
        PurChasePopup.gameObject.SetActive(false);
    }

    #region - 서버 -

    /// <summary> 구매 완료: the popup closes and the same search runs again without the sold listing. </summary>
    private void Server_MarketBuy(int result)
    {
        PurChasePopup.gameObject.SetActive(false);

        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("구매 완료");

        SearchFilter.OnClickSearch();
    }

    #endregion
}
