/*
 * Drives a numeric-entry popup that picks an amount of an item or of silver, keeps it under a
 * maximum, and hands it to another UI or to the network. SetActivate records the selection and
 * mode, works out currSelectedItemMaxAmount from the avatar's silver, a shop cost or a slot's
 * stack count, and shows the popup. The digit, backspace, clear, max and slider handlers then edit
 * currSelectedItemAmount through strBuilder and the amount label. OnClickConfirm checks the amount
 * against that maximum and routes it by currActivatedType, and reset clears every selection field
 * and hides the object.
 */
using System.Text;
using UnityEngine;

public partial class UIInven_Calculater : MonoBehaviour
{
    public UILabel CalculaterDescLabel;

    public UILabel CurrAmountLabel;

    public UILabel MaxBtnLabel;
    public UILabel ConfirmBtnLabel;

    public UISlider Progress_Value;

    /// <summary>
    /// The selection fields below are set by SetActivate and set back to -1 by reset; -1 means
    /// nothing is selected.
    /// </summary>
    private int currSelectItemIndex;

    private int currSelectItemInvenSlotIndex;

    private int currSelectedTradeSlotIndex;

    /// <summary>
    /// The upper bound that OnClickConfirm checks and the slider scales against: silver capped at
    /// LIMIT_SILVER_AMOUNT, a shop buy count, or a slot's stack count, depending on the mode.
    /// </summary>
    private int currSelectedItemMaxAmount;

    /// <summary>
    /// The amount currently entered; OnClickConfirm requires it to be above zero and no more than
    /// currSelectedItemMaxAmount.
    /// </summary>
    private int currSelectedItemAmount;

    /// <summary>
    /// Holds the digits typed so far; digit buttons append to it and the whole text is parsed, so
    /// pressing 1 then 2 yields 12. It stays null until initialize runs, so Initialize must come
    /// before any digit handler.
    /// </summary>
    private StringBuilder strBuilder;

    /// <summary>
    /// The mode chosen by SetActivate. Values below 1 send the amount to the trade network call,
    /// the silver modes (including the literal 2) cap at silver, and the rest take a slot's stack
    /// count.
    /// </summary>
    private int currActivatedType;

    /// <summary>
    /// The list index that OnClickClose unchecks in the character panel when the popup closes
    /// without confirming; -1 disables that step.
    /// </summary>
    private int currSelectInvenIndex = -1;

    /// <summary>
    /// Set by a successful OnClickConfirm so that a later OnClickClose leaves the list entry
    /// checked; reset clears it.
    /// </summary>
    private bool isClickConfirm = false;

    public void Initialize()
    {
        initialize();
    }

    public void Reset()
    {
        reset();
    }

