/*
 * Shows one side of a trade window: an owner name label, a row of slot widgets and a silver amount
 * label. A request to register an inventory item is checked against a local list of inventory slot
 * indices and against the avatar's trade capacity before it is sent to the server. That list grows
 * only when an INVENTORY_TO_TRADE broadcast reports success, which is heard only while the
 * component is enabled. Slot visuals are filled separately when the server reports an item, and
 * only if a UITrade object is active in the PLAY scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITradeInfo : MonoBehaviour
{
    //==================================================================================
    // Inspector 조율 변수.
    //==================================================================================
    public UILabel ownerAvatarName;
    public UITradeSlotItem[] registerSlotItems;
    public UILabel silverAmountLabel;
    public UISprite RegistBg;

    //==================================================================================
    // 로직 변수.
    //==================================================================================
    private int registerdSilverAmount;
    /// <summary>
    /// Its Count also serves as the next trade slot number, e.g. two confirmed items give Count 2,
    /// so the next request targets slot 2.
    /// </summary>
    private List<int> currRegisterdItme_InvenNumList = new List<int>(); // 지금 거래 등록된 인벤슬롯 Index 번호들

    //==================================================================================
    // 유니티 함수.
    //==================================================================================
    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable means server results that arrive
        // while this object is inactive are not recorded in the list.
        BroadCastMessenger<int, int>.AddListener(BroadcastEvent.INVENTORY_TO_TRADE, new PCallback<int, int>(OnServer_InventoryoTrade));
    }

    void OnDisable()
    {
        BroadCastMessenger<int, int>.RemoveListener(BroadcastEvent.INVENTORY_TO_TRADE, new PCallback<int, int>(OnServer_InventoryoTrade));
    }

    //==================================================================================
    // 함수.
    //==================================================================================
    public void Initialize()
    {
        initialize();
    }

    public void SetActive(bool isActive, string ownerAvatarName)
    {
        // The name label is written before the object is toggled, so it is already current when
        // the panel becomes visible.
        setCartOwnerAvatarName(ownerAvatarName);
        setActive(isActive);
    }

    public void SetActive_RegistBG(bool isActive)
    {
        RegistBg.gameObject.SetActive(isActive);
    }

    public void SetTargetRegisteredSilverAmount(int tTradeInfoslot, int amount)
    {
        setRegisterSilverAmount(amount);
    }

    /// <summary>
    /// 거래 등록 아이템 세팅.
    /// </summary>
    public void SetTargetRegisteredItem(int tTradeInfoslot, ITEM_FACTOR itemFactor)
    {

        // If no active UITrade is found in the PLAY scene, the slot visuals are left unchanged.
        var result = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");
        // 해당 씬 UITrade가 존재하는지.
        if (null != result )
        {
            UITrade tTradeObj = result.CurrSceneUIObj.GetComponent<UITrade>();
            if (null == tTradeObj)
                return;

            // Only the widget whose array index equals the requested slot is filled; null entries
            // are skipped, and an out-of-range slot number fills nothing.
            for (int i = 0; i < registerSlotItems.Length; i++)
            {
                if (null == registerSlotItems[i])
                    continue;

                if (tTradeInfoslot == i)
                {
                    // The icon atlas is looked up from the item's mIndex.
                    registerSlotItems[i].SetRegisterItem(itemFactor, S03_DATA_OBJECT.Instance.GetItemAtlas(itemFactor.mIndex));
                    break;
                }
            }
        }
    }

    public void SetRegisterSilverAmount(int amount)
    {
        var result = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
        // 해당 씬 TopMenu가 존재하는지.
        if (null != result)
        {
            UITopMenu t_TopMenu = result.CurrSceneUIObj.GetComponent<UITopMenu>();

            if (null != t_TopMenu)
            {
                // The top menu money is refreshed from the current avatar's inventory silver
                // before the trade amount label is updated.
                int t_CurrSilverAmount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney;
                t_TopMenu.SetGameMoneyLabel(t_CurrSilverAmount);
            }
        }

        setRegisterSilverAmount(amount);
    }

    /// <summary>
    /// 거래 아이템 등록 완료되었을 때.
    /// </summary>
    public void SetOnCompleteRegisterTradeItem(int tradeSlotIndex, ITEM_FACTOR factor)
    {
        var result = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UITrade");
        // 해당 씬 UITrade가 존재하는지.
        if (null != result )
        {
            UITrade tTradeObj = result.CurrSceneUIObj.GetComponent<UITrade>();

            for (int i = 0; i < registerSlotItems.Length; i++)
            {
                if (null == registerSlotItems[i])
                    continue;

                // The same slot matching as in SetTargetRegisteredItem is used, with the first
                // matching non-null widget filled.
                if (i == tradeSlotIndex)
                {
                    registerSlotItems[i].SetRegisterItem(factor, S03_DATA_OBJECT.Instance.GetItemAtlas(factor.mIndex));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 거래창에 넣을 등록 아이템 세팅.
    /// </summary>
    public void SetRegisteredItem(int itemIndex, int itemInventorySlotIndex, UIAtlas altas, int amount)
    {
        bool CheckFullTradeSlot = true;
        bool CheckDuplTradeSlot = false;
        int itemSlotnum = -1;


        // 거래창 꽉찬지 체크
        if(currRegisterdItme_InvenNumList.Count < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo.Length)
        {
            // Capacity is the length of the current avatar's mTradeInfo array, e.g. with a length
            // of 4 and 3 confirmed items there is still room.
            CheckFullTradeSlot = false;
        }

        else
        {
            CheckFullTradeSlot = true;
        }

        // 중복인지 체크
        if(currRegisterdItme_InvenNumList.Contains(itemInventorySlotIndex))
        {
            // Duplicates are detected by inventory slot index, not by item type, so two stacks of
            // the same item in different inventory slots both pass.
            CheckDuplTradeSlot = true;
        }

        else
        {
            CheckDuplTradeSlot = false;
        }

        // Fullness is tested first, so a full window shows the no-space message even when the item
        // is also a duplicate.
        if (CheckFullTradeSlot == false)
        {
            if (CheckDuplTradeSlot == true)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 거래창에 등록된 아이템 입니다. ", Color.red);
                return;
            }
        }

        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 거래창에 빈공간이 없습니다. ", Color.red);
            return;
        }


        // The list is not updated here; it waits for the server broadcast, so the slot number is
        // based only on registrations already confirmed.
        itemSlotnum = currRegisterdItme_InvenNumList.Count;

        Debug.Log("!!!!! ITEM TRADE REGISTERD !!!!! : " + itemInventorySlotIndex + " , "+ S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[itemInventorySlotIndex].mDuplication + " , "+ itemSlotnum);
        // The inventory slot, the quantity and the chosen trade slot are sent to the server.
        S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_TRADE(itemInventorySlotIndex, amount, itemSlotnum);
    }


    /// <summary>
    /// 거래 슬롯 가득 찾는지.
    /// </summary>
    public bool CheckTradeInfoFull()
    {
        // Returns false at the first slot without an item and true only when every slot has one;
        // an empty array counts as full.
        for (int i = 0; i < registerSlotItems.Length; i++)
        {
            if (false == registerSlotItems[i].CheckRegisterItem())
            {
                return false;
            }
        }
        return true;
    }



    public void Reset()
    {
        reset();
    }


    //==================================================================================
    // 로직 함수.
    //==================================================================================
    private void initialize()
    {
        reset();
    }

    /// <summary>
    /// 재 판매 등록 실버량 설정.
    /// </summary>
    private void setRegisterSilverAmount(int amount)
    {
        // The amount is formatted with the "n0" pattern, e.g. 1234567 becomes "1,234,567" under a
        // culture that groups with commas.
        if(null != silverAmountLabel)
            UtilitySetting.SET_LABEL(silverAmountLabel, string.Format("{0:n0}", amount), Color.yellow);
    }

    private void setCartOwnerAvatarName(string avatarName)
    {
        if (null != ownerAvatarName)
            UtilitySetting.SET_LABEL(ownerAvatarName, avatarName, Color.white);
    }

    /// <summary>
    /// 활성화/비활성화.
    /// </summary>
    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    /// <summary>
    /// 거래 아이템 등록에 대한 서버 결과 받음.
    /// </summary>
    /// <param name="result"> 0 성공 </param>
    /// <param name="invenIndex"> 등록된 인벤슬롯 Index </param>
    private void OnServer_InventoryoTrade(int result, int invenIndex)
    {
        // 성공이어야 저장
        if(result == 0 && invenIndex > -1)
            currRegisterdItme_InvenNumList.Add(invenIndex);

    }



    private void reset()
    {
        // The value -1 marks that no silver amount has been registered.
        registerdSilverAmount = -1;

        if (null != registerSlotItems)
        {
            for (int i = 0; i < registerSlotItems.Length; i++)
            {
                // Every slot widget is cleared, so registerSlotItems must not contain null entries
                // when this runs.
                registerSlotItems[i].Initialize();
            }
        }

        // The label shows 0 even though the field is now -1.
        setRegisterSilverAmount(0);

        // Clearing the list restarts slot numbering at 0 and allows previously registered
        // inventory slots to be registered again.
        currRegisterdItme_InvenNumList.Clear();

        // Hides the registration background; SetActive_RegistBG shows it again.
        RegistBg.gameObject.SetActive(false);
    }
}
