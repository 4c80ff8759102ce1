/*
 * Keeps an ordered queue of inventory slots picked for discarding or selling, shows their summed
 * sell price, and sends them to the server one request at a time. AddData and RemoveData edit the
 * queue as slots are picked; grade-4 or improved items first go through a confirmation popup,
 * whose OK callback enqueues them from the remembered selection fields. The click handlers check
 * the whole queue but send only the head entry, and each UpdateThrowAwayItem or UpdateSellItem
 * call drops the head and sends the next, so the queue drains one request per call. Initialize
 * must run before the other calls, because it creates the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One queued entry: the inventory slot, the item index read when it was picked, and the amount.
/// Lookups and removals match on the slot field only.
/// </summary>
public class TempThrowAwayItemData
{
    public int itemInventoryInfoSlotIndex;
    public int itemInventoryInfoSlotItemIndex;
    public int itemInventoryInfoSlotAmount;
}

public class UIItemThrowAway : MonoBehaviour
{

    //-- TEXT

    public UILabel UpperDescLabel;

    public UILabel LowerDescLabel;

    public UILabel ItemThrowAwayBtnLabel;

    public UILabel SilverThrowAwayBtnLabel;

    public UILabel ItemSellTotalSilverLabel;

    public UILabel TotalSilverLabel;

    public UILabel SellBtnLabel;

    /// <summary>
    /// The last AddData arguments are kept here so the popup callback can rebuild the entry after
    /// the popup closes; reset sets the slot and amount fields to -1 but leaves the item index.
    /// </summary>
    private int currSelectedInvenInfoSlotIndex;

    private int currSelectedInvenInfoSlotItemIndex;

    private int currSelectedItemAmount;

    /// <summary>
    /// Index 0 is always the entry that the next network request targets. The list is null until
    /// initialize runs.
    /// </summary>
    private List<TempThrowAwayItemData> throwAwayItemList;

    /// <summary>
    /// This is the last total shown in TotalSilverLabel and is set only by
    /// setTotalSilverMoenyLabel; OnClickSellItem reads it for the silver cap check.
    /// </summary>
    private int currTotalSilverCost = 0; 

    public void Initialize()
    {
        initialize();
    }

    public void SetActivate(bool isActive)
    {
        setActivate(isActive);
    }

    /// <summary>
    /// Records the selection, then either opens a confirmation popup or enqueues the entry
    /// directly.
    /// </summary>
    public void AddData(int amount, int itemIndex, int invenInfoSlotIndex)
    {
        currSelectedInvenInfoSlotIndex = invenInfoSlotIndex;
        currSelectedInvenInfoSlotItemIndex = itemIndex;
        currSelectedItemAmount = amount;

        TempThrowAwayItemData data = new TempThrowAwayItemData();
        {
            data.itemInventoryInfoSlotIndex = currSelectedInvenInfoSlotIndex;
            data.itemInventoryInfoSlotItemIndex = currSelectedInvenInfoSlotItemIndex;
            data.itemInventoryInfoSlotAmount = currSelectedItemAmount;
        }

        // The grade test runs first, so a grade-4 item gets popup 3 even if its slot is also
        // improved; popup 8 is used only for improved items of other grades.
        if (UtilitySetting.GetItemGrade(currSelectedInvenInfoSlotItemIndex)==4)
        {
            if (null != UIController.Instance)
                UIController.Instance.SetActiveQAPopup(3,
                     S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(currSelectedInvenInfoSlotItemIndex), onCallbackSellOk, onCallbackSellCancel
                     );
        }
        else if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[data.itemInventoryInfoSlotIndex].mImprove > 0 )
        {
            if (null != UIController.Instance)
                UIController.Instance.SetActiveQAPopup(8,
                     S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(currSelectedInvenInfoSlotItemIndex), onCallbackSellOk, onCallbackSellCancel
                     );
        }
        else
        {
            if(!throwAwayItemList.Contains(data))
                throwAwayItemList.Add(data);
        }
        
        // The total is recomputed in every branch, so while a popup is open the shown total leaves
        // out the pending item until onCallbackSellOk recomputes it.
        reSetData(0);
    }

    public void RemoveData(int amount, int itemIndex, int invenInfoSlotIndex)
    {
        currSelectedInvenInfoSlotIndex = invenInfoSlotIndex;
        // The total is recomputed before the entry is removed: the full sum minus the first entry
        // in this slot. Example: A at 10 silver x2 and B at 5 x1, removing A gives 25 - 20 = 5.
        // The sum prices the item now in each slot, while the subtraction prices the item index
        // saved in the entry.
        reSetData(1);

        TempThrowAwayItemData data = new TempThrowAwayItemData();
        {
            data.itemInventoryInfoSlotIndex = currSelectedInvenInfoSlotIndex;
            data.itemInventoryInfoSlotItemIndex = itemIndex;
            data.itemInventoryInfoSlotAmount = amount;
        }

        // Only the first entry with this slot is removed, then the loop stops.
        for (int i = 0; i < throwAwayItemList.Count; i++)
        {
            if (throwAwayItemList[i].itemInventoryInfoSlotIndex == invenInfoSlotIndex)
            {
                throwAwayItemList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search by slot; it returns null when the slot is not queued.
    /// </summary>
    public TempThrowAwayItemData FindTempThrowAwayItemData(int inventoryInfoSlotIndex)
    {
        for (int i = 0; i < throwAwayItemList.Count; i++)
        {
            if (throwAwayItemList[i].itemInventoryInfoSlotIndex == inventoryInfoSlotIndex)
            {
                return throwAwayItemList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Bounds-checked access, which returns null for a negative index or one past the end.
    /// </summary>
    public TempThrowAwayItemData FindTempThrowAwayItemDataByArrayIndex(int index)
    {
        if (index < 0)
            return null;
        
        if (throwAwayItemList.Count <= index)
            return null;

        return throwAwayItemList[index];        
    }

    public int GetNextTempThrowWayItemData(int inventoryInfoSlotIndex)
    {
        return -1;        
    }

    /// <summary>
    /// The Update methods use this to ignore calls when the queue is empty.
    /// </summary>
    public bool isCheckRemainSellItem()
    {
        return (throwAwayItemList.Count > 0) ? true : false;
    }

    public void Reset()
    {
        reset();
    }

    //-- Event

    public void OnClickThrowAwayItem()
    {
        // The checks cover the whole queue, meaning null, empty, or any locked entry, but only the
        // head is sent here; UpdateThrowAwayItem sends the rest.
        if (null == throwAwayItemList)
            return;

        if ( 0 >= throwAwayItemList.Count)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(368), Color.red);
            return;
        }

        // Any nonzero lock value on any queued item blocks discarding the whole batch.
        if( CheckContainLockItem() )
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("버릴 수 없는 아이템이 포함되어 있습니다.", Color.red);
            return;
        }

        sendNetworkThrowAwayItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
    }

    public void OnClickThrowAwaySilver()
    {
        // Requires a positive silver balance, then hands off to the character panel's equipment
        // view. The queue is not touched.
        if( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney <= 0 )
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(369), Color.red);
            return;
        }

        UIObj tempUIobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
        if( null != tempUIobj )
        {
            UICharacterPanel tempPanel = tempUIobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if( null != tempPanel)
            {
                tempPanel.Equipment.SetThrowAwaySilver();                
            }
        }
    }

    public void OnClickSellItem()
    {
        if (null == throwAwayItemList)
            return;

        Debug.Log( currTotalSilverCost );

        // The cap check runs before the empty check and uses the total last shown. Example:
        // holding 900 with a limit of 1000 and a total of 150 gives 1050 and is refused; a sum of
        // exactly 1000 is allowed.
        if( currTotalSilverCost + S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney > UtilitySetting.LIMIT_SILVER_AMOUNT)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("은화 보관량이 최대치를 초과하여 판매가 불가능합니다.", Color.red);
            return;
        }


        if (0 >= throwAwayItemList.Count)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(368), Color.red);
            return;
        }

        // Selling is blocked only by a lock value of 2, while discarding is blocked by any nonzero
        // value.
        if (CheckContainLockItem_Quest())
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("임무용 아이템이 포함되어 있습니다.", Color.red);
            return;
        }

        sendNetworkSellItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
    }

    private bool CheckContainLockItem()
    {
        for( int i = 0; i < throwAwayItemList.Count; ++i)
        {
            // Checks the item index stored in the entry, not the slot's current contents.
            if ( 0 < S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(throwAwayItemList[i].itemInventoryInfoSlotItemIndex))
                return true;
        }

        return false;
    }

    private bool CheckContainLockItem_Quest()
    {
        for (int i = 0; i < throwAwayItemList.Count; ++i)
        {
            if ( 2 == S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(throwAwayItemList[i].itemInventoryInfoSlotItemIndex))
                return true;
        }

        return false;
    }

    public void OnClickClose()
    {
        // Refreshes the character panel's equipment and camera, then zeroes the total, hides this
        // object and clears the queue.
        UIObj tempUIobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
        if (null != tempUIobj)
        {
            UICharacterPanel tempPanel = tempUIobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if (null != tempPanel)
            {

                tempPanel.Equipment.UpdateEquipmentItem();
                tempPanel.CharModel.SetActiveCharacterCamera1(true);
            }
        }
        setTotalSilverMoenyLabel(0);
        setActivate(false);
        reset();
        
    }

    public bool GetIsActiveObj()
    {
        return this.gameObject.activeSelf;
    }

    public void UpdateThrowAwayItem()
    {
        // Each call removes the head entry and sends the next one. When the queue becomes empty,
        // it resets the equipment scroll view and clears the state.
        if (isCheckRemainSellItem())
        {
            throwAwayItemList.RemoveAt(0);

            if (0 < throwAwayItemList.Count)
            {
                sendNetworkThrowAwayItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
            }
            else
            {
                UIObj tempPanelObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
                if (null != tempPanelObj)
                {
                    UICharacterPanel tempPanel = tempPanelObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
                    if (null != tempPanel)
                    {
                        tempPanel.Equipment.ItemScrollView.Reset_ScrollView();
                    }
                }
                setTotalSilverMoenyLabel(0);
                reset();
            }
        }
    }

    public void UpdateSellItem()
    {
        // Mirrors UpdateThrowAwayItem for selling: it drops the head, sends the next sale, or
        // resets everything once the queue is empty.
        if (isCheckRemainSellItem())
        {
            throwAwayItemList.RemoveAt(0);

            if (0 < throwAwayItemList.Count)
            {
                sendNetworkSellItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
            }
            else
            {
                UIObj tempPanelObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
                if (null != tempPanelObj)
                {
                    UICharacterPanel tempPanel = tempPanelObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
                    if (null != tempPanel)
                    {
                        tempPanel.Equipment.ItemScrollView.Reset_ScrollView();
                    }
                }
                setTotalSilverMoenyLabel(0);
                reset();
            }
        }
    }

    //-- CALLBACK
    void onCallbackSellOk()
    {
        // OK path: closes the popup and enqueues the entry rebuilt from the selection fields that
        // AddData saved, then recomputes the total.
        if (null != UIController.Instance)
            UIController.Instance.ClearPopup();

        TempThrowAwayItemData data = new TempThrowAwayItemData();
        {
            data.itemInventoryInfoSlotIndex = currSelectedInvenInfoSlotIndex;
            data.itemInventoryInfoSlotItemIndex = currSelectedInvenInfoSlotItemIndex;
            data.itemInventoryInfoSlotAmount = currSelectedItemAmount;
        }

        if (!throwAwayItemList.Contains(data))
            throwAwayItemList.Add(data);

        reSetData(0);
    }

    /// <summary>
    /// Cancel path: closes the popup and asks the equipment view to unselect the item. Nothing is
    /// enqueued.
    /// </summary>
    void onCallbackSellCancel()
    {
        if (null != UIController.Instance)
            UIController.Instance.ClearPopup();

        UIObj tempUIobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
        if (null != tempUIobj)
        {
            UICharacterPanel tempPanel = tempUIobj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if (null != tempPanel)
            {
                tempPanel.Equipment.UnSelectSelectdItem();
            }
        }
    }

    //-- SEND NETWORK
    void sendNetworkThrowAwayItem(int inventorySlotIndex, int itemAmount)
    {
        // The item index is read from the slot's current contents; an index of 0 or less ends the
        // call without a request.
        int itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[inventorySlotIndex].mIndex;
        if (0 >= itemIndex)
            return;

        // If this returns without sending, the head entry stays in the queue.
        if (0 != S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(itemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("버릴 수 없는 아이템입니다.");
            return;
        }


        // An amount of -1, the value reset uses, sends nothing.
        if (-1 != itemAmount)
            S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(inventorySlotIndex, itemAmount);
    }

    void sendNetworkSellItem(int inventorySlotIndex, int itemAmount)
    {
        int itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[inventorySlotIndex].mIndex;
        // Only a lock value of 2 stops a sale here. A slot or amount of -1 skips the request.
        if (2 == S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(itemIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("판매 할 수 없는 아이템입니다.");
            return;
        }

        if (-1 != inventorySlotIndex && -1 != itemAmount)
            S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_SHOP(inventorySlotIndex, itemAmount);
    }

    /// <summary>
    /// Type 0 sums price x amount over the queue. Type 1 does the same, then subtracts the first
    /// entry matching currSelectedInvenInfoSlotIndex. Any other type yields 0. Example: entries at
    /// 30 x3 and 12 x1 give 102. The result goes to the label and currTotalSilverCost.
    /// </summary>
    void reSetData(int type)
    {
        int totalSilver = 0;

        if (0 == type)
        {
            for (int i = 0; i < throwAwayItemList.Count; i++)
            {
                totalSilver += S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA(
                   S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) *
                   throwAwayItemList[i].itemInventoryInfoSlotAmount;
            }
        }

        if (1 == type)
        {
            for (int i = 0; i < throwAwayItemList.Count; i++)
            {
                totalSilver += S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA(
                   S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) *
                   throwAwayItemList[i].itemInventoryInfoSlotAmount;
            }

            for (int i = 0; i < throwAwayItemList.Count; i++)
            {
                if (throwAwayItemList[i].itemInventoryInfoSlotIndex == currSelectedInvenInfoSlotIndex)
                {
                    totalSilver -= S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA(throwAwayItemList[i].itemInventoryInfoSlotItemIndex) *
                        throwAwayItemList[i].itemInventoryInfoSlotAmount;
                    break;
                }
            }
        }

        setTotalSilverMoenyLabel(totalSilver);
    }

    void setSellBtnLabel()
    {
        if (null != SellBtnLabel)
        {
            // The label gets fixed message text, and the step is skipped if the label is
            // unassigned.
            UtilitySetting.SET_LABEL(SellBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(364), Color.white);
        }
    }

    void setTotalSilverMoenyLabel(int totalSiver)
    {
        if (null != TotalSilverLabel)
        {
            // The {0:n0} format adds group separators and no decimals, for example 12345 becomes
            // "12,345" under an English culture.
            UtilitySetting.SET_LABEL(TotalSilverLabel, string.Format("{0:n0}", totalSiver), new Color(1f, 0.7764706f, 0.007843138f));
        }

        // Stored even when the label is unassigned, so the sell cap check still sees the total.
        currTotalSilverCost = totalSiver;
    }

    void setItemSellTotalSilverLabel()
    {
        if (null != ItemSellTotalSilverLabel)
        {
            UtilitySetting.SET_LABEL(ItemSellTotalSilverLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(365), new Color(0.7725490f, 0.7294118f, 0.6588235f));
        }
    }

    void setSilverThrowAwayBtnLabel()
    {
        if (null != SilverThrowAwayBtnLabel)
        {
            UtilitySetting.SET_LABEL(SilverThrowAwayBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(366), Color.white);
        }
    }

    void setItemThrowAwayBtnLabel()
    {
        if (null != ItemThrowAwayBtnLabel)
        {
            UtilitySetting.SET_LABEL(ItemThrowAwayBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(367), Color.white);
        }
    }

    void setLowerDescLabel()
    {
    }

    void setUpperDescLabel()
    {
    }

    void initialize()
    {
        // The list is created only once, so repeated calls keep the same list object and reset
        // then empties it.
        if (null == throwAwayItemList)
        {
            throwAwayItemList = new List<TempThrowAwayItemData>();
        }

        setUpperDescLabel();
        setLowerDescLabel();
        setItemThrowAwayBtnLabel();
        setSilverThrowAwayBtnLabel();
        setItemSellTotalSilverLabel();
        setTotalSilverMoenyLabel(0);
        setSellBtnLabel();

        // Clears the queue and zeroes the total, after which the panel is hidden until
        // SetActivate(true).
        reset();

        setActivate(false);
    }

    void setActivate(bool isActivate)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, this.gameObject);
    }

    void reset()
    {
        currSelectedInvenInfoSlotIndex = -1;
        currSelectedItemAmount = -1;
        // Zeroing here also resets currTotalSilverCost, so a later sell check starts from zero.
        setTotalSilverMoenyLabel(0);

        if (null != throwAwayItemList)
            throwAwayItemList.Clear();
    }
}
