/*
 * Runs the trade-box tab of the inventory: TradeDatas slot views mirror the avatar's mTradeInfo,
 * and two labels and a button show the silver held in trade. Registering an item takes two steps.
 * SetOnRegisterItem, reached from a slot's register button, stores the target trade slot, sets the
 * pending flag and shows BlockObj. The next inventory selection then opens the calculator for an
 * item-to-trade transfer instead of the equipment info panel. Transfers go to the server through
 * S02_NETWORK_OBJECT. UpdateTradeItem rebuilds everything from global data and clears the pending
 * state, and Reset or the block's close button cancel it.
 */
using UnityEngine;

public class UIInven_Trade : UIObjContents
{
    public UITradeScrollView ScrollView;

    public UIInven_TradeItemData[] TradeDatas;

    public UILabel BottomSilverMoneyLabel;
    public UILabel BottomSilverMoneyValueLabel;

    public GameObject GetSilverMoneyBtn;

    public UIEquipmentInfo_new EquipInfo;
    public GameObject BlockObj;

    public UIInven_Calculater Calculater;

    /// <summary>
    /// The trade slot waiting for an item, or -1 when none is pending.
    /// </summary>
    private int currSelectedTradeItemSlotIndex;
    /// <summary>
    /// Chooses the branch taken by OnSelectInvenItem.
    /// </summary>
    private bool isReadyTradeItemRegisterd;

    /// <summary>
    /// The scroll view highlight is always updated. With nothing pending, this opens equipment info
    /// for the selected inventory slot. With a registration pending, it opens the calculator with
    /// the item index, the inventory slot and the stored trade slot.
    /// </summary>
    public void OnSelectInvenItem(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInvenSlotIndex, UIAtlas atlas)
    {
        if (null != ScrollView)
        {
            ScrollView.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        if (false == isReadyTradeItemRegisterd)
        {
            if (null != EquipInfo)
            {
                EquipInfo.SetActivate(true, (int)EquipmentInfoScroll.ButtonStep.Inventory, -1, currSelectItemInvenSlotIndex, atlas);
            }
        }
        else
        {
            // This path requires Calculater to be assigned. A selection made while the calculator
            // is already open is ignored.
            if (true == Calculater.IsActivateCalculater()) return;

            if (null != Calculater)
            {
                Calculater.SetActivate((int)UIInven_Calculater.CalcType.TradeItemToInven, true, currSelectItemIndex, currSelectItemInvenSlotIndex, currSelectedTradeItemSlotIndex);
            }
        }
    }

    /// <summary>
    /// Stores the slot and sets the flag before resetting the scroll view, so the next inventory
    /// selection is routed to the calculator.
    /// </summary>
    public void SetOnRegisterItem(int currSelectTradeSlotIndex)
    {
        currSelectedTradeItemSlotIndex = currSelectTradeSlotIndex;

        isReadyTradeItemRegisterd = true;

        if (null != ScrollView)
        {
            ScrollView.Reset();
        }

        // BlockObj stays visible while the registration is pending. OnClickCloseBlockObj cancels
        // it through Reset.
        setActivateBlockObj(true);
    }

    /// <summary>
    /// Full refresh after a trade change: it resets the child panels, rebuilds each slot from
    /// mTradeInfo, refreshes the silver value and button, clears any pending registration and hides
    /// the block. The static caption label is set only in initialize.
    /// </summary>
    public void UpdateTradeItem()
    {
        if (null != EquipInfo)
        {
            EquipInfo.Reset();
        }

        if (null != ScrollView)
        {
            ScrollView.Initialize();
        }

        if (null != Calculater)
        {
            Calculater.Reset();
        }

        // Slot i is built from mTradeInfo[i], so mTradeInfo needs at least as many entries as
        // TradeDatas. Each slot's atlas is chosen by its item's second equip info.
        for (int i = 0; i < TradeDatas.Length; ++i)
        {
            TradeDatas[i].Initialize(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex, i,
                ScrollView.GetAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex)));
        }

        setBottomSilverMoneyValueLabel();

        // 은화 가져오기버튼 엑티브 여부 체크
        setActiveGetSilverMoneyBtn(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney <= 0 ? false : true);

        // Clears the pending registration, so a selection made after the refresh opens equipment
        // info again.
        reset();

