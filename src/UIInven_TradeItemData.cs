/*
 * Draws one trade slot and handles its register and unregister buttons. Initialize sets the slot
 * index, treats an item index of zero or less as empty (register button shown) and otherwise fills
 * the icon, name, level and stack count from data lookups and the avatar's mTradeInfo entry for
 * this slot. The register button passes this slot's index to the active inventory's trade panel.
 * The unregister button asks the server to move the whole stack back into an empty inventory slot.
 */
using UnityEngine;

public class UIInven_TradeItemData : MonoBehaviour
{
    public UISprite CurrSlotSelectSpr;
    // 0(일반), 1(고급), 2(레 어), 3(영 웅), 4(전 설), 5(운 석), 6(유 물), 7(에픽1), 8(에픽2), 9(에픽3), 10(약화), 11(에픽4), 12(에픽5), 13(크리스탈)
    public UISprite ItemGradeSpr;
    /// <summary>
    /// Shown when the slot holds an item. RegisterStateSlot is shown when it is empty.
    /// </summary>
    public Transform RegisteredItemSlot;
    public Transform RegisterStateSlot;
    public UILabel TradeItemNameLabel;
    public UILabel TradeNeedItemLvLabel;
    public UILabel TradeItemOptionLabel;
    public UISprite TradeItemIconSpr;

    // 0 : 등록버튼, 1 : 등록 해제버튼
    private int currSlotState;
    /// <summary>
    /// Index into mTradeInfo, also sent to the trade panel and the server.
    /// </summary>
    private int currSlotIndex;
    private int currSlotAmount;

    /// <summary>
    /// currSlotIndex is set first because setRegisterItemData reads mTradeInfo[currSlotIndex]. For
    /// an empty slot the grade colour is still applied, but the grade sprite is then hidden.
    /// </summary>
    public void Initialize(int itemIndex, int slotIndex, UIAtlas atlas)
    {
        currSlotIndex = slotIndex;

        if (itemIndex <= 0)
        {
            currSlotState = 0;
        }
        else
        {
            currSlotState = 1;

            setRegisterItemData(itemIndex, atlas);
        }

        setCurrSlotState(currSlotState);
        setItemGradeColor(UtilitySetting.GetItemGradeColor(itemIndex));
        setActiveItemGradeSpr(itemIndex);
        setActiveSelectSpr(false);
    }

    public void OnClickRegistrationItem()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.TabOn);

        // Finds the active inventory UI in the play scene by name. If it is not found, or has no
        // UIInven component, the click only plays the sound.
        UIObj obj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven");

        if (null != obj)
        {
            UIInven inventory = obj.CurrSceneUIObj.GetComponent<UIInven>();

            if (null != inventory)
            {
                inventory.UITrade.SetOnRegisterItem(currSlotIndex);
            }
        }
    }

    public void OnClickUnRegistrationItem()
    {
        if (currSlotState < 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" !!! 옳지 않은 요청 !!! ", Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)E_SOUND_DATA.TabOn);

        // The empty slot is looked up from the trade item's index. The result must lie in [0,
        // mInventoryInfoSize), so -1 or a value equal to the size shows message 379 and sends
        // nothing.
        int emptyInvenIndex = UtilitySetting.GetEmptyInventoryIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[currSlotIndex].mIndex);

        if (0 > emptyInvenIndex || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= emptyInvenIndex)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(379), Color.red);
            return;
        }

        // Moves the whole stack: the amount is the slot's full mDuplication count.
        S02_NETWORK_OBJECT.Instance.T_TRADE_TO_INVENTORY(currSlotIndex,
                                                         S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[currSlotIndex].mDuplication,
                                                         emptyInvenIndex);
    }

    private void setRegisterItemData(int itemIndex, UIAtlas atlas)
    {
        // 아이템 아이콘
        if (null != TradeItemIconSpr)
        {
            TradeItemIconSpr.atlas = atlas;
            TradeItemIconSpr.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
        }

        // 아이템 이름
        if (null != TradeItemNameLabel)
        {
            UtilitySetting.SET_LABEL(TradeItemNameLabel
                                        , S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex)
                                        , UtilitySetting.GetItemGradeColor(itemIndex));
        }

        // 아이템 레벨
        if (null != TradeNeedItemLvLabel)
        {
            // The level is formatted with group separators, then shown after message 196 and a
            // space, followed by the avatar level description for the same level.
            string strLevel = string.Format("{0:n0}", S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex));

            UtilitySetting.SET_LABEL(TradeNeedItemLvLabel
                                        , S03_DATA_OBJECT.Instance.GET_MESSAGE(196) + " " + strLevel + UtilitySetting.GetAvatarLevelDesc(S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(itemIndex))
                                        , Color.white);
        }

        // 중첩 정보
        if (null != TradeItemOptionLabel)
        {
            // The stack count comes from this slot's trade entry, not from item data, followed by
            // message 403.
            string strDuplication = string.Format("{0:n0}", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[currSlotIndex].mDuplication);
            UtilitySetting.SET_LABEL(TradeItemOptionLabel
                                        , strDuplication + S03_DATA_OBJECT.Instance.GET_MESSAGE(403)
                                        , Color.white);
        }
    }

    private void setActiveSelectSpr(bool isActive)
    {
        if (null != CurrSlotSelectSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CurrSlotSelectSpr.gameObject);
        }
    }

    /// <summary>
    /// The parameter hides the field of the same name. Only 0 selects the register view, and every
    /// other value shows the registered item.
    /// </summary>
    private void setCurrSlotState(int currSlotState)
    {
        // 0 : 등록 버튼, 1 : 아이템 등록 상태
        if (currSlotState == 0)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, RegisterStateSlot.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, RegisteredItemSlot.gameObject);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, RegisterStateSlot.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, RegisteredItemSlot.gameObject);
        }
    }

    private void setItemGradeColor(Color col)
    {
        if (null != ItemGradeSpr)
        {
            ItemGradeSpr.color = col;
        }
    }

    private void setActiveItemGradeSpr(int itemIndex)
    {
        if (null != ItemGradeSpr)
        {
            // The grade sprite is hidden for an item index of zero or less, the same test
            // Initialize uses for an empty slot.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(itemIndex <= 0 ? false : true, ItemGradeSpr.gameObject);
        }
    }
}
