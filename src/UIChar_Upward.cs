/*
 * Runs a Unity panel for promoting one equipment item by spending a chosen number of stacked
 * material stones plus silver. The flow starts with the target item, which comes from the equip
 * list, the inventory or the sub weapon. Next a stone is picked: that step sets how many stones
 * are needed, takes them off the shown amounts for now, builds the four material slots sent to the
 * server, and shows the button with its silver cost. OnClickUpGrade checks the request, sends it
 * and blocks input. Broadcasts registered in OnEnable then replay the result, set up the next
 * round and unblock the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIChar_Upward : UIObjContents
{
    public UICharacterEnhanceScrollView ScrollView_Material;

	public UIEquipmentInfo_new CurrSelectItemInfo;

    public UISprite BodyIcon;
    public UISprite BodyGeadeEdge;
    public UILabel EquipmentLabel;
    public UILabel ImproveLabel;
    public UILabel NeedLevel;

    public UISprite MaterialIcon;
    public UISprite MaterialGeadeEdge;

    public UISprite ShopIcon;

    public GameObject EnhanceButton;

    public UILabel EnhanceCostLabel;

    public UIInven_EffectEnhance EnhanceResult;

    public UILabel NeedMaterialCount;

    public UISprite ResultItemIcon;
    public UISprite WhiteBg;

    public GameObject ExitButton;

    public GameObject BlockObj;

    /// <summary>
    /// True when the target comes from the avatar's equip list, the sub weapon included. It decides
    /// which slot argument T_ITEM_LEVEL_UP receives and which list the detail panel reads.
    /// </summary>
    bool currIsEquip = false;
    /// <summary>
    /// Item factor of the current target. Its mIndex is the item data index that every upgrade
    /// level and cost lookup starts from. After a promotion it is replaced by the factor that
    /// EnhanceResult returns.
    /// </summary>
    ITEM_FACTOR tempEquipInfo = default;
    UIAtlas equipIconAtlas = null;
    UIAtlas materialIconAtlas = null;

    /// <summary>
    /// Item data index of the chosen stone, or -1 when no stone is chosen. While it is negative,
    /// CheckActiveEnhanceBtn keeps the enhance button hidden.
    /// </summary>
    int currMaterialIndex = -1;
    /// <summary>
    /// Scroll view slot of the chosen stone. It is kept so the highlight can be applied again after
    /// the list refreshes.
    /// </summary>
    int currMaterialSlotIndex = -1;
    /// <summary>
    /// Silver cost worked out by CheckActiveEnhanceBtn. OnClickUpGrade compares it against
    /// mInventorySilverMoney.
    /// </summary>
    int currCost = 0;
    /// <summary>
    /// Stones used per attempt, from 1 to 4. It is also shown next to the material icon as "x{n}".
    /// </summary>
    int needMaterialCount = 0;

    /// <summary>
    /// Index of the target in mEquipInfo when currIsEquip is true, otherwise in mInventoryInfo. It
    /// is 12 for the sub weapon.
    /// </summary>
    int AvatarInfo_Inven_Equip_Index = -1;
    int AvatarInfo_Inven_Material_Index = -1;

    /// <summary>
    /// Number of material slots in the level-up request. The packet list is padded with 0 up to
    /// this length.
    /// </summary>
    int packetMaterialCount = 4;

    /// <summary>
    /// One inventory slot index per stone to consume, so a slot repeats when several stones come
    /// from one stack. OnClickUpGrade reads entries 0 to 3 without checking, so
    /// SetPacketMaterialList must have run first.
    /// </summary>
    List<int> packet_InvenIndex_Material_List = new List<int>();

    bool isSubWeapon = false;

    /// <summary>
    /// Prepares the scroll view and detail panel before the base class runs its own setup.
    /// </summary>
    public override void InitializeContents()
    {
        initialize();
        base.InitializeContents();
    }

    /// <summary>
    /// Type 1 only refreshes the material list and keeps every selection. Type 0 resets the list
    /// and clears the target, the stone and their icons. Any other value, such as the 2 sent by
    /// Direction_Result, resets the list but keeps the selections.
    /// </summary>
    public override void Reset(int type = 0)
    {
        if (null != ScrollView_Material)
        {
            if (type == 1)
            {
                ScrollView_Material.ReFreshScrollView();
            }
            else
            {
                ScrollView_Material.Reset(1, 0);
            }
        }

        if (type == 0)
        {
            if (null != CurrSelectItemInfo)
            {
                CurrSelectItemInfo.Reset();
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipmentLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);

            // With currMaterialIndex back at -1, the CheckActiveEnhanceBtn call below hides the
            // enhance button.
            currMaterialIndex = -1;
            currMaterialSlotIndex = -1;
            currIsEquip = false;

            AvatarInfo_Inven_Equip_Index = -1;
            AvatarInfo_Inven_Material_Index = -1;

            isSubWeapon = false;

            CheckActiveEnhanceBtn();
        }

        base.Reset();
    }

    /// <summary>
    /// Refreshes the material list while keeping the current target and stone.
    /// </summary>
    public void UpdateUpDownItem()
    {
        Reset(1);
    }

    /// <summary>
    /// Selects the item to promote. currSelectItemIndex is the item data index used for icons.
    /// curritemInventoryInfoIndex picks the entry in either the equip list or the inventory list,
    /// depending on isEquip.
    /// </summary>
    public void OnSelectInvenItem(int currSelectItemIndex, int curritemInventoryInfoIndex, UIAtlas atlas, bool isEquip)
    {
        if (null == CurrSelectItemInfo) { return; }

        if (isEquip)
        {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex];
        }
        else
        {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex];
        }

        // This one field holds an index into either list; currIsEquip records which list it is.
        AvatarInfo_Inven_Equip_Index = curritemInventoryInfoIndex;

        if (isEquip)
        {
            CurrSelectItemInfo.SetActivate(true, 0, curritemInventoryInfoIndex, -1, atlas, false);//장비 정보
        }
        else
        {
            CurrSelectItemInfo.SetActivate(true, 1, -1, curritemInventoryInfoIndex, atlas, false);//인벤 정보
        }

        currIsEquip = isEquip;
        // Cleared so that an earlier sub weapon choice does not send later redraws and requests
        // down the sub weapon path.
        isSubWeapon = false;
        equipIconAtlas = atlas;

        SetBodyIcon(atlas, currSelectItemIndex, isEquip, curritemInventoryInfoIndex);

        // When a stone is already chosen, only the cost is worked out again for the new target's
        // next level. needMaterialCount and the packet list stay as the last stone selection left
        // them.
        CheckActiveEnhanceBtn();
    }

    /// <summary>
    /// Selects the sub weapon, which is stored in mWeaponInfo instead of the equip or inventory
    /// lists. It is then handled as an equipped item with slot 12, and true is passed as the last
    /// SetActivate argument.
    /// </summary>
    public void OnSelectInvenItem_Sub(UIAtlas atlas)
    {
        if (null == CurrSelectItemInfo) { return; }

        tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;

        // Slot 12 is passed to SetActivate here and later to T_ITEM_LEVEL_UP as the equip slot.
        AvatarInfo_Inven_Equip_Index = 12;
        CurrSelectItemInfo.SetActivate(true, 0, 12, -1, atlas, true);
        currIsEquip = true;
        equipIconAtlas = atlas;

        SetBodyIcon_Sub(atlas, tempEquipInfo.mIndex);

        CheckActiveEnhanceBtn();

        // This is set after CheckActiveEnhanceBtn. Reset(0) and any later call to
        // OnSelectInvenItem clear it.
        isSubWeapon = true;
    }

    /// <summary>
    /// Chooses the stone. The need comes from the level the target would reach: below 122 it is 1,
    /// 122 to 133 needs 2, 134 to 144 needs 3, and 145 or more needs 4. For example, a next level
    /// of 128 with only 1 stone shows the red shortage message and returns, leaving the earlier
    /// stone selection as it was.
    /// </summary>
    public void OnSelectInvenItem_Material(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas)
    {
        if (null != ScrollView_Material)
        {
            ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        // Finds the next upgrade index of the target, then the level that index carries.
        int nextLevel = S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(tempEquipInfo.mIndex));
        // This is the amount as the list shows it, which may already have this stone's temporary
        // deduction taken off.
        int currItemCount = ScrollView_Material.GetUpwardMaterialAmount(currSelectItemIndex);
        // The list may already show the need taken off for the selected stone, so it is added back
        // when the same stone is selected again.
        if (currSelectItemIndex == currMaterialIndex)
        {
            // Example: a stack of 5 shown as 3 after an earlier need of 2 is counted as 5 again
            // here.
            currItemCount += needMaterialCount;
        }

        if (nextLevel >= 122 && nextLevel < 134)
        {
            if (currItemCount < 2)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("적명옥석이 부족합니다. 2개 필요", Color.red);
                return;
            }
            needMaterialCount = 2;
        }
        else if (nextLevel >= 134 && nextLevel < 145)
        {
            if (currItemCount < 3)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("적명옥석이 부족합니다. 3개 필요", Color.red);
                return;
            }
            needMaterialCount = 3;
        }
        else if (nextLevel >= 145)
        {
            if (currItemCount < 4)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("적명옥석이 부족합니다. 4개 필요", Color.red);
                return;
            }
            needMaterialCount = 4;
        }
        else
        {
            needMaterialCount = 1;
        }

        if (null != CurrSelectItemInfo)
        {
            // Shows the stone's details in the panel and sets the material slot icon.
            CurrSelectItemInfo.SetActivate(true, 1, currSelectItemSlotIndex, currSelectItemInveninfoSlotIndex, atlas, false);
            SetMaterialIcon(atlas, currSelectItemIndex);
        }

        // The temporary deduction is applied only when switching to a different stone, so picking
        // the same stone again does not take it off twice.
        if (currMaterialIndex != currSelectItemIndex)
        {
            ScrollView_Material.TempChange_UpDown_Material_Amount(currSelectItemIndex, -needMaterialCount);
            // The list is refreshed to show the reduced amount, and then the selected slot is
            // highlighted again.
            Reset(1);
            ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        // The packet list is rebuilt on every selection, including a repeat of the same stone, so
        // it always matches the current need.
        SetPacketMaterialList(currSelectItemIndex, needMaterialCount);
        
        currMaterialIndex = currSelectItemIndex;
        currMaterialSlotIndex = currSelectItemSlotIndex;
        AvatarInfo_Inven_Material_Index = currSelectItemInveninfoSlotIndex;

        materialIconAtlas = atlas;

        // Now that currMaterialIndex is set, this works out the cost and shows the enhance button.
        CheckActiveEnhanceBtn();
    }

    /// <summary>
    /// Fills packet_InvenIndex_Material_List from every inventory stack in RealUpwardMaterialList
    /// holding this stone. Each stone to consume takes one entry, and unused slots up to
    /// packetMaterialCount are 0. For example, a single stack in slot s with a need of 3 gives [s,
    /// s, s, 0].
    /// </summary>
    void SetPacketMaterialList(int materialIndex, int needCount)
    {
        packet_InvenIndex_Material_List.Clear();

        List<TempInvenItemFactor_Material> materialList = new List<TempInvenItemFactor_Material>();

        for (int i = 0; i < ScrollView_Material.RealUpwardMaterialList.Count; i++)
        {
            if (ScrollView_Material.RealUpwardMaterialList[i].InvenItemSlotItemIndex_Material == materialIndex)
            {
                materialList.Add(ScrollView_Material.RealUpwardMaterialList[i]);
            }
        }

        if (materialList.Count == 1)
        {
            for (int i = 0; i < packetMaterialCount; i++)
            {
                if (i < needCount)
                {
                    packet_InvenIndex_Material_List.Add(materialList[0].invenItemSlotIndex_Material);
                }
                else
                {
                    packet_InvenIndex_Material_List.Add(0);
                }
            }
        }
        else
        {
            int currNeedCount = needCount;

            // With several stacks, they are sorted by amount so the smallest stacks are used
            // first.
            materialList = materialList.OrderBy(x => x.Amount).ToList();

            // The smallest stack cannot cover the need on its own, so stones are taken stack by
            // stack in ascending order. For example, stacks A(1) and B(5) with a need of 3 give A,
            // B, B.
            if (materialList[0].Amount < needCount)
            {
                for (int i = 0; i < materialList.Count; i++)
                {
                    if (currNeedCount <= 0) break;

                    for (int j = 0; j < materialList[i].Amount; j++)
                    {
                        packet_InvenIndex_Material_List.Add(materialList[i].invenItemSlotIndex_Material);
                        currNeedCount--;

                        if (currNeedCount <= 0) break;
                    }
                }

                // Padding starts at needCount, so in the A(1), B(5) example the last slot becomes
                // 0, giving [A, B, B, 0].
                for (int i = needCount; i < packetMaterialCount; i++)
                {
                    packet_InvenIndex_Material_List.Add(0);
                }
            }
            else
            {
                // The smallest stack covers the need, so every entry points at it. For example,
                // A(3) and B(5) with a need of 2 give [A, A, 0, 0].
                for (int i = 0; i < packetMaterialCount; i++)
                {
                    if (i < needCount)
                    {
                        packet_InvenIndex_Material_List.Add(materialList[0].invenItemSlotIndex_Material);
                    }
                    else
                    {
                        packet_InvenIndex_Material_List.Add(0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the target's details again with the same arguments used when it was selected.
    /// isSubWeapon is passed only on the equipped path.
    /// </summary>
    public void OnClickEquipIcon()
    {
        if (currIsEquip)
        {
            //착용
            CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, isSubWeapon);
        }
        else
        {
            //인벤
            CurrSelectItemInfo.SetActivate(true, 1, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas, false);
        }
    }

    /// <summary>
    /// Shows the chosen stone's details and icon again from the stored stone index, slot index and
    /// atlas.
    /// </summary>
    public void OnClickMaterialIcon()
    {
        CurrSelectItemInfo.SetActivate(true, 1, currMaterialIndex, AvatarInfo_Inven_Material_Index, materialIconAtlas, false);
        SetMaterialIcon(materialIconAtlas, currMaterialIndex);
    }

    /// <summary>
    /// Runs the checks in order: the item is already at the promotion maximum (next index -1), the
    /// next level is above the avatar's level, or the silver is short. Any failure shows a red
    /// message and sends nothing.
    /// </summary>
    public void OnClickUpGrade()
    {
        if (S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(tempEquipInfo.mIndex) == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 이미 상향 최대치 !!", Color.red);
            return;
        }

        // Example: a next level of 125 for an avatar at level 122 is rejected.
        if (S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(tempEquipInfo.mIndex)) > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 승급 될 아이템이 캐릭터 레벨보다 높습니다!! ", Color.red);
            return;
        }

        if (currCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("승급 비용이 부족합니다.", Color.red);
            return;
        }

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)EFFECT_SOUND_TYPE.ENHANCE_OPEN);

        bool isSendComplete = false;
        // Exactly one of the first two arguments is a real slot: the equip slot for equipped items
        // and the sub weapon, or the inventory slot otherwise. The other is -1.
        if (currIsEquip)
        {
            //착용
            isSendComplete = S02_NETWORK_OBJECT.Instance.T_ITEM_LEVEL_UP(AvatarInfo_Inven_Equip_Index, -1,
                packet_InvenIndex_Material_List[0], packet_InvenIndex_Material_List[1], packet_InvenIndex_Material_List[2], packet_InvenIndex_Material_List[3]);
        }
        else
        {
            //인벤
            isSendComplete = S02_NETWORK_OBJECT.Instance.T_ITEM_LEVEL_UP(-1, AvatarInfo_Inven_Equip_Index,
                 packet_InvenIndex_Material_List[0], packet_InvenIndex_Material_List[1], packet_InvenIndex_Material_List[2], packet_InvenIndex_Material_List[3]);
        }

        // Only when the send succeeds is Exit hidden and the blocking object shown. Both stay that
        // way until CloseReseut runs on BM_ENHANCE_RESET.
        if (isSendComplete)
        {
            ExitButton.gameObject.SetActive(false);
            BlockObj.SetActive(true);
        }
    }

    /// <summary>
    /// Clears everything with Reset(0) and broadcasts message 18 before hiding. Hiding the panel
    /// triggers OnDisable, which removes the listeners.
    /// </summary>
    public void OnClickExit()
    {
        Reset();
        BroadCastMessenger.Broadcast(18);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The result and reset listeners are live only while the panel is active. OnDisable removes
    /// exactly this pair.
    /// </summary>
    void OnEnable()
    {
        BroadCastMessenger<int>.AddListener((int)BROADCAST_MESSAGE.BM_ENHANCE_RESULT, OnServer_EnhanceResult);
        BroadCastMessenger.AddListener((int)BROADCAST_MESSAGE.BM_ENHANCE_RESET, CloseReseut);
    }

    void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener((int)BROADCAST_MESSAGE.BM_ENHANCE_RESULT, OnServer_EnhanceResult);
        BroadCastMessenger.RemoveListener((int)BROADCAST_MESSAGE.BM_ENHANCE_RESET, CloseReseut);
    }

    #region privateFunc
    /// <summary>
    /// Draws the target slot: the icon, which is also copied to the result icon, the grade edge,
    /// the equipped label, the improve value, the level text and the shop marker. Icon and grade
    /// data come from itemIndex, while improve and level come from the avatar's list entry at
    /// curritemInventoryInfoIndex.
    /// </summary>
    void SetBodyIcon(UIAtlas atlas, int itemIndex, bool isEquip, int curritemInventoryInfoIndex)
    {
        #region 장비 아이콘
        if (null != BodyIcon)
        {
            if (null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            }
            else
            {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
            }
            BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
        }
        #endregion

        #region 테두리
        if (null != BodyGeadeEdge)
        {
            // The edge sprite name is built from type info 1; for example, 3 gives
            // "UI_SLOT_ITEM03".
            BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
        #endregion

        #region 착용
        if (null != EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isEquip, EquipmentLabel.gameObject);
        }
        #endregion

        #region 강화값
        if (null != ImproveLabel)
        {
            int improveValue = 0;

            int itemLevel = 0;
            if (isEquip)
            {
                itemLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mIndex);
                // The displayed improve value is mImprove multiplied by EHANCE_MULTIPLE_VALUE.
                improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }
            else
            {
                itemLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mIndex);
                improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }

            if (improveValue != 0)
            {
                // A value of 150, or a value of 120 on an item whose type info 2 is 29, shows
                // message 531 in red. Any other non-zero value shows as "+value" in white, and
                // zero hides the label.
                if (improveValue == 150 || (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 29 && improveValue == 120))
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(531), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("+{0}", improveValue), Color.white);
                }

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            }

            if (null != NeedLevel)
            {
                // Levels above 112 are shown with GetObjectLv and GetAvatarLevelDesc. Lower levels
                // show the number with a fixed suffix.
                if (itemLevel > 112)
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, UtilitySetting.GetObjectLv(itemLevel) + " " + UtilitySetting.GetAvatarLevelDesc(itemLevel));
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("{0} {1}", itemLevel, "성"));
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }
        }
        #endregion

        #region 상점아이콘
        // The shop marker is shown only when getShopIcon reports the item as a buy-type drop.
        if (null != ShopIcon)
        {
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
        }
        #endregion
    }

    /// <summary>
    /// Does the same drawing as SetBodyIcon but reads mWeaponInfo, and it always shows the equipped
    /// label.
    /// </summary>
    void SetBodyIcon_Sub(UIAtlas atlas, int itemIndex)
    {
        #region 장비 아이콘
        if (null != BodyIcon)
        {
            if (null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            }
            else
            {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
            }
            BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
        }
        #endregion

        #region 테두리
        if (null != BodyGeadeEdge)
        {
            BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
        #endregion

        #region 착용
        if (null != EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EquipmentLabel.gameObject);
        }
        #endregion

        #region 강화값
        if (null != ImproveLabel)
        {
            int improveValue = 0;

            int itemLevel = 0;
            itemLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            

            if (improveValue != 0)
            {
                if (improveValue == 150 || (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 29 && improveValue == 120))
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(531), Color.red);
                }
                else
                {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("+{0}", improveValue), Color.white);
                }

                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
            }
            else
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            }

            if (null != NeedLevel)
            {
                if (itemLevel > 112)
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, UtilitySetting.GetObjectLv(itemLevel) + " " + UtilitySetting.GetAvatarLevelDesc(itemLevel));
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("{0} {1}", itemLevel, "성"));
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }
        }
        #endregion

        #region 상점아이콘
        if (null != ShopIcon)
        {
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
        }
        #endregion
    }

    /// <summary>
    /// Draws the stone slot's icon and grade edge from the stone's item data index. The edge uses
    /// the same "UI_SLOT_ITEM0{n}" naming as the target slot.
    /// </summary>
    void SetMaterialIcon(UIAtlas atlas, int itemIndex)
    {
        #region 승급 재료
        if (null != MaterialIcon)
        {
            if (null == atlas)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);
            }
            else
            {
                MaterialIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MaterialIcon.gameObject);
            }
            MaterialIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, MaterialIcon.gameObject);
        }
        #endregion

        #region 테두리
        if (null != MaterialGeadeEdge)
        {
            MaterialGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
        #endregion
    }

    /// <summary>
    /// Shows the enhance button only while a stone is chosen. The cost is matched on the exact next
    /// level: 113, 116 and 119 cost 200000; 122 to 131 in steps of 3 cost 300000; 134 to 143 in
    /// steps of 3 cost 400000; 145 costs 1000000. Any other level costs 0.
    /// </summary>
    void CheckActiveEnhanceBtn()
    {
        if (currMaterialIndex >= 0)
        {
            int itemTypeInfo1 = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(tempEquipInfo.mIndex);

            EnhanceCostLabel.text = string.Empty;

            int nextLevel = S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(tempEquipInfo.mIndex));

            int needSilver = 0;
            if (nextLevel == 113)
            {
                needSilver = 200000;
            }
            else if (nextLevel == 116)
            {
                needSilver = 200000;
            }
            else if (nextLevel == 119)
            {
                needSilver = 200000;
            }
            else if (nextLevel == 122)
            {
                needSilver = 300000;
            }
            else if (nextLevel == 125)
            {
                needSilver = 300000;
            }
            else if (nextLevel == 128)
            {
                needSilver = 300000;
            }
            else if (nextLevel == 131)
            {
                needSilver = 300000;
            }
            else if (nextLevel == 134)
            {
                needSilver = 400000;
            }
            else if (nextLevel == 137)
            {
                needSilver = 400000;
            }
            else if (nextLevel == 140)
            {
                needSilver = 400000;
            }
            else if (nextLevel == 143)
            {
                needSilver = 400000;
            }
            else if (nextLevel == 145)
            {
                needSilver = 1000000;
            }

            // currCost is the value OnClickUpGrade checks, so this must run again whenever the
            // target or stone changes.
            currCost = needSilver;
            // The "n0" format adds group separators with no decimals; for example, 300000 shows as
            // 300,000 in an English culture.
            EnhanceCostLabel.text = currCost.ToString("n0");
            // Shows the need as of the last stone selection or result replay.
            NeedMaterialCount.text = string.Format("x{0}", needMaterialCount);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceButton);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceButton);
        }
    }

    /// <summary>
    /// A result of 0 shows a red message and plays nothing. Any other result stops a replay that is
    /// still running before starting a new one, so two replays never overlap.
    /// </summary>
    void OnServer_EnhanceResult(int result)
    {
        if (result == 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 더 이상 상향할 수 없는 장비 ", Color.red);
            return;
        }

        StopAllCoroutines();
        StartCoroutine(Direction_Result(result));
    }

    /// <summary>
    /// Plays the promotion animation and waits for the clip's length. It then passes a success flag
    /// (true for results below 2) to EnhanceResult.SetInfo_Upward. The item factor it returns
    /// becomes the new target for every later lookup.
    /// </summary>
    IEnumerator Direction_Result(int result)
    {
        Animation anim = GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceAnim");

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)EFFECT_SOUND_TYPE.ENHANCE_START);

        yield return new WaitForSeconds(anim.GetClip("UIEnhanceAnim").length);

        tempEquipInfo = EnhanceResult.SetInfo_Upward((result < 2 ? true : false), tempEquipInfo, currIsEquip, AvatarInfo_Inven_Equip_Index, isSubWeapon);

        // Waits one frame before changing colours and showing the result object.
        yield return null;

        // The alpha byte is 1 out of 255, so the white background is almost fully transparent.
        WhiteBg.color = new Color32(248, 249, 231, 1);
        ResultItemIcon.color = new Color32(255, 255, 255, 255);

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceResult.gameObject);

        // Type 2 refreshes the material list without clearing the target or the stone.
        Reset(2);

        if (isSubWeapon)
        {
            SetBodyIcon_Sub(equipIconAtlas, tempEquipInfo.mIndex);
        }
        else
        {
            SetBodyIcon(equipIconAtlas, tempEquipInfo.mIndex, currIsEquip, AvatarInfo_Inven_Equip_Index);
        }

        // Reads how many of the chosen stone the refreshed list still shows.
        int itemCount = ScrollView_Material.GetUpwardMaterialAmount(currMaterialIndex);

        if (0 > itemCount)
        {
            currMaterialIndex = -1;
            MaterialIcon.gameObject.SetActive(false);
        }
        else
        {
            // Here the level is read from the promoted item's own index, with thresholds 119, 131
            // and 143. For example, a new level of 125 needs 2 stones, and having fewer clears the
            // stone selection.
            int nextLevel = S03_DATA_OBJECT.Instance.GET_UPGRADE_LEVEL_WITH_ITEM_DATA(tempEquipInfo.mIndex);

            if (nextLevel >= 119 && nextLevel < 131)
            {
                if (itemCount < 2)
                {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                }
                else
                {
                    needMaterialCount = 2;
                }
            }
            else if (nextLevel >= 131 && nextLevel < 143)
            {
                if (itemCount < 3)
                {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                }
                else
                {
                    needMaterialCount = 3;
                }
            }
            else if (nextLevel >= 143)
            {
                if (itemCount < 4)
                {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                }
                else
                {
                    needMaterialCount = 4;
                }
            }
            else
            {
                needMaterialCount = 1;
            }

            // When the stone can still cover the need, it is deducted again and the packet list is
            // rebuilt, so another attempt can be sent without choosing the stone again.
            if (currMaterialIndex >= 0)
            {
                ScrollView_Material.TempChange_UpDown_Material_Amount(currMaterialIndex, -needMaterialCount);

                Reset(1);

                SetPacketMaterialList(currMaterialIndex, needMaterialCount);
            }
        }

        // The stone's slot is highlighted again only while the list shows some left.
        if (ScrollView_Material.GetUpwardMaterialAmount(currMaterialIndex) > 0)
        {
            ScrollView_Material.OnCurrSelectItem(currMaterialSlotIndex);
        }

        // Refreshes the detail panel for the promoted target, using the same path as the original
        // selection.
        if (currIsEquip)
        {
            if (isSubWeapon)
            {
                CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, true);
            }
            else
            {
                CurrSelectItemInfo.SetActivate(true, 0, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, false);
            }
        }
        else
        {
            CurrSelectItemInfo.SetActivate(true, 1, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas, false);
        }
    }
    #endregion

    #region privateFunc.initialize
    /// <summary>
    /// Sets the material scroll view to mode 1 and prepares the detail panel. InitializeContents
    /// calls this.
    /// </summary>
    public void initialize()
    {
        if (null != ScrollView_Material) { ScrollView_Material.Initialize(1); }

        if (null != CurrSelectItemInfo)
        {
            CurrSelectItemInfo.Initialize();
        }
    }

    /// <summary>
    /// Runs on BM_ENHANCE_RESET. It plays the reset animation, works out the button and cost again
    /// from the state left by the result replay, brings Exit back and removes the input block.
    /// </summary>
    void CloseReseut()
    {
        Animation anim = GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceResetAnim");

        CheckActiveEnhanceBtn();
        ExitButton.gameObject.SetActive(true);
        BlockObj.SetActive(false);
    }

    /// <summary>
    /// True when the item's monster drop type equals MONSTER_TYPE_BUY.
    /// </summary>
    bool getShopIcon(int itemIndex)
    {
        if (S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex) == (int)MONSTER_TYPE.MONSTER_TYPE_BUY)
        {
            return true;
        }
        return false;
    }
    #endregion
}