        setActivateBlockObj(false);
    }

    /// <summary>
    /// Cancels a pending registration through the overridden Reset.
    /// </summary>
    public void OnClickCloseBlockObj()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.TabOn);

        Reset();
    }

    /// <summary>
    /// Ignored while the calculator is open. Otherwise it opens the calculator in silver-to-trade
    /// mode with -1 for both slot indexes and 0 for the trade slot.
    /// </summary>
    public void OnClickTradeSilver()
    {
        if (true == Calculater.IsActivateCalculater()) return;

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.TabOn);

        if (null != Calculater)
        {
            Calculater.SetActivate((int)UIInven_Calculater.CalcType.TradeSilverToInven, true, -1, -1, 0);
        }
    }

    /// <summary>
    /// Passes -1 for both slot arguments. sendNetWorkTradeRegistrationItem rejects -1 in any of its
    /// arguments, so silver goes through this method instead.
    /// </summary>
    public void SetTradeSilverInfoData(int silverAmount)
    {
        S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(-1, silverAmount, -1);
    }

    /// <summary>
    /// Builds the local state and the children before the base initialization runs.
    /// </summary>
    public override void InitializeContents()
    {
        initialize();

        base.InitializeContents();
    }

    /// <summary>
    /// The type argument is not used, and the base Reset is called with its default.
    /// </summary>
    public override void Reset(int type = 0)
    {
        if (null != EquipInfo)
        {
            EquipInfo.Reset();
        }

        if (null != ScrollView)
        {
            ScrollView.Reset();
        }

        reset();

        setActivateBlockObj(false);

        base.Reset();
    }

    /// <summary>
    /// Withdraws the whole silver balance held in trade. A balance of zero or less shows a red
    /// message and returns before the sound and any request.
    /// </summary>
    public void OnClickGetSilverMoney()
    {
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("거래창에서 찾을 수 있는 은화가 없습니다.", Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.TabOn);
        S02_NETWORK_OBJECT.Instance.T_TRADE_TO_INVENTORY(-1, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney,
                    -1);
    }

    // 인벤 -> 거래
    private void sendNetWorkTradeRegistrationItem(int inventorySlotIndex, int amount, int tradeInfoSlotIndex)
    {
        // Any argument of -1 or lower aborts silently. An amount of 0 passes the checks and is
        // still sent.
        if (inventorySlotIndex <= -1) return;
        if (amount <= -1) return;
        if (tradeInfoSlotIndex <= -1) return;

        S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(inventorySlotIndex, amount, tradeInfoSlotIndex);
    }

    private void setBottomSilverMoneyLabel()
    {
        if (null != BottomSilverMoneyLabel)
        {
            UtilitySetting.SET_LABEL(BottomSilverMoneyLabel
                                            ,S03_DATA_OBJECT.Instance.GET_MESSAGE(313)
                                            , Color.white);
        }
    }

    /// <summary>
    /// Formats the balance with group separators, so 1234567 appears as "1,234,567" in a culture
    /// that uses commas.
    /// </summary>
    private void setBottomSilverMoneyValueLabel()
    {
        if (null != BottomSilverMoneyValueLabel)
        {
            UtilitySetting.SET_LABEL(BottomSilverMoneyValueLabel
                                            ,string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney)
                                            ,new Color(1f, 0.7764706f, 0.007843138f));
        }
    }

    private void setActivateBlockObj(bool isActive)
    {
        if (null != BlockObj)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, BlockObj);
        }
    }

    /// <summary>
    /// Clears the pending state, initializes the children, builds the slots, then hides the block
    /// and fills both silver labels.
    /// </summary>
    private void initialize()
    {
        reset();

        if (null != Calculater)
        {
            Calculater.Initialize();
        }

        if (null != EquipInfo)
        {
            EquipInfo.Initialize();
        }

        if (null != ScrollView)
        {
            ScrollView.Initialize();
        }

        for (int i = 0; i < TradeDatas.Length; ++i)
        {
            TradeDatas[i].Initialize(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex, i, 
                ScrollView.GetAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(
                    S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[i].mIndex)));
        }

        setActivateBlockObj(false);

        setBottomSilverMoneyLabel();
        setBottomSilverMoneyValueLabel();

        // The withdraw button is shown only for a positive balance, matching the early return in
        // OnClickGetSilverMoney.
        setActiveGetSilverMoneyBtn(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney <= 0 ? false : true);
    }

    private void setActiveGetSilverMoneyBtn(bool isActive)
    {
        if (null != GetSilverMoneyBtn)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, GetSilverMoneyBtn);
        }
    }

    /// <summary>
    /// Returns to the no-pending state: no target slot, and the flag cleared.
    /// </summary>
    private void reset()
    {
        currSelectedTradeItemSlotIndex = -1;
        isReadyTradeItemRegisterd = false;
    }
}
