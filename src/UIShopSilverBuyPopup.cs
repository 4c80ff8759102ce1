/*
 * Runs a quantity-and-confirm popup for buying one item with silver. ActivatePopup reads the price
 * and the current avatar's silver, then fixes maxAmount and buyItemAmount, which the slider
 * handler and buy button use afterwards. The buy button finds a free inventory slot and sends the
 * purchase request. The reply arrives through broadcast 2103, which is listened to only while the
 * popup is enabled, and a success result closes it.
 */
using UnityEngine;

public class UIShopSilverBuyPopup : MonoBehaviour {

    public UIEquipmentInfo_new equip;

    public UILabel LbBuyAmount;
    public UILabel LbBuySilverMoney;
    public UILabel LbBuyTotalSilverMoney;

    public UISprite SpGradeBg;
    public UISprite SpSmoke;

    public UISlider SliderAmount;

    public GameObject ObjLackMoney;
    public GameObject ObjNoLackMoney;
    public GameObject ObjAmountGuage;

    private int itemIndex;
    private int itemPrice;

    /// <summary>
    /// Upper bound for buyItemAmount: 0 when silver falls short and 1 for non-stacking items.
    /// Otherwise it is how many the silver covers, capped at LIMIT_ITEM_MAX_DUPLICATION_AMOUNT.
    /// </summary>
    private int maxAmount;
    private int buyItemAmount;

    #region - Enable/disable
    /// <summary>
    /// The listener is tied to enable state, so a closed popup receives no purchase replies.
    /// </summary>
    private void OnEnable()
    {
        BroadCastMessenger<int, int>.AddListener(2103, buySuccess);
    }

    private void OnDisable()
    {
        BroadCastMessenger<int, int>.RemoveListener(2103, buySuccess);
    }
    #endregion

    public void Init()
    {

    }

    public void ActivatePopup(int itemIdx)
    {
        gameObject.SetActive(true);

        S03_DATA_OBJECT dataObj = S03_DATA_OBJECT.Instance;
        S01_GLOBAL_OBJECT globalObj = S01_GLOBAL_OBJECT.Instance;

        itemIndex = itemIdx;
        itemPrice = dataObj.GET_BUY_COST_WITH_ITEM_DATA(itemIndex);        

        equip.SetShopItemData(true, itemIndex, dataObj.GetItemAtlas(itemIndex), 0, 9);
        SpGradeBg.color = UtilitySetting.GetShopItemGradeColor_New(itemIndex, SpSmoke);        

        // Example: with 1,000 silver and a price of 300, a stacking item gets maxAmount 3 by
        // integer division unless the limit is lower, and the slider starts at 1/3.
        if (itemPrice > globalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney)
        {
            ObjLackMoney.SetActive(true);
            ObjNoLackMoney.SetActive(false);

            maxAmount = 0;
            buyItemAmount = 0;
        }
        else
        {
            ObjLackMoney.SetActive(false);
            ObjNoLackMoney.SetActive(true);
            if (isDuplication())
            {
                buyItemAmount = 1;

                ObjAmountGuage.SetActive(true);

                int num = globalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney / itemPrice;
                if (num > UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT)
                {
                    maxAmount = UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT;
                }
                else
                {
                    maxAmount = num;
                }
            }
            else
            {
                ObjAmountGuage.SetActive(false);

                buyItemAmount = 1;

                maxAmount = 1;
            }
        }

        LbBuySilverMoney.text = itemPrice.ToString("n0");
        // The slider holds buyItemAmount as a fraction of maxAmount. The guard keeps the
        // short-of-silver case at 0 rather than dividing by zero.
        SliderAmount.value = maxAmount > 0 ? (float)buyItemAmount / (float)maxAmount : 0f;

        set_AmountLabel();

        LbBuyTotalSilverMoney.text = (itemPrice * buyItemAmount).ToString("n0");
    }

    private void closePopup()
    {
        gameObject.SetActive(false);
    }

    private void set_AmountLabel()
    {
        LbBuyAmount.text = buyItemAmount.ToString();
    }

    /// <summary>
    /// Type-info values 2, 3 and 5 count as stacking, which enables the quantity gauge and the
    /// amount-aware slot lookup.
    /// </summary>
    private bool isDuplication()
    {
        S03_DATA_OBJECT dataObj = S03_DATA_OBJECT.Instance;

        int iType = dataObj.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex);
        if (2 == iType || 3 == iType || 5 == iType)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns -1 when no slot fits, which Onclick_BuyButton reports instead of sending a request.
    /// </summary>
    private int get_InventoryIndex()
    {
        // get inventory index
        if (isDuplication())
        {
            return UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(itemIndex, buyItemAmount);
        }
        else
        {
            return UtilitySetting.GetEmptyInventoryIndex(itemIndex);
        }
    }

    /// <summary>
    /// Result 0 shows the success message and closes the popup. Any other result shows a retry
    /// message and leaves the popup open.
    /// </summary>
    private void buySuccess(int result, int itemIdx)
    {
        if (0 == result)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("아이템 구매 성공!");
            closePopup();
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("아이템 구매에 실패하였습니다. 잠시 후 다시 시도 해주세요.");
        }
    }

    #region - Onclick
    public void Onclick_ClosePopup()
    {
        closePopup();
    }

    public void Onclick_BuyButton()
    {
        int inventoryIndex = get_InventoryIndex();
        if (-1 == inventoryIndex)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭 공간이 부족합니다.");
        }
        else
        {
            S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY(1, itemIndex, buyItemAmount, inventoryIndex);
        }
    }

    /// <summary>
    /// This method updates neither the amount label nor the total label itself.
    /// </summary>
    public void Onclick_MaxButton()
    {
        SliderAmount.value = 1;
        buyItemAmount = maxAmount;
    }

    public void ValueChange_ProgressAmount()
    {
        // Truncates slider position times maxAmount. With maxAmount 3, 0.5 gives 1 and 0.99 gives
        // 2, so only the far end reaches 3.
        int iTempAmount = (int)(UIProgressBar.current.value * maxAmount);

        // Keeps at least 1 item when buying is possible and moves the slider to the 1-item
        // position.
        if (iTempAmount <= 0 && maxAmount >= 1)
        {
            iTempAmount = 1;
            UIProgressBar.current.value = 1f / (float)maxAmount;
        }

        if (iTempAmount >= maxAmount)
        {
            buyItemAmount = maxAmount;
        }
        else
        {
            buyItemAmount = iTempAmount;
        }

        LbBuyTotalSilverMoney.text = (itemPrice * buyItemAmount).ToString("n0");

        set_AmountLabel();
    }
    #endregion
}