    /// <summary>
    /// Stores the selection and mode, derives the maximum and the starting label, then shows the
    /// popup. Some branches return early and do not change its visibility.
    /// </summary>
    public void SetActivate(int type, bool isActive, int itemIndex, int inventoryInfoIndex,int tradeSlotIndex)
    {
        currSelectItemIndex = itemIndex;
        currSelectItemInvenSlotIndex = inventoryInfoIndex;
        currSelectedTradeSlotIndex = tradeSlotIndex;
        currActivatedType = type;
       
        //상점에서 구매하려는 아이템 정보 요청일 경우..
        if (currActivatedType == (int)E.UIInven_Calculater.SHOP_BUY)
        {
            // Shop buys need the open shop UI; if it is not found, the code goes straight to
            // setActivate and leaves the maximum as it was.
            UIObj shopObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop");

            if (null != shopObj)
            {
                var uiShop = shopObj.CurrSceneUIObj.GetComponent<UIShop>();

                // Pay shop: the amount is fixed at 1, and the label text is parsed directly
                // without touching strBuilder. The method returns before setActivate, so this call
                // does not show the popup.
                if (uiShop.GetCurrActiveShopType() == (int)E.UIShop.PAY_SHOP)
                {
                    currSelectedItemAmount = 1;

                    setCurrAmountLabelStr(currSelectedItemAmount.ToString(), (int)E.UIInven_Calculater.FROM_SHOP_PAY_TO_OTHER_UI);

                    if (null != uiShop)
                    {
                        // Item indexes 0 to 4 each select a fixed value for the shop's price
                        // label; any other index leaves the label unchanged.
                        if (currSelectItemIndex == 0)
                        {
                            uiShop.uiShopSellInfo.SetPriceLabel(100);
                        }
                        else if (currSelectItemIndex == 1)
                        {
                            uiShop.uiShopSellInfo.SetPriceLabel(400);
                        }
                        else if (currSelectItemIndex == 2)
                        {
                            uiShop.uiShopSellInfo.SetPriceLabel(1300);
                        }
                        else if (currSelectItemIndex == 3)
                        {
                            uiShop.uiShopSellInfo.SetPriceLabel(2200);
                        }
                        else if (currSelectItemIndex == 4)
                        {
                            uiShop.uiShopSellInfo.SetPriceLabel(4500);
                        }
                    }

                    return;
                }
                else // 스톤 구매.
                {
                    // Other shop type: the amount starts at 1. Type -1 is not INPUT_NUMBER, so the
                    // text is parsed on its own.
                    currSelectedItemAmount = 1;

                    setCurrAmountLabelStr(currSelectedItemAmount.ToString(), -1);

                    // When the item data value is 1, the maximum is how many the avatar's silver
                    // can pay for, capped at LIMIT_ITEM_MAX_DUPLICATION_AMOUNT. Otherwise it is
                    // LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT.
                    if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex) == 1)
                    {
                        // Integer division rounds down, so 1000 silver at a cost of 30 gives 33.
                        int can_buy_count = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney
                                                 / S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(itemIndex);

                        if (can_buy_count >= UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT)
                        {
                            currSelectedItemMaxAmount = UtilitySetting.LIMIT_ITEM_MAX_DUPLICATION_AMOUNT;
                        }
                        else 
                        {
                            currSelectedItemMaxAmount = can_buy_count;
                        }
                    }
                    else
                    {
                        currSelectedItemMaxAmount = UtilitySetting.LIMIT_ITEM_MINIMUM_DUPLICATION_AMOUNT;
                    }

                    // Places the slider where the starting amount sits in the range; 1 of 33 gives
                    // about 0.03.
                    Progress_Value.value = (float)currSelectedItemAmount / currSelectedItemMaxAmount;


                    if (null != uiShop)
                    {
                        // Passes the amount to the price label; OnValueChange_Slider and
                        // OnClickMax_New do the same as the amount changes.
                        uiShop.uiShopSellInfo.SetPriceLabel(currSelectedItemAmount); 
                    }
                }
            }
        }
        else
        {
            // A slot index at or past the inventory size is refused with an error message, and the
            // method returns before showing the popup.
            if (currSelectItemInvenSlotIndex >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2($" 옳지 않은 요청 !!!!! {itemIndex} , {inventoryInfoIndex} , {tradeSlotIndex}", Color.red);
                return;
            }

            // Network trade modes (below 1) also need a trade slot index of 0 or more.
            if ((currActivatedType < 1) && (currSelectedTradeSlotIndex < 0))
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2($" 옳지 않은 요청 !!!!! {itemIndex} , {inventoryInfoIndex} , {tradeSlotIndex}", Color.red);
                return;
            }

            // Silver modes take the smaller of the avatar's silver and LIMIT_SILVER_AMOUNT as the
            // maximum; with silver at 5000 and a limit of 3000, the maximum is 3000.
            if (currActivatedType == 2 ||
                currActivatedType == (int)E.UIInven_Calculater.INVEN_TRADE_SILVER ||
                currActivatedType == (int)E.UIInven_Calculater.INVEN_THROW_AWAY ||
                currActivatedType == (int)E.UIInven_Calculater.TRADE_REGISTER_SILVER)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney >=
                    UtilitySetting.LIMIT_SILVER_AMOUNT)
                {
                    currSelectedItemMaxAmount = UtilitySetting.LIMIT_SILVER_AMOUNT;
                }
                else
                {
                    currSelectedItemMaxAmount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]
                        .mInventorySilverMoney;
                }
            }
            else //인벤토리의 아이템을 강제로.. 다른 UI로 보내려는 경우.
            {
                // All other modes allow up to the stack count held in the selected inventory slot.
                currSelectedItemMaxAmount = S01_GLOBAL_OBJECT.Instance
                    .mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex]
                    .mDuplication;
            }

            // Starts the entry at 0. INPUT_NUMBER appends the "0" to strBuilder, so the next digit
            // gives text like "07", which parses to 7.
            setCurrAmountLabelStr("0", (int)E.UIInven_Calculater.INPUT_NUMBER);
        }

        // setActivate
        setActivate(isActive);
    }

    /// <summary>
    /// Records the list index that OnClickClose will uncheck if the user cancels.
    /// </summary>
    public void SetCloseInfo(int selectInvenIndex)
    {
        currSelectInvenIndex = selectInvenIndex;
    }

    /// <summary>
    /// Plays the close sound and clears the shop's sell info in shop-buy mode. It then unchecks the
    /// character list entry unless confirm was pressed, and finally resets all state and hides the
    /// object.
    /// </summary>
    public void OnClickClose()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        if (currActivatedType == (int)E.UIInven_Calculater.SHOP_BUY)
        {
            UIObj shopObj =
                UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                         "UIShop");

            if (null != shopObj)
            {
                UIShop uiShop = shopObj.CurrSceneUIObj.GetComponent<UIShop>();

                if (null != uiShop)
                {
                    uiShop.uiShopSellInfo.Reset();
                }
            }
        }

        // Runs only when a list index was recorded and confirm was not pressed; it calls
        // OnCurrCheckerItem with false for that index and slot.
        if (currSelectInvenIndex > -1 && !isClickConfirm)
        {
            UIObj uiCharacterObj =
                UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                         "UICharacter");

            if (null != uiCharacterObj)
            {
                UICharacterPanel uiCharacterUIs = uiCharacterObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

                if (null != uiCharacterUIs)
                {
                    uiCharacterUIs.Equipment.ItemScrollView.OnCurrCheckerItem(currSelectInvenIndex,
                                                                              false, currSelectItemInvenSlotIndex);
                }
            }
        }

        // reset also hides the object and clears isClickConfirm, so the flag only affects this one
        // close.
        reset();

        setActivate(false);
    }

    /// <summary>
    /// Validates the entered amount, then routes it. Modes below 1 go to the network trade request;
    /// all others go to sendTargetOnjInfo, which also closes the popup.
    /// </summary>
    public void OnClickConfirm()
    {

        // Zero or negative amounts, including the state right after Clear, show message 347 and
        // keep the popup open.
        if (currSelectedItemAmount <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(347), Color.red);

            return;
        }


        // An amount above the maximum, such as int.MaxValue after an overflowing entry, is refused
        // the same way with message 370.
        if (currSelectedItemMaxAmount < currSelectedItemAmount)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(370), Color.red);

            return;
        }

        // Set before routing so that the OnClickClose run by sendTargetOnjInfo does not uncheck
        // the list entry.
        isClickConfirm = true;

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        if (currActivatedType < 1)
        {
            sendNetWorkTradeItem(currSelectedItemAmount, currSelectItemIndex, currSelectItemInvenSlotIndex,
                                 currSelectedTradeSlotIndex);
        }
        else
        {
            sendTargetOnjInfo(currActivatedType, currSelectedItemAmount, currSelectItemIndex,
                              currSelectItemInvenSlotIndex);
        }
    }

    /// <summary>
    /// Sends non-pay shops through OnClickConfirm; with no shop UI open, nothing happens.
    /// </summary>
    public void OnClickConfirm_New()
    {
        UIObj shopObj =
            UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                     "UIShop");

        if (null != shopObj)
        {
            UIShop uiShop = shopObj.CurrSceneUIObj.GetComponent<UIShop>();

            if (null == uiShop)
            {
                return;
            }

            if (uiShop.GetCurrActiveShopType() == (int)E.UIShop.PAY_SHOP)
            {
                if (null != IAPManager.Instance)
                {
                }
            }
            else //숫자 판.
            {
                OnClickConfirm();
            }
        }
    }

    /// <summary>
    /// Drops the last typed digit, so "125" becomes 12. With one digit or none left, the text
    /// becomes "0".
    /// </summary>
    public void OnClickBackSpace()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        if (strBuilder.Length > 1)
            strBuilder = strBuilder.Remove(strBuilder.Length - 1, 1);
        else
        {
            strBuilder.Length = 0;
            strBuilder.Append("0");
        }

        // Uses a type other than INPUT_NUMBER so the builder text is parsed as it is, without
        // being appended to itself.
        setCurrAmountLabelStr(strBuilder.ToString(), (int)E.UIInven_Calculater.FROM_SHOP_PAY_TO_OTHER_UI);
    }

    /// <summary>
    /// Each digit handler plays the click sound and appends its digit through setCurrAmountLabelStr
    /// with INPUT_NUMBER.
    /// </summary>
    public void OnClick_No1()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("1", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No2()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("2", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No3()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("3", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No4()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("4", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No5()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("5", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No6()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("6", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No7()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("7", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No8()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("8", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No9()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("9", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    public void OnClick_No0()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        setCurrAmountLabelStr("0", (int)E.UIInven_Calculater.INPUT_NUMBER);
    }

    /// <summary>
    /// Empties the builder and sets the amount to 0, which OnClickConfirm rejects until a digit is
    /// typed.
    /// </summary>
    public void OnClickClear()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        strBuilder.Length = 0;
        setCurrAmountLabel(0);
    }

    /// <summary>
    /// Fills the entry with the whole silver amount or the slot's full stack count. It does not
    /// read currSelectedItemMaxAmount, so confirm still checks the value against it.
    /// </summary>
    public void OnClickMax()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E.E_EFS_INDEX_IN_GAME.CLOSE);

        strBuilder.Length = 0;

        if (currActivatedType == 2
            || currActivatedType == (int)E.UIInven_Calculater.INVEN_TRADE_SILVER
            || currActivatedType == (int)E.UIInven_Calculater.INVEN_THROW_AWAY
            || currActivatedType == (int)E.UIInven_Calculater.TRADE_REGISTER_SILVER)
        {
            // The builder gets the same text as the label so that later digits append after it;
            // 250 then 3 gives 2503.
            strBuilder.Append(S01_GLOBAL_OBJECT.Instance
                .mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney.ToString());

            setCurrAmountLabelStr(
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]
                    .mInventorySilverMoney.ToString(), (int)E.UIInven_Calculater.FROM_SHOP_PAY_TO_OTHER_UI);
        }
        else
        {
            strBuilder.Append(S01_GLOBAL_OBJECT.Instance
                .mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInvenSlotIndex]
                .mDuplication.ToString());

            setCurrAmountLabelStr(
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]
                    .mInventoryInfo[currSelectItemInvenSlotIndex]
                    .mDuplication.ToString(), (int)E.UIInven_Calculater.FROM_SHOP_PAY_TO_OTHER_UI);
        }
    }

    /// <summary>
    /// Reports whether the popup's own GameObject is active, whatever the state of its parents.
    /// </summary>
    public bool IsActivateCalculater()
    {
        return gameObject.activeSelf;
    }

    /// <summary>
    /// Converts the slider position to an amount by rounding max × value up, so max 7 at 0.5 gives
    /// 4. A result of 0 is raised to 1, so the slider never sets zero.
    /// </summary>
    public void OnValueChange_Slider()
    {
        int calced_slider_value = Mathf.CeilToInt((float)currSelectedItemMaxAmount * Progress_Value.value);

        if (0 == calced_slider_value)
        {
            calced_slider_value = 1;
        }

        currSelectedItemAmount = calced_slider_value;
        // Writes the label as a plain number, without the grouping that setCurrAmountLabel adds,
        // and leaves strBuilder unchanged.
        CurrAmountLabel.text = calced_slider_value.ToString();

        // Keeps the shop's price label in step with the amount whenever a shop UI is open.
        UIObj shopObj =
            UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                     "UIShop");

        if (null != shopObj)
        {
            UIShop uiShop = shopObj.CurrSceneUIObj.GetComponent<UIShop>();

            if (null != uiShop)
            {
                uiShop.uiShopSellInfo.SetPriceLabel(currSelectedItemAmount);
            }
        }
    }

    /// <summary>
    /// Jumps to the computed maximum and moves the slider to its end, then refreshes the shop price
    /// label as OnValueChange_Slider does.
    /// </summary>
    public void OnClickMax_New()
    {
        currSelectedItemAmount = currSelectedItemMaxAmount;
        Progress_Value.value = 1.0F;
        CurrAmountLabel.text = currSelectedItemAmount.ToString();

        UIObj shopObj =
            UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                     "UIShop");

        if (null != shopObj)
        {
            UIShop uiShop = shopObj.CurrSceneUIObj.GetComponent<UIShop>();

            if (null != uiShop)
            {
                uiShop.uiShopSellInfo.SetPriceLabel(currSelectedItemAmount);
            }
        }
    }

    /// <summary>
    /// Forwards the inventory slot, the amount and the trade slot, in that order, to
    /// T_INVENTORY_TO_TRADE.
    /// </summary>
    private void sendNetWorkTradeItem(int currSelectedItemAmount, int currSelectedItemIndex,
                                      int currSelectedItemInvenSlotIndex, int currSelectedTradeSlotIndex)
    {
        S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(currSelectedItemInvenSlotIndex, currSelectedItemAmount,
                                                         currSelectedTradeSlotIndex);
    }

    /// <summary>
    /// Finds the UI that matches the mode by name and hands it the amount, plus the item and slot
    /// where needed, then closes the popup. The switch reads the field currActivatedType, and a
    /// mode with no case only closes.
    /// </summary>
    private void sendTargetOnjInfo(int currActivateType, int currItemAmount, int currItemIndex, int currItemInvenslotIndex)
    {
        switch (currActivatedType)
        {
            case (int)E.UIInven_Calculater.INVEN_TRADE_SILVER:
            {
                UIObj invenObj =
                    UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                             "UIInven");

                if (null != invenObj)
                {
                    UIInven uiInven = invenObj.CurrSceneUIObj.GetComponent<UIInven>();

                    if (null != uiInven)
                    {
                        uiInven.UITrade.SetTradeSilverInfoData(currItemAmount);
                    }
                }
            }
                break;
            case (int)E.UIInven_Calculater.SHOP_BUY:
            {
                UIObj shopObj =
                    UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                             "UIShop");

                if (null != shopObj)
                {
                    UIShop uiShop = shopObj.CurrSceneUIObj.GetComponent<UIShop>();

                    if (null != uiShop)
                    {
                        // The total price is the amount times the item's buy cost; 3 at 250 gives
                        // 750.
                        uiShop.uiShopSellInfo.SetCurrSelectedItemAmounPrice(currItemIndex, currItemAmount,
                                                    currItemInvenslotIndex,
                                                    currItemAmount * S03_DATA_OBJECT.Instance.GET_BUY_COST_WITH_ITEM_DATA(currItemIndex));
                    }
                }
            }
                break;
            case (int)E.UIInven_Calculater.INVEN_THROW_AWAY:
            {
                UIObj charObj =
                    UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                             "UICharacter");

                if (null != charObj)
                {
                    UICharacterPanel uiCharacter = charObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

                    if (null != uiCharacter)
                    {
                        uiCharacter.Equipment.SetThrowAwaySilverInfoData(currItemAmount);
                    }
                }
            }
                break;
            // This mode passes the item index and slot as well as the amount to the character
            // panel.
            case (int)E.UIInven_Calculater.THROW_AWAY_BURNING_RING:
            {
                UIObj charObj =
                    UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                             "UICharacter");

                if (null != charObj)
                {
                    UICharacterPanel uiCharacter = charObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();

                    if (null != uiCharacter)
                    {
                        uiCharacter.Equipment.SetItemThrowAwayInfoData(currItemAmount, currItemIndex, currItemInvenslotIndex);
                    }
                }
            }
                break;
            case (int)E.UIInven_Calculater.TRADE_REGISTER_SILVER:
            {
                UIObj tradeObj =
                    UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                             "UITrade");

                if (null != tradeObj)
                {
                    UITrade uiTrade = tradeObj.CurrSceneUIObj.GetComponent<UITrade>();

                    if (null != uiTrade)
                    {
                        uiTrade.SetRegisterSilverItem(currItemAmount);
                    }
                }
            }
                break;
            // Item registration sends the item index, slot and amount, while the silver
            // registration case above sends the amount only.
            case (int)E.UIInven_Calculater.TRADE_REGISTER:
            {
                UIObj tradeObj =
                    UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY,
                                                                             "UITrade");

                if (null != tradeObj)
                {
                    UITrade uiTrade = tradeObj.CurrSceneUIObj.GetComponent<UITrade>();

                    if (null != uiTrade)
                    {
                        uiTrade.SetRegisterItem(currItemIndex, currItemInvenslotIndex, currItemAmount);
                    }
                }
            }

                break;
        }

        // Runs after every case. isClickConfirm is already true here, so the list entry is not
        // unchecked.
        OnClickClose();
    }

    private void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    /// <summary>
    /// Stores the amount and shows it in yellow with the current culture's group separators, for
    /// example 12345 as 12,345 in English cultures.
    /// </summary>
    private void setCurrAmountLabel(int amount)
    {
        currSelectedItemAmount = amount;

        if (null != CurrAmountLabel)
        {
            UtilitySetting.SET_LABEL(CurrAmountLabel, string.Format("{0:n0}", currSelectedItemAmount),
                                     Color.yellow);
        }
    }

    /// <summary>
    /// With INPUT_NUMBER, appends the text to strBuilder and parses the whole builder; other types
    /// parse the text alone. An entry that does not fit an int, such as 2147483648, is replaced by
    /// int.MaxValue in both the value and the builder.
    /// </summary>
    private void setCurrAmountLabelStr(string message, int type = 0)
    {
        if (type == (int)E.UIInven_Calculater.INPUT_NUMBER)
        {
            strBuilder.Append(message);
        }

        int setAmount = -1;

        try
        {
            if (type == (int)E.UIInven_Calculater.INPUT_NUMBER)
            {
                setAmount = int.Parse(strBuilder.ToString());
            }
            else
            {
                setAmount = int.Parse(message);
            }
        }
        catch (System.Exception)
        {
            // max 값으로 읽어진다.
            setAmount = int.MaxValue;
            strBuilder.Length = 0;
            strBuilder.Append(setAmount.ToString());
        }

        setCurrAmountLabel(setAmount);
    }

    private void setMaxBtnLabel()
    {
        if (null != MaxBtnLabel)
        {
            UtilitySetting.SET_LABEL(MaxBtnLabel, "MAX", Color.white);
        }
    }

    private void setConfirmBtnLabel()
    {
        if (null != ConfirmBtnLabel)
        {
            UtilitySetting.SET_LABEL(ConfirmBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(86), Color.white);
        }
    }

    private void setCalculaterDescLabel()
    {
        if (null != CalculaterDescLabel)
        {
            UtilitySetting.SET_LABEL(CalculaterDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(346), Color.white);
        }
    }

    /// <summary>
    /// Creates the builder once and keeps it across later calls, sets the fixed button and
    /// description labels, then resets state and hides the popup.
    /// </summary>
    private void initialize()
    {
        if (null == strBuilder)
        {
            strBuilder = new StringBuilder();
            strBuilder.Length = 0;
        }

        setMaxBtnLabel();
        setConfirmBtnLabel();
        setCalculaterDescLabel();

        reset();
    }

    /// <summary>
    /// Clears every selection field, the typed text and the amount (through setCurrAmountLabel),
    /// and hides the object. With the maximum at -1, any positive amount fails the confirm check
    /// until SetActivate sets a new maximum.
    /// </summary>
    private void reset()
    {
        currSelectItemIndex = -1;

        currSelectItemInvenSlotIndex = -1;
        currSelectedTradeSlotIndex = -1;
        currSelectedItemMaxAmount = -1;
        currActivatedType = -1;
        currSelectInvenIndex = -1;
        isClickConfirm = false;

        if (null != strBuilder)
        {
            strBuilder.Length = 0;
        }

        setCurrAmountLabel(0);

        setActivate(false);
    }
}
