/*
 * Builds and feeds a scrolling item list for three inventory screens: enhance materials, up/down
 * materials and melt candidates, all taken from the current avatar's inventory. Initialize creates
 * the lists for one screen type and hooks OnGetItemCount and OnUpdateItem into the UIListView.
 * Reset rebuilds that type's lists and redraws, and the list view then asks for counts and cell
 * contents according to its E_UI_DetilType. Enhance and up/down each keep two lists: a per-slot
 * list exposed through the Real… properties, and a display list that merges slots holding the same
 * item index. Melt keeps one per-slot list sorted by rank. Temporary amount edits change only the
 * display lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One inventory item as these lists hold it: slot index, item index, stack amount and, for melt
/// entries, a rank.
/// </summary>
public class TempInvenItemFactor_Material
{
    /// <summary>
    /// Position in mInventoryInfo. A merged display entry keeps the first slot where its item was
    /// found.
    /// </summary>
    public int invenItemSlotIndex_Material;
    /// <summary>
    /// The slot's mIndex item id. Display lists merge entries and look them up by this value.
    /// </summary>
    public int InvenItemSlotItemIndex_Material;
    /// <summary>
    /// Copied from the slot's mDuplication. Display entries hold the sum over merged slots.
    /// </summary>
    public int Amount;
    /// <summary>
    /// Set only for melt entries, from GET_TYPE_INFO_1_WITH_ITEM_DATA, and used as the melt list's
    /// sort key.
    /// </summary>
    public int rank;
}
#region Helper

/// <summary>
/// Pairs an item index with a sprite name.
/// </summary>
public class ITEMDATA
{
    public int Index { get; set; }
    public string ItemSprName { get; set; }

    public ITEMDATA()
    {
    }
}

public class UICharacterEnhanceScrollView : MonoBehaviour
{
	/// <summary>
	/// The list view this component feeds through callbacks. Its E_UI_DetilType decides which list
	/// is counted and drawn.
	/// </summary>
	public UIListView ListView;

    /// <summary>
    /// Atlases indexed by equip info minus one; see getAtlasDataItemEquipType.
    /// </summary>
    public UIAtlas[] itemAtlas;

    /// <summary>
    /// Per-slot lists, one per screen type. Each stays null until Initialize is called with its
    /// type.
    /// </summary>
    private List<TempInvenItemFactor_Material> invenItemList_Enhance_Material;
    private List<TempInvenItemFactor_Material> invenItemList_Upward_Material;
    private List<TempInvenItemFactor_Material> invenItemList_Melt_Material;

    /// <summary>
    /// Merged lists with one entry per distinct item index. They are drawn for enhance and up/down,
    /// and the TempChange methods edit them.
    /// </summary>
    private List<TempInvenItemFactor_Material> displayMaterialList_Enhance;
    private List<TempInvenItemFactor_Material> displayMaterialList_Upward;

    /// <summary>
    /// Returns the field itself. Reset empties and refills this same instance, so a reference a
    /// caller holds sees later rebuilds.
    /// </summary>
    public List<TempInvenItemFactor_Material> RealEhanceMaterialList
    {
        get { return invenItemList_Enhance_Material; }
    }
    public List<TempInvenItemFactor_Material> RealUpwardMaterialList
    {
        get { return invenItemList_Upward_Material; }
    }

    /// <summary>
    /// initData must run first so that this type's lists exist before the list view asks
    /// OnGetItemCount. The lists stay empty until Reset fills them.
    /// </summary>
    public void Initialize(int type)
    {
        initData(type);

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }


    public void ReFreshScrollView()
    {
        ListView.Refresh(0);
    }

    /// <summary>
    /// Rebuilds the lists for type, clears the select and checker sprites on all current list
    /// items, then redraws. Only melt uses invenIndex: with the default 0, slot 0 is left out, and
    /// -1 leaves out no slot.
    /// </summary>
    public void Reset(int type, int invenIndex = 0)
    {
        resetInvenItemDatas(type, invenIndex);

        foreach (ListViewItem v in ListView.m_listItem)
        {
            // Each list item object must carry a UIInvenItem, otherwise the next line throws.
            UIInvenItem item = v.m_GameObject.GetComponent<UIInvenItem>();
            item.SetActiveSelectSpr(false);
            item.SetActiveCheckerSpr(false);
        }

        ListView.Refresh(0);
    }

    /// <summary>
    /// The list for the view's current type must already exist, or reading Count throws. Detail
    /// types other than these three give an empty list.
    /// </summary>
    public int OnGetItemCount()
    {
        if (ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL)
        {
            return displayMaterialList_Enhance.Count;
        }
        else if (ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL)
        {
            return displayMaterialList_Upward.Count;
        }
        else if (ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL)
        {
            return invenItemList_Melt_Material.Count;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Highlights the list item whose m_Index equals index and clears the highlight on all other
    /// current items.
    /// </summary>
    public void OnCurrSelectItem(int index)
    {
        foreach (ListViewItem v in ListView.m_listItem)
        {
            UIInvenItem item = v.m_GameObject.GetComponent<UIInvenItem>();
            if (v.m_Index == index)
            {
                item.SetActiveSelectSpr(true);
            }
            else
            {
                item.SetActiveSelectSpr(false);
            }
        }
    }

    /// <summary>
    /// Sets the checker only on the current list item showing index. If no item shows it, nothing
    /// changes.
    /// </summary>
    public void OnCurrCheckerItem(int index, bool isActive)
    {
        foreach (ListViewItem v in ListView.m_listItem)
        {
            UIInvenItem item = v.m_GameObject.GetComponent<UIInvenItem>();
            if (v.m_Index == index)
            {
                item.SetActiveCheckerSpr(isActive);
            }
        }
    }
    /// <summary>
    /// Reports whether the checker icon of the list item showing index is active, and false when no
    /// current item shows it.
    /// </summary>
    public bool OnCurrSwitchCheckerItem(int index)
    {
        foreach (ListViewItem v in ListView.m_listItem)
        {
            UIInvenItem item = v.m_GameObject.GetComponent<UIInvenItem>();
            if (v.m_Index == index)
            {
                return item.CheckerIcon.gameObject.activeSelf;
            }
        }

        return false;
    }

    /// <summary>
    /// Fills one cell. Within the inventory size and the chosen list's count it shows that entry;
    /// any other index gets an empty cell with -1 item, slot and amount and a null atlas. Example:
    /// inventory size 40 with 3 merged enhance entries, so cells 0–2 show items and 3–39 are empty.
    /// </summary>
    public void OnUpdateItem(int index, GameObject go)
    {
        switch (ListView.E_UI_DetilType)
        {
            //강화용 재료 인벤토리 업데이트
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL:
                {
                    UIInvenItem item = go.GetComponent<UIInvenItem>();

                    if (null != item)
                    {
                        // Cells at or past the avatar's mInventoryInfoSize are drawn empty even if
                        // the list had more entries.
                        if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                        {
                            if (index >= GetCurrInvenItemCnt_Enhance_Material())
                            {
                                item.SetItemData(index, (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_ENHANCE_EQUIP, -1, -1, -1, null, false, false, false);
                            }
                            else
                            {
                                // The getter is called again for each field and returns the same
                                // entry each time, since the count check above keeps index in
                                // range.
                                item.SetItemData(index
                                    , (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_ENHANCE_EQUIP
                                    , GetCurrInvenItemData_Enhance_Material(index).InvenItemSlotItemIndex_Material
                                    , GetCurrInvenItemData_Enhance_Material(index).invenItemSlotIndex_Material
                                    , GetCurrInvenItemData_Enhance_Material(index).Amount
                                    , getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(GetCurrInvenItemData_Enhance_Material(index).InvenItemSlotItemIndex_Material))
                                    , false
                                    , false
									, false);
                            }
                        }
                        else
                        {
                            item.SetItemData(index, (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_ENHANCE_EQUIP, -1, -1, -1, null, false, false, false);
                        }
                    }
                    break;
                }
            //물약 재료 인벤토리 업데이트
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL:
                {
                    UIInvenItem item = go.GetComponent<UIInvenItem>();

                    if (null != item)
                    {
                        // Same bounds rules as the enhance case, but reading the up/down display
                        // list.
                        if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                        {
                            if (index >= GetCurrInvenItemCnt_UP_Down_Material())
                            {
                                item.SetItemData(index, (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_UPWARD_EQUIP, -1, -1, -1, null, false, false, false);
                            }
                            else
                            {
                                item.SetItemData(index
                                , (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_UPWARD_EQUIP
                                , GetCurrInvenItemData_UP_Down_Material(index).InvenItemSlotItemIndex_Material
                                , GetCurrInvenItemData_UP_Down_Material(index).invenItemSlotIndex_Material
                                , GetCurrInvenItemData_UP_Down_Material(index).Amount
                                , getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(GetCurrInvenItemData_UP_Down_Material(index).InvenItemSlotItemIndex_Material))
                                , false
                                , false
								, false);
                            }
                        }
                        else
                        {
                            item.SetItemData(index, (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_UPWARD_EQUIP, -1, -1, -1, null, false, false, false);
                        }
                    }
                    break;
                }
            //분해 인벤토리 업데이트
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL:
                {
                    UIInvenItem item = go.GetComponent<UIInvenItem>();

                    if (null != item)
                    {
                        // Melt reads its per-slot list directly, so each slot is its own cell, in
                        // rank order.
                        if (index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                        {
                            if (index >= GetCurrInvenItemCnt_Melt_Material())
                            {
                                item.SetItemData(index, (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_MELT_EQUIP, -1, -1, -1, null, false, false, false);
                            }
                            else
                            {
                                item.SetItemData(index
                                    , (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_MELT_EQUIP
                                    , GetCurrInvenItemData_Melt_Material(index).InvenItemSlotItemIndex_Material
                                    , GetCurrInvenItemData_Melt_Material(index).invenItemSlotIndex_Material
                                    , GetCurrInvenItemData_Melt_Material(index).Amount
                                    , getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(GetCurrInvenItemData_Melt_Material(index).InvenItemSlotItemIndex_Material))
                                    , false
                                    , false
									, false);
                            }
                        }
                        else
                        {
                            item.SetItemData(index, (int)GlobalEnumList.E_EQUIPMENT_GRADE.ns_MELT_EQUIP, -1, -1, -1, null, false, false, false);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// These getters return null outside 0..Count-1. OnUpdateItem checks the count first, so it
    /// never dereferences that null.
    /// </summary>
    private TempInvenItemFactor_Material GetCurrInvenItemData_Enhance_Material(int index)
    {
        if (index < 0) return null;

        if (index >= displayMaterialList_Enhance.Count) return null;

        return displayMaterialList_Enhance[index];
    }
    private int GetCurrInvenItemCnt_Enhance_Material()
    {
        return displayMaterialList_Enhance.Count;
    }

    private TempInvenItemFactor_Material GetCurrInvenItemData_UP_Down_Material(int index)
    {
        if (index < 0) return null;

        if (index >= displayMaterialList_Upward.Count) return null;

        return displayMaterialList_Upward[index];
    }
    private int GetCurrInvenItemCnt_UP_Down_Material()
    {
        return displayMaterialList_Upward.Count;
    }

    private TempInvenItemFactor_Material GetCurrInvenItemData_Melt_Material(int index)
    {
        if (index < 0) return null;

        if (index >= invenItemList_Melt_Material.Count) return null;

        return invenItemList_Melt_Material[index];
    }
    private int GetCurrInvenItemCnt_Melt_Material()
    {
        return invenItemList_Melt_Material.Count;
    }

    /// <summary>
    /// Adds amount, which may be negative, to the merged display entry for itemIndex. Nothing
    /// clamps the result and the per-slot list is untouched, so the next Reset restores inventory
    /// amounts. An unknown item index does nothing.
    /// </summary>
    public void TempChange_Enhance_Material_Amount(int itemIndex, int amount)
    {
        int _index = displayMaterialList_Enhance.FindIndex(x => x.InvenItemSlotItemIndex_Material == itemIndex);
        if (_index >= 0)
        {
            displayMaterialList_Enhance[_index].Amount += amount;
        }
    }
    public void TempChange_UpDown_Material_Amount(int itemIndex, int amount)
    {
        int _index = displayMaterialList_Upward.FindIndex(x => x.InvenItemSlotItemIndex_Material == itemIndex);
        if (_index >= 0)
        {
            displayMaterialList_Upward[_index].Amount += amount;
        }
    }

    /// <summary>
    /// Returns -1 when itemIndex has no display entry, which tells it apart from a stack of 0.
    /// </summary>
    public int GetEhanceMaterialAmount(int itemIndex)
    {
        int _index = displayMaterialList_Enhance.FindIndex(x => x.InvenItemSlotItemIndex_Material == itemIndex);
        if (_index >= 0)
        {
            return displayMaterialList_Enhance[_index].Amount;
        }

        return -1;
    }
    public int GetUpwardMaterialAmount(int itemIndex)
    {
        int _index = displayMaterialList_Upward.FindIndex(x => x.InvenItemSlotItemIndex_Material == itemIndex);
        if (_index >= 0)
        {
            return displayMaterialList_Upward[_index].Amount;
        }

        return -1;
    }

    /// <summary>
    /// Rebuilds only the lists for type. A list that is still null, because Initialize was not
    /// called with that type, is skipped, and nothing is rebuilt.
    /// </summary>
    private void resetInvenItemDatas(int type, int invenIndex)
    {
        int invenItemSlot = 0;

        if (type == (int)GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL)
        {           
            if (invenItemList_Enhance_Material != null)
            {
				// Both lists are emptied before the rebuild, so entries removed from the inventory
				// since the last Reset disappear.
				invenItemList_Enhance_Material.Clear();
				displayMaterialList_Enhance.Clear();

                // The loop covers the whole array, but slots at or past mInventoryInfoSize are
                // skipped, and so are empty slots with mIndex <= 0.
                for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
                {
                    if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    {
                        continue;
                    }
                    if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
                    {
                        continue;
                    }
                    //분해 가능한 강화재료 타입
                    if (3 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex))
                    {
                        // A slot qualifies only when its item's type info 2 is 3 and its item
                        // index is one of those listed here.
                        if(  //물약
                             S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1019
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1020
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1021
                          // 강화 패시브 물약
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1031
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1032
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1033
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1034
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1042
                           )
                        {
                            TempInvenItemFactor_Material _tempfactor = new TempInvenItemFactor_Material();
                            _tempfactor.invenItemSlotIndex_Material = i;
                            _tempfactor.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                            _tempfactor.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                            if (false == invenItemList_Enhance_Material.Contains(_tempfactor))
                            {
                                invenItemList_Enhance_Material.Add(_tempfactor);
                            }

                            // Merges by item index. Example: slot 3 holds 1019 ×5 and slot 8 holds
                            // 1019 ×2. The per-slot list gets two entries, and the display list
                            // gets one entry with slot 3 and amount 7.
                            int _index = displayMaterialList_Enhance.FindIndex(x => x.InvenItemSlotItemIndex_Material == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);

                            if (_index < 0)
                            {
                                TempInvenItemFactor_Material _displayfactor = new TempInvenItemFactor_Material();
                                _displayfactor.invenItemSlotIndex_Material = i;
                                _displayfactor.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                                _displayfactor.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
                                displayMaterialList_Enhance.Add(_displayfactor);
                            }
                            else
                            {
                                displayMaterialList_Enhance[_index].Amount += S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
                            }
                        }
                    }
                }
            }
        }
        else if(type == (int)GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL)
        {
            if (invenItemList_Upward_Material != null)
            {
				invenItemList_Upward_Material.Clear();
				displayMaterialList_Upward.Clear();

				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
                {
                    if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    {
                        continue;
                    }
                    if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
                    {
                        continue;
                    }
                    if (3 == S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex))
                    {
                        // The up/down screen accepts only items 1025 and 1035 of type-info-2 value
                        // 3, merged in the same way as the enhance list.
                        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1025
                          || S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == 1035)
                        {
                            TempInvenItemFactor_Material _tempfactor = new TempInvenItemFactor_Material();
                            _tempfactor.invenItemSlotIndex_Material = i;
                            _tempfactor.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                            _tempfactor.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;

                            if (false == invenItemList_Upward_Material.Contains(_tempfactor))
                            {
                                invenItemList_Upward_Material.Add(_tempfactor);
                            }

                            int _index = displayMaterialList_Upward.FindIndex(x => x.InvenItemSlotItemIndex_Material == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);

                            if (_index < 0)
                            {
                                TempInvenItemFactor_Material _displayfactor = new TempInvenItemFactor_Material();
                                _displayfactor.invenItemSlotIndex_Material = i;
                                _displayfactor.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                                _displayfactor.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
                                displayMaterialList_Upward.Add(_displayfactor);
                            }
                            else
                            {
                                displayMaterialList_Upward[_index].Amount += S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
                            }
                        }
                    }
                }
            }
        }
        else if(type == (int)GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL)
        {
            // Melt has no display list: each qualifying slot is a separate entry.
            if (invenItemList_Melt_Material != null)
            {
                invenItemList_Melt_Material.Clear();

                for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
                {
                    // The slot given by invenIndex is skipped.
                    if (invenIndex > -1 && invenIndex == i)
                    {
                        continue;
                    }
                    if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
                    {
                        continue;
                    }
                    // A slot is kept only if it is filled, its type info 1 is at least 3, its
                    // mImprove is 0 and its mMelt is 0.
                    invenItemSlot = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                    if (invenItemSlot <= 0)
                    {
                        continue;
                    }
                    //각성 3,4,5,6 성안되었을때만
                    if (3 > S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(invenItemSlot))
                    {
                        continue;
                    }
                    //강화 0성안되었을때만
                    if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mImprove)
                    {
                        continue;
                    }
                    //분해 안된 재료만
                    if (0 < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mMelt)
                    {
                        continue;
                    }
                    // Of the slots that pass the filters, only those whose equip info 2 is 2, 4,
                    // 5, 6, 7 or 9 are added; all others are dropped.
                    switch (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(invenItemSlot))
                    {
                        case 2:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 9:
                        { 
                            TempInvenItemFactor_Material _factor = new TempInvenItemFactor_Material();
                            _factor.invenItemSlotIndex_Material = i;
                            _factor.InvenItemSlotItemIndex_Material = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
                            _factor.Amount = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mDuplication;
                            // The same type info 1 value that the filter above required to be at
                            // least 3.
                            _factor.rank = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(invenItemSlot);
                            if (false == invenItemList_Melt_Material.Contains(_factor))
                            {
                                invenItemList_Melt_Material.Add(_factor);
                            }
                        }
                        break;
                    }
                }
                // OrderBy is a stable sort, so entries of equal rank keep inventory order. It
                // builds a new list, which replaces the field.
                invenItemList_Melt_Material = invenItemList_Melt_Material.OrderBy(x => x.rank).ToList();
            }
        }
    }

    /// <summary>
    /// Creates only the missing lists for type. Existing lists, and the lists of other types, are
    /// left as they are.
    /// </summary>
    private void initData(int type)
    {
        if (type == (int)GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL)
        {
            if (invenItemList_Enhance_Material == null)
            {
                invenItemList_Enhance_Material = new List<TempInvenItemFactor_Material>();
            }
            if(displayMaterialList_Enhance == null)
            {
                displayMaterialList_Enhance = new List<TempInvenItemFactor_Material>();
            }
        }
        else if(type == (int)GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL)
        {
            if (invenItemList_Upward_Material == null)
            {
                invenItemList_Upward_Material = new List<TempInvenItemFactor_Material>();
            }
            if(displayMaterialList_Upward == null)
            {
                displayMaterialList_Upward = new List<TempInvenItemFactor_Material>();
            }
        }
        else if (type == (int)GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_MELT_MATERIAL)
        {
            if (invenItemList_Melt_Material == null)
            {
                invenItemList_Melt_Material = new List<TempInvenItemFactor_Material>();
            }
        }
    }

    /// <summary>
    /// Maps equip info to an atlas: 0, 1 or any negative value gives itemAtlas[0], and n above 1
    /// gives itemAtlas[n-1]. Example: 5 gives itemAtlas[4]. itemAtlas must have more than n-1
    /// elements.
    /// </summary>
    private UIAtlas getAtlasDataItemEquipType(int equipInfo)
    {
        if (equipInfo - 1 <= 0)
        {
            equipInfo = 0;
        }
        else
        {
            equipInfo -= 1;
        }

        return itemAtlas[equipInfo];
    }

    /// <summary>
    /// Picks the atlas as the other overload does, then searches its sprite list for sprName and
    /// falls back to itemAtlas[0] if the name is missing. Example: equip info 3 looks in
    /// itemAtlas[2].
    /// </summary>
    private UIAtlas getAtlasDataItemEquipType(string sprName, int equipInfo)
    {
        if (equipInfo - 1 <= 0)
        {
            equipInfo = 0;
        }
        else
        {
            equipInfo -= 1;
        }

        bool isExist = false;
        for (int i = 0; i < itemAtlas[equipInfo].spriteList.Count; i++)
        {
            if (itemAtlas[equipInfo].spriteList[i].name == sprName)
            {
                isExist = true;
                break;
            }
        }

        if (!isExist)
        {
            return itemAtlas[0];
        }

        return itemAtlas[equipInfo];
    }

    #region BackUp_JsonFactor

    /// <summary>
    /// Holds a scroll slot, an inventory slot, an equip slot, an equipped flag and the item's
    /// ITEM_FACTOR.
    /// </summary>
    public class TempInvenItemFactor_Enhance
    {
        public int scrollItemSlotIndex;
        public int invenItemSlotIndex;
        public int equipItemSlotIndex;
        public bool isEquip;

        public ITEM_FACTOR invenItemFactor;
    }

    #endregion
}
#endregion

/// <summary>
/// Pairs an inventory slot index with the item index stored in it.
/// </summary>
public class tempInvenItemData
{
    public int inventoryInfoIndex;
    public int inventoryInfoItemIndex;
}
