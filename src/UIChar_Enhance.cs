/*
 * Drives an equipment enhancement panel. The player first picks the item to enhance: a worn item,
 * an inventory item, or the separate weapon slot. The player then picks a stone from the material
 * scroll view and presses a button that sends the enhancement request over the network. Picking a
 * stone checks its stock against a count that depends on the item's current improve level and on
 * the stone's group. It subtracts that count for now in the scroll view and builds a ten-entry
 * list of inventory slots to send. The fields tempEquipInfo, currMaterialIndex, needMaterialCount
 * and the prev pair carry this state from selection to cost display to request. While the panel is
 * enabled, a broadcast delivers the server result, which plays an animation, shows the result
 * window and works out the stone need for the new level; a second broadcast closes the result and
 * unlocks the exit button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIChar_Enhance : MonoBehaviour
{
    public UICharacterEnhanceScrollView ScrollView_Material;                // 재료 스크롤 뷰
    public UIEquipmentInfo_new CurrSelectItemInfo;                      // 현재 선택한 아이템 정보

    public UISprite BodyIcon;                                           // 강화 장비 아이콘
    public UISprite BodyGeadeEdge;                                      // 장비 아이콘 등급표시
    public UILabel EquipmentLabel;
    public UILabel ImproveLabel;                                        // 강화 레벨
    public UILabel NeedLevel;                                           // 장비 필요 레벨
    public UISprite MaterialIcon;                                       // 강화 재료 아이콘
    public UISprite MaterialGeadeEdge;                                  // 강화 재료 아이콘 등급 표시
    public UISprite ShopIcon;                                           // 상점 아이콘

    public GameObject EnhanceButton;                                    // 강화 버튼
    public UILabel EnhanceCostLabel;                                    // 강화 비용


    public UIInven_EffectEnhance EnhanceResult;                         // 강화 결과창

    public UILabel NeedMaterialCount;                                   // 필요한 재료 개수

    public UISprite ResultItemIcon;                                     // 강화 결과 아이템 아이콘

    public UISprite WhiteBg;                                            // 화이트 배경

    public GameObject ExitButton;                                       // 나가기 버튼
    public GameObject BlockObj;                                         // 강화 중 강화취소 블락 오브젝트

    private int currEquipIconIndex = -1;                                // 현재 선택한 장비의 인덱스 번호
    /// <summary>
    /// Item index of the chosen stone, -1 when none is chosen. CheckActiveEnhanceBtn shows the
    /// enhance button only when this is 0 or more. Direction_Result sets it back to -1 when stock
    /// no longer covers the next attempt.
    /// </summary>
    private int currMaterialIndex = -1;                                 // 현재 선택한 재료의 인덱스 번호
    /// <summary>
    /// Scroll view slot of the chosen stone, kept so that the slot can be highlighted again after
    /// the list is refreshed or an enhancement finishes.
    /// </summary>
    private int currMaterialSlotIndex = -1;                             // 현재 선택한 재료의 슬롯 번호
    private bool currIsEquip = false;                                   // 현재 선택한 장비가 착용중인 아템인지?
    /// <summary>
    /// Slot of the item being enhanced: an equip-slot index when currIsEquip is set, an inventory
    /// index otherwise, or 12 on the weapon-slot path. The value -1 blocks the request in
    /// OnClickEnchanceBtn.
    /// </summary>
    private int AvatarInfo_Inven_Equip_Index = -1;                      // 아바타 정보 중 장체 인덱스 번호
    /// <summary>
    /// Inventory slot of the chosen stone; -1 blocks the request. A stone selection that arrives
    /// with -1 leaves the earlier value in place.
    /// </summary>
    private int AvatarInfo_Inven_Material_Index = -1;                   // 아바타 정보 중 재료 인덱스 번호
    /// <summary>
    /// Together with prevMaterialCount, records which stone was subtracted for now in the scroll
    /// view and by how much. That amount is added back when another stone is chosen.
    /// </summary>
    private int prevMaterialIndex = -1;                                 // 수량을 표시하기 위한 이전에 선택한 재료 인덱스
    private int prevMaterialCount = -1;                                 // 수량을 표시하기 위한 이전에 선택한 재료의 수량
    /// <summary>
    /// Silver cost of one attempt. CheckActiveEnhanceBtn sets it from the improve level, and
    /// OnClickEnchanceBtn compares it with the avatar's silver before sending.
    /// </summary>
    private int currCost;                                               // 1회 강화시에 드는 금액
    /// <summary>
    /// Stones used per attempt. OnSelectInvenItem_Material picks it by improve tier and stone
    /// group, and Direction_Result works it out again after each result for the new level.
    /// </summary>
    private int needMaterialCount;                                      // 1회 강화시에 드는 재료의 개수
    /// <summary>
    /// Length of the material list sent to the server. It matches the ten material arguments of
    /// T_ITEM_IMPROVE, and entries past the needed count are 0.
    /// </summary>
    private int packetMaterialCount = 10;                               // 최대 강화시 드는 재료의 개수는 항상 10개
    private List<int> packet_InvenIndex_Material_List = new List<int>();    // 강화시 보낼 재료의 수량은 고정적이다.
    /// <summary>
    /// Item being enhanced. Every tier and cost check reads its mImprove, and Direction_Result
    /// replaces it with what EnhanceResult.SetInfo returns.
    /// </summary>
    private ITEM_FACTOR tempEquipInfo;                                  // 어차피 초기화로 인덱스 참조 오브젝트임으로 여기서 레퍼런스가 변경이 되어도 원본에선 문제가 없다.
    private UIAtlas equipIconAtlas;                                     // 장비 아틀라스
    private UIAtlas materialIconAtlas;                                  // 강화석 아틀라스
    /// <summary>
    /// True only after OnSelectInvenItem_Sub. It switches the icon setup and the info-panel calls
    /// to their weapon-slot forms, which pass an extra true flag.
    /// </summary>
    private bool isSubWeapon = false;

    /// <summary>
    /// Initializes the scroll view with argument 0 and then the info panel; each step is skipped
    /// when its reference is unset.
    /// </summary>
    public void initialize()
    {
        if (null != ScrollView_Material) {
            ScrollView_Material.Initialize(0);
        }

        if (null != CurrSelectItemInfo) {
            CurrSelectItemInfo.Initialize();
        }
    }

    /// <summary>
    /// Type 0 clears the whole selection and hides the item, label, stone and result views. Type 1
    /// only refreshes the material scroll view in place. Any other value, such as the 2 used after
    /// a result, resets the scroll view with Reset(0) but keeps all selection fields.
    /// </summary>
    public void Reset(int type = 0)
    {
        if (null != ScrollView_Material) {
            if (type == 1) {
                ScrollView_Material.ReFreshScrollView();
            } else {
                ScrollView_Material.Reset(0);
            }
        }
        if (type == 0) {
            if (null != CurrSelectItemInfo) {
                CurrSelectItemInfo.Reset();
            }
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EquipmentLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, MaterialIcon.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceResult.gameObject);

            currEquipIconIndex = -1;
            currMaterialIndex = -1;
            currMaterialSlotIndex = -1;
            currIsEquip = false;
            AvatarInfo_Inven_Equip_Index = -1;
            AvatarInfo_Inven_Material_Index = -1;
            isSubWeapon = false;

            // currMaterialIndex was just set to -1, so this call hides the enhance button.
            CheckActiveEnhanceBtn();
        }
    }

    /// <summary>
    /// Refreshes the material amounts without touching the current item or stone selection.
    /// </summary>
    public void UpdateEnhanceItem()
    {
        Reset(1);
    }

    /// <summary>
    /// 강화가능한 착용중 혹은 인벤토리의 장비가 선택되었을때
    /// </summary>
    /// <param name="currSelectItemIndex">장비 아이템 인덱스</param>
    /// <param name="curritemInventoryInfoIndex">장비 아바타 정보의 인덱스</param>
    /// <param name="atlas">장비의 아이콘 아틀라스</param>
    /// <param name="isEquip">착용중인지 혹은 인벤토리에 있는 장비인지 </param>
    public void OnSelectInvenItem(int currSelectItemIndex, int curritemInventoryInfoIndex, UIAtlas atlas, bool isEquip)
    {
        if (null == CurrSelectItemInfo) {
            return;
        }

        // Worn items are read from the equip array and others from the inventory array; the same
        // slot argument indexes both.
        if (isEquip) {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex];
        } else {
            tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex];
        }

        // The slot index alone is stored, and currIsEquip decides which array it refers to in
        // later calls.
        AvatarInfo_Inven_Equip_Index = curritemInventoryInfoIndex;
        if (isEquip) {
            CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.EQUIP, curritemInventoryInfoIndex, -1, atlas);
        } else {
            CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.INVEN, -1, curritemInventoryInfoIndex, atlas);
        }

        currIsEquip = isEquip;
        // Picking a regular item leaves weapon-slot mode, so later icon and panel calls use their
        // regular forms.
        isSubWeapon = false;
        equipIconAtlas = atlas;

        // The icon setup reads the avatar arrays again by slot index to fill the level and improve
        // labels.
        SetBodyIcon(atlas, currSelectItemIndex, isEquip, curritemInventoryInfoIndex);

        // If a stone is still chosen, the cost is recomputed for the new item's improve level.
        CheckActiveEnhanceBtn();
    }

    /// <summary>
    /// Selects the avatar's weapon-slot item from mWeaponInfo instead of from a slot array. Slot
    /// index 12 is passed as the equip index, and the info panel gets the extra true flag.
    /// </summary>
    public void OnSelectInvenItem_Sub(UIAtlas atlas) {
        if (null == CurrSelectItemInfo) {
            return;
        }
        tempEquipInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
        
        AvatarInfo_Inven_Equip_Index = 12;

        CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.EQUIP, 12, -1, atlas, true);

        currIsEquip = true;
        equipIconAtlas = atlas;

        SetBodyIcon_Sub(atlas, tempEquipInfo.mIndex);

        CheckActiveEnhanceBtn();

        // Set after CheckActiveEnhanceBtn, which does not read this flag.
        isSubWeapon = true;
    }

    /// <summary>
    /// 강화 재료가 선택되었을경우
    /// </summary>
    /// <param name="currSelectItemIndex">아이템 인덱스 번호</param>
    /// <param name="currSelectItemSlotIndex">스크롤 뷰 상의 [강화 재료] 아이템 슬롯 번호</param>
    /// <param name="currSelectItemInveninfoSlotIndex">[강화 재료] 아바타 정보 상의 인벤 번호</param>
    /// <param name="atlas">강화 재료 아틀라스</param>
    public void OnSelectInvenItem_Material(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas)
    {

        // The scroll view may already show the temporary deduction for the selected stone, so
        // it is added back when the same stone is selected again.
        int amount = ScrollView_Material.GetEhanceMaterialAmount(currSelectItemIndex);
        if (currSelectItemIndex == currMaterialIndex)
        {
            amount += prevMaterialCount;
        }

        // The stone count depends on the item's mImprove tier and on the stone's group. At 38–39
        // the groups need 10, 5 or 2. At 40–47 they need 7, 3 or 1. At 48 and above they need 7 or
        // 3, and the third group is refused. Below 38, any stone needs 1 with no stock check.
        // Example: mImprove 42, stone 1020, 4 in stock gives needMaterialCount 3. Inside a tier, a
        // stone in none of the groups leaves needMaterialCount at its earlier value.
        if (38 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove < 40)
        {
            if (currSelectItemIndex == 1019 || currSelectItemIndex == 1042)
            {
                if (amount < 10)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 10개 필요", Color.red);
                    return;
                }
                needMaterialCount = 10;
            }
            else if (currSelectItemIndex == 1020 || currSelectItemIndex == 1031 || currSelectItemIndex == 1033)
            {
                if (amount < 5)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 5개 필요", Color.red);
                    return;
                }
                needMaterialCount = 5;
            }
            else if (currSelectItemIndex == 1021 || currSelectItemIndex == 1032 || currSelectItemIndex == 1034)
            {
                if (amount < 2)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 2개 필요", Color.red);
                    return;
                }
                needMaterialCount = 2;
            }
        }
        else if (40 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove < 48)
        {
            if (currSelectItemIndex == 1019 || currSelectItemIndex == 1042)
            {
                if (amount < 7)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 7개 필요", Color.red);
                    return;
                }
                needMaterialCount = 7;
            }
            else if (currSelectItemIndex == 1020 || currSelectItemIndex == 1031 || currSelectItemIndex == 1033)
            {
                if (amount < 3)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 3개 필요", Color.red);
                    return;
                }
                needMaterialCount = 3;
            }
            else if (currSelectItemIndex == 1021 || currSelectItemIndex == 1032 || currSelectItemIndex == 1034)
            {
                if (amount < 1)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 1개 필요", Color.red);
                    return;
                }
                needMaterialCount = 1;
            }
        }
        else if (48 <= tempEquipInfo.mImprove)
        {
            if (currSelectItemIndex == 1019 || currSelectItemIndex == 1042)
            {
                if (amount < 7)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 7개 필요", Color.red);
                    return;
                }
                needMaterialCount = 7;
            }
            else if (currSelectItemIndex == 1020 || currSelectItemIndex == 1031 || currSelectItemIndex == 1033)
            {
                if (amount < 3)
                {
                    S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화석이 부족합니다. 3개 필요", Color.red);
                    return;
                }
                needMaterialCount = 3;
            }
            else if (currSelectItemIndex == 1021 || currSelectItemIndex == 1032 || currSelectItemIndex == 1034)
            {
                // From improve 48 up, the third stone group is rejected outright, whatever the
                // stock.
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("백련정강을 사용할 수 없습니다.", Color.red);
                return;
            }
        }
        else {
            // Below improve 38 every stone costs one, and the available amount is not compared.
            needMaterialCount = 1;
        }


        if (null != ScrollView_Material)
        {
            // Highlights the chosen stone's slot in the scroll view.
            ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        if (null != CurrSelectItemInfo)
        {
            // The info panel switches to showing the stone in inventory mode.
            CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.INVEN, currSelectItemSlotIndex, currSelectItemInveninfoSlotIndex, atlas);
            SetMaterialIcon(atlas, currSelectItemIndex);
        }

        // Only a change of stone moves the temporary subtraction. Choosing the same stone again
        // leaves the scroll view's amounts as they are.
        if (currSelectItemIndex != currMaterialIndex)
        {
            if (currMaterialIndex != -1)
            {
                // First adds back what was taken for the previous stone, e.g. +5 to stone 1020,
                // then takes the new count off the newly chosen stone.
                ScrollView_Material.TempChange_Enhance_Material_Amount(prevMaterialIndex, prevMaterialCount);
            }
            ScrollView_Material.TempChange_Enhance_Material_Amount(currSelectItemIndex, -needMaterialCount);
            prevMaterialIndex = currSelectItemIndex;
            prevMaterialCount = needMaterialCount;

            // The refresh redraws the changed amounts, so the slot is selected again afterward to
            // restore the highlight.
            Reset(1);
            ScrollView_Material.OnCurrSelectItem(currSelectItemSlotIndex);
        }

        // The send list is rebuilt on every stone selection, even a repeat, so it always follows
        // the latest needMaterialCount.
        SetPacketMaterialList(currSelectItemIndex, needMaterialCount);

        currMaterialIndex = currSelectItemIndex;
        currMaterialSlotIndex = currSelectItemSlotIndex;

        // A selection that arrives with -1 keeps the earlier inventory index.
        if (currSelectItemInveninfoSlotIndex != -1)
        {
            AvatarInfo_Inven_Material_Index = currSelectItemInveninfoSlotIndex;
        }

        materialIconAtlas = atlas;

        // Now that a stone is chosen, this shows the button with the cost and the xN stone count.
        CheckActiveEnhanceBtn();
    }

    /// <summary>
    /// 보낼 재료 리스트 초기화
    /// </summary>
    /// <param name="materialIndex">재료 인덱스</param>
    /// <param name="needCount">필요 개수</param>
    private void SetPacketMaterialList(int materialIndex, int needCount)
    {
        // Builds the list that OnClickEnchanceBtn reads by index: one slot entry per needed stone,
        // then 0 padding up to packetMaterialCount.
        packet_InvenIndex_Material_List.Clear();

        List<TempInvenItemFactor_Material> tempMaterialInfoList = new List<TempInvenItemFactor_Material>();
        // Collects every stack of this stone type from the scroll view's material list, since one
        // type may fill several inventory slots.
        for (int i = 0; i < ScrollView_Material.RealEhanceMaterialList.Count; i++)
        {
            if (ScrollView_Material.RealEhanceMaterialList[i].InvenItemSlotItemIndex_Material == materialIndex)
            {
                tempMaterialInfoList.Add(ScrollView_Material.RealEhanceMaterialList[i]);
            }
        }
        // Single stack: the first needCount entries repeat its slot. Example: need 3 from slot 7
        // gives 7,7,7 followed by seven zeros.
        if (tempMaterialInfoList.Count == 1)
        {
            for (int i = 0; i < packetMaterialCount; i++)
            {
                if (i < needCount)
                {
                    packet_InvenIndex_Material_List.Add(tempMaterialInfoList[0].invenItemSlotIndex_Material);
                }
                else
                {
                    packet_InvenIndex_Material_List.Add(0);
                }
            }
        }
        else if (tempMaterialInfoList.Count != 0)
        {
            // Reached only with two or more stacks; with no matching stack the list stays empty.
            int remainneedcount = needCount;
            // Stacks are sorted by ascending Amount so that smaller stacks are used first.
            tempMaterialInfoList = tempMaterialInfoList.OrderBy(x => x.Amount).ToList();
            // If the smallest stack cannot cover needCount alone, entries are added stack by
            // stack, one per stone, until needCount have been added. Example: slot 4 holding 1 and
            // slot 9 holding 5, need 3, gives 4,9,9 followed by zeros.
            if (tempMaterialInfoList[0].Amount < needCount)
            {
                for (int i = 0; i < tempMaterialInfoList.Count; i++)
                {
                    if (remainneedcount <= 0)
                    {
                        break;
                    }
                    for (int j = 0; j < tempMaterialInfoList[i].Amount; j++)
                    {
                        packet_InvenIndex_Material_List.Add(tempMaterialInfoList[i].invenItemSlotIndex_Material);
                        remainneedcount -= 1;
                        if (remainneedcount <= 0)
                        {
                            break;
                        }
                    }
                }
                // Pads with zeros from index needCount up to packetMaterialCount.
                for (int i = needCount; i < packetMaterialCount; i++)
                {
                    packet_InvenIndex_Material_List.Add(0);
                }
            }
            else
            {
                // The smallest stack alone holds enough, so every needed entry uses its slot.
                for (int i = 0; i < packetMaterialCount; i++)
                {
                    if (i < needCount)
                        packet_InvenIndex_Material_List.Add(tempMaterialInfoList[0].invenItemSlotIndex_Material);
                    else
                        packet_InvenIndex_Material_List.Add(0);
                }
            }
        }
    }

    /// <summary>
    /// 선택했던 장비 아이콘을 눌렀을때
    /// </summary>
    public void OnClickEquipIcon()
    {
        // Reopens the info panel for the chosen item in the same mode it was selected with. Worn,
        // weapon-slot and inventory picks each map to one of these calls.
        if (currIsEquip) {
            if (isSubWeapon) {
                CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.EQUIP, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, true);
            } else {
                CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.EQUIP, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas);
            }
            
        } else {
            CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.INVEN, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas);
        }
    }

    /// <summary>
    /// 선택했던 재료가 있을 경우
    /// </summary>
    public void OnClickMaterialIcon()
    {
        // Shows the chosen stone again from the stored index, inventory slot and atlas, and
        // redraws its icon.
        CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.INVEN, currMaterialIndex, AvatarInfo_Inven_Material_Index, materialIconAtlas);
        SetMaterialIcon(materialIconAtlas, currMaterialIndex);
    }

    /// <summary>
    /// 강화하기 버튼을 눌렀을때
    /// </summary>
    public void OnClickEnchanceBtn()
    {
        // Refuses further attempts at mImprove 50 or more, or at 40 or more when the item's type
        // info 2 is 29.
        if (50 <= tempEquipInfo.mImprove
            || (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tempEquipInfo.mIndex) == 29 && 40 <= tempEquipInfo.mImprove)) {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("이미 극성 상태입니다.", Color.red);
            return;
        }

        // Compares the per-attempt cost set by CheckActiveEnhanceBtn with the avatar's silver; an
        // equal amount passes.
        if (currCost > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("강화 비용이 부족합니다.", Color.red);
            return;
        }

        // The click sound plays before the selection checks below, so it also plays when those
        // checks reject.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

        if (AvatarInfo_Inven_Equip_Index == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 올바른 장비 선택이 아닙니다. ", Color.red);
            return;
        }

        if (AvatarInfo_Inven_Material_Index == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 강화 재료 선택이 잘 못 되었습니다. ", Color.red);
            return;
        }

        bool result = false;
        // A worn item sends its slot as the first argument with -1 as the inventory slot; an
        // inventory item sends the reverse. The ten material entries come from
        // SetPacketMaterialList, which must have run for the current stone.
        if (currIsEquip) {
            result = S02_NETWORK_OBJECT.Instance.T_ITEM_IMPROVE(AvatarInfo_Inven_Equip_Index, -1
                                                , packet_InvenIndex_Material_List[0], packet_InvenIndex_Material_List[1], packet_InvenIndex_Material_List[2], packet_InvenIndex_Material_List[3], packet_InvenIndex_Material_List[4]
                                                , packet_InvenIndex_Material_List[5], packet_InvenIndex_Material_List[6], packet_InvenIndex_Material_List[7], packet_InvenIndex_Material_List[8], packet_InvenIndex_Material_List[9]);
        }
        else {
            result = S02_NETWORK_OBJECT.Instance.T_ITEM_IMPROVE(-1, AvatarInfo_Inven_Equip_Index
                                                , packet_InvenIndex_Material_List[0], packet_InvenIndex_Material_List[1], packet_InvenIndex_Material_List[2], packet_InvenIndex_Material_List[3], packet_InvenIndex_Material_List[4]
                                                , packet_InvenIndex_Material_List[5], packet_InvenIndex_Material_List[6], packet_InvenIndex_Material_List[7], packet_InvenIndex_Material_List[8], packet_InvenIndex_Material_List[9]);
        }

        // Once the request is sent, exit is hidden and the blocker shown until CloseReseut
        // restores them, so the panel cannot be left while enhancing.
        if (result) {
            ExitButton.gameObject.SetActive(false);
            BlockObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 강화창 나가기 버튼
    /// </summary>
    public void OnClickExit()
    {
        // Clears everything, tells listeners the panel closed, then deactivates, which triggers
        // OnDisable and removes the result listeners.
        Reset();
        BroadCastMessenger.Broadcast(BroadCastEvent.EnchanceCloseButton_IngameChar);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The result and close listeners exist only while the panel is active, so those broadcasts
    /// have no effect here while it is hidden.
    /// </summary>
    void OnEnable()
    {
        BroadCastMessenger<int>.AddListener(BroadCastEvent.EnchanceResult_Sucess_Fail, OnServer_EnhanceResult);
        BroadCastMessenger.AddListener(BroadCastEvent.EnchanceResult_Close_Btn, CloseReseut);
    }

    void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(BroadCastEvent.EnchanceResult_Sucess_Fail, OnServer_EnhanceResult);
        BroadCastMessenger.RemoveListener(BroadCastEvent.EnchanceResult_Close_Btn, CloseReseut);
    }

    /// <summary>
    /// 장비 정보 셋팅
    /// </summary>
    /// <param name="atlas">장비 아틀라스</param>
    /// <param name="itemIndex">장비 인덱스</param>
    /// <param name="isEquip">착용 여부</param>
    /// <param name="curritemInventoryInfoIndex">선택된 장비의 인벤 슬롯 인덱스</param>
    private void SetBodyIcon(UIAtlas atlas, int itemIndex, bool isEquip, int curritemInventoryInfoIndex)
    {
        // The same sprite name goes to the button's normal sprite and to the result-window icon,
        // which shares the atlas.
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

        if (null != BodyGeadeEdge)
        {
            // When type info 2 is 29, the grade background comes from tempEquipInfo's index and
            // experience. Otherwise the sprite name is UI_SLOT_ITEM0 plus type info 1; for
            // example, 3 gives UI_SLOT_ITEM03.
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 29)
            {
                UtilitySetting.SetCostumeGradeBgSpr(BodyGeadeEdge, tempEquipInfo.mIndex, tempEquipInfo.mExperience);
            }
            else
            {
                BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
            }
        }

        if (null != EquipmentLabel)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            // The label text is always set but shown only for worn items.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isEquip, EquipmentLabel.gameObject);
        }

        if (null != ImproveLabel)
        {
            int improveValue = 0;
            int needLevel = 0;

            // Level and improve are read again from the avatar's arrays by slot index, not from
            // tempEquipInfo.
            if (isEquip) {
                needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mIndex);
                improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }
            else {
                needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mIndex);
                improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[curritemInventoryInfoIndex].mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;
            }


            // A displayed value of 0 hides the label. A value of 150, or 120 when type info 2 is
            // 29, shows message 531 in red instead of a number. Any other value shows in white as
            // "+N".
            if (improveValue != 0)
            {
                if (improveValue == 150 || (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 29 && improveValue == 120)) {
                    UtilitySetting.SET_LABEL(ImproveLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(531), Color.red);
                }
                else {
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
                // Levels above 112 are formatted through GetObjectLv and GetAvatarLevelDesc. Lower
                // levels show as the plain number, e.g. 50 shows "50 성".
                if (needLevel > 112)
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, UtilitySetting.GetObjectLv(needLevel) + " " + UtilitySetting.GetAvatarLevelDesc(needLevel));
                }
                else
                {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("{0} 성", needLevel));
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }
        }

        if (null != ShopIcon)
        {
            // The shop icon's visibility follows getShopIcon for this item.
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
        }
    }

    /// <summary>
    /// Weapon-slot version of SetBodyIcon. It reads level and improve from mWeaponInfo, always uses
    /// the UI_SLOT_ITEM0 grade sprite, and always shows the equipment label.
    /// </summary>
    private void SetBodyIcon_Sub(UIAtlas atlas, int itemIndex) {
        if (null != BodyIcon) {
            if (null == atlas) {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, BodyIcon.gameObject);
            } else {
                BodyIcon.atlas = atlas;
                ResultItemIcon.atlas = atlas;
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
            }

            BodyIcon.GetComponent<UIButton>().normalSprite = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            ResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, BodyIcon.gameObject);
        }

        if (null != BodyGeadeEdge) {
            BodyGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }

        if (null != EquipmentLabel) {
            UtilitySetting.SET_LABEL_FIXCOLOR(EquipmentLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(175));
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EquipmentLabel.gameObject);
        }

        if (null != ImproveLabel) {
            int improveValue = 0;
            int needLevel = 0;

            needLevel = S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
            improveValue = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mImprove * UtilitySetting.EHANCE_MULTIPLE_VALUE;

            if (improveValue != 0) {
                // Same label rules as SetBodyIcon: 0 hides the label, and 150, or 120 when type
                // info 2 is 29, shows message 531 in red.
                if (improveValue == 150 || (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) == 29 && improveValue == 120)) {
                    UtilitySetting.SET_LABEL(ImproveLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(531), Color.red);
                } else {
                    UtilitySetting.SET_LABEL(ImproveLabel, string.Format("+{0}", improveValue), Color.white);
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, ImproveLabel.gameObject);
            } else {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ImproveLabel.gameObject);
            }

            if (null != NeedLevel) {
                if (needLevel > 112) {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, UtilitySetting.GetObjectLv(needLevel) + " " + UtilitySetting.GetAvatarLevelDesc(needLevel));
                } else {
                    UtilitySetting.SET_LABEL_FIXCOLOR(NeedLevel, string.Format("{0} {1}", needLevel, "성"));
                }
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, NeedLevel.gameObject);
            }
        }

        if (null != ShopIcon) {
            ShopIcon.gameObject.SetActive(getShopIcon(itemIndex));
        }
    }

    /// <summary>
    /// 재료 정보 셋팅
    /// </summary>
    /// <param name="atlas">강화석 아틀라스</param>
    /// <param name="itemIndex">강화석 인덱스</param>
    private void SetMaterialIcon(UIAtlas atlas, int itemIndex)
    {
        // Sets the stone's button sprite and grade frame from its item data, the same way the
        // equipment icon is built.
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

        if (null != MaterialGeadeEdge)
        {
            MaterialGeadeEdge.spriteName = string.Format("UI_SLOT_ITEM0{0}", S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(itemIndex));
        }
    }

    private void CheckActiveEnhanceBtn()
    {
        // Shows the button, cost and stone count only while a stone is chosen. It reads
        // tempEquipInfo, so an item must have been picked before a stone.
        if (currMaterialIndex >= 0)
        {
            // Cost by mImprove: 11–20 costs 10,000, 21–30 costs 30,000 and 31–40 costs 50,000.
            // From 41–42 at 75,000 the cost rises for each pair of levels up to 49–50 at 400,000.
            // Every other value, including 0–10 and anything above 50, costs 5,000. Example:
            // mImprove 43 gives 100,000.
            if (11 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 20)
            {
                currCost = 10000;
            }
            else if (21 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 30)
            {
                currCost = 30000;
            }
            else if (31 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 40)
            {
                currCost = 50000;
            }
            else if (41 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 42)
            {
                currCost = 75000;
            }
            else if (43 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 44)
            {
                currCost = 100000;
            }
            else if (45 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 46)
            {
                currCost = 200000;
            }
            else if (47 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 48)
            {
                currCost = 300000;
            }
            else if (49 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove <= 50)
            {
                currCost = 400000;
            }
            else
            {
                currCost = 5000;
            }

            // The n0 format adds group separators and no decimals, e.g. 100000 shows as 100,000
            // under an English culture.
            EnhanceCostLabel.text = string.Format("{0:n0}", currCost);
            
            // Shows the per-attempt stone count, e.g. "x3".
            NeedMaterialCount.text = string.Format("x{0}", needMaterialCount);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceButton);
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, EnhanceButton);

        }
    }

    /// <summary>
    /// 서버로 부터 메시지가 옴
    /// </summary>
    /// <param name="result">강화 결과</param>
    void OnServer_EnhanceResult(int result)
    {
        // Stopping running coroutines first keeps a new result from overlapping an animation that
        // has not finished.
        StopAllCoroutines();
        StartCoroutine(Direction_Result(result));
    }

    /// <summary>
    /// 강화 연출
    /// </summary>
    /// <param name="result"></param>
    IEnumerator Direction_Result(int result)
    {
        // The full UIEnhanceAnim clip is played, and the result is applied only after its length
        // has passed.
        Animation anim = GetComponent<Animation>();

        anim.Stop();
        anim.Play("UIEnhanceAnim");

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(402);

        yield return new WaitForSeconds(anim.GetClip("UIEnhanceAnim").length);

        //강화 결과 업데이트
        tempEquipInfo = EnhanceResult.SetInfo(result < 2 ? true : false, tempEquipInfo, currIsEquip, AvatarInfo_Inven_Equip_Index, isSubWeapon);

        // The line above treats result values below 2 as success and replaces tempEquipInfo with
        // the item info that SetInfo returns, so the checks below use the new improve level. This
        // yield skips one frame before the window appears.
        yield return null;

        WhiteBg.color = new Color32(248, 249, 231, 1);         
        ResultItemIcon.color = new Color32(255, 255, 255, 255);

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, EnhanceResult.gameObject);
        // Type 2 resets the scroll view but keeps the selection fields, which the code below still
        // needs.
        Reset(2);

        // Redraws the item icon and labels with the new improve level, through the weapon-slot or
        // regular path.
        if (isSubWeapon) {
            SetBodyIcon_Sub(equipIconAtlas, tempEquipInfo.mIndex);
        } else {
            SetBodyIcon(equipIconAtlas, tempEquipInfo.mIndex, currIsEquip, AvatarInfo_Inven_Equip_Index);
        }

        // A negative stock reported by the scroll view clears the stone selection and hides its
        // icon.
        int itemCount = ScrollView_Material.GetEhanceMaterialAmount(currMaterialIndex);
        if (0 > itemCount)
        {
            currMaterialIndex = -1;
            MaterialIcon.gameObject.SetActive(false);
        }
        else
        {
            // The same tier and group table as OnSelectInvenItem_Material, applied to the new
            // improve level. When stock falls short, or for the third group at 48 and above, the
            // stone is deselected instead of a message being shown.
            if (38 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove < 40)
            {
                if (currMaterialIndex == 1019 || currMaterialIndex == 1042)
                {
                    if (itemCount < 10)
                    {
                        currMaterialIndex = -1;
                        MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {
                        needMaterialCount = 10;
                    }
                }
                else if (currMaterialIndex == 1020 || currMaterialIndex == 1031 || currMaterialIndex == 1033)
                {
                    if (itemCount < 5)
                    {
                        currMaterialIndex = -1;
                        MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {

                        needMaterialCount = 5;
                    }
                }
                else if (currMaterialIndex == 1021 || currMaterialIndex == 1032 || currMaterialIndex == 1034)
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
            }
            else if (40 <= tempEquipInfo.mImprove && tempEquipInfo.mImprove < 48)
            {
                if (currMaterialIndex == 1019 || currMaterialIndex == 1042)
                {
                    if (itemCount < 7)
                    {
                        currMaterialIndex = -1;
                        MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {
                        needMaterialCount = 7;
                    }
                }
                else if (currMaterialIndex == 1020 || currMaterialIndex == 1031 || currMaterialIndex == 1033)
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
                else if (currMaterialIndex == 1021 || currMaterialIndex == 1032 || currMaterialIndex == 1034)
                {
                    if (itemCount < 1)
                    {
                        currMaterialIndex = -1;
                        MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {
                        needMaterialCount = 1;
                    }
                }
            }
            else if (48 <= tempEquipInfo.mImprove)
            {
                if (currMaterialIndex == 1019 || currMaterialIndex == 1042)
                {
                    if (itemCount < 7)
                    {
                        currMaterialIndex = -1;
                        MaterialIcon.gameObject.SetActive(false);
                    }
                    else
                    {
                        needMaterialCount = 7;
                    }
                }
                else if (currMaterialIndex == 1020 || currMaterialIndex == 1031 || currMaterialIndex == 1033)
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
                else if (currMaterialIndex == 1021 || currMaterialIndex == 1032 || currMaterialIndex == 1034)
                {
                    currMaterialIndex = -1;
                    MaterialIcon.gameObject.SetActive(false);
                }
            }
            else {
                needMaterialCount = 1;
            }

            // Applies a new temporary subtraction and records it in prevMaterialCount.
            // prevMaterialIndex is not changed here.
            ScrollView_Material.TempChange_Enhance_Material_Amount(currMaterialIndex, -needMaterialCount);
            prevMaterialCount = needMaterialCount;

            Reset(1);
            // The send list is rebuilt so that the next press sends slots sized for the new level.
            SetPacketMaterialList(currMaterialIndex, needMaterialCount);
        }

        // The slot is highlighted again only when the scroll view still reports stock for this
        // stone.
        if (ScrollView_Material.GetEhanceMaterialAmount(currMaterialIndex) > 0)
        {
            ScrollView_Material.OnCurrSelectItem(currMaterialSlotIndex);
        }

        // Reopens the info panel for the enhanced item in the mode it was selected with, as
        // OnClickEquipIcon does.
        if (currIsEquip)
        {
            if (isSubWeapon) {
                CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.EQUIP, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas, true);
            }
            else {
                CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.EQUIP, AvatarInfo_Inven_Equip_Index, -1, equipIconAtlas);
            }
        }
        else
        {
            CurrSelectItemInfo.SetActivate(true, UIEquipmentInfo_new.PAGE_STATE.INVEN, -1, AvatarInfo_Inven_Equip_Index, equipIconAtlas);
        }
    }

    /// <summary>
    /// Handles the result-close broadcast. It plays UIEnhanceResetAnim and works out the button
    /// again, which hides it if Direction_Result deselected the stone. It then restores exit and
    /// removes the blocker.
    /// </summary>
    void CloseReseut()
    {
        Animation anim = GetComponent<Animation>();
        anim.Stop();
        anim.Play("UIEnhanceResetAnim");

        CheckActiveEnhanceBtn();
        ExitButton.gameObject.SetActive(true);
        BlockObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// 강화석 상점 아이콘이 뜰지 판단
    /// </summary>
    /// <param name="itemIndex"></param>
    /// <returns></returns>
    private bool getShopIcon(int itemIndex) {
        // The shop icon appears only when the item's monster-drop value equals 3.
        if (S03_DATA_OBJECT.Instance.GET_MONSTER_DROP_WITH_ITEM_DATA(itemIndex) == 3) {
            return true;
        }
        return false;
    }
}
