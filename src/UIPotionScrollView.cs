// UI_Potion_Scroll View

using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

// inven 창..
public class UIPotionScrollView : MonoBehaviour {

    public UIListView ListView;
    /// <summary>
    /// Passed to SetItemData only for rows that show a potion; every other row gets null instead.
    /// </summary>
    public UIAtlas Atlas;

    /// <summary>
    /// Found in Initialize and used by OnUpdateItem, so Initialize has to run before any row is
    /// filled.
    /// </summary>
    UIInven uiInvenPanel;

	public void Initialize()
    {
        // Assumes the UIInven component sits exactly three parents above this object.
        uiInvenPanel = transform.parent.parent.parent.GetComponent<UIInven>() ;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init();
	}

    public void Reset()
    {
        // After the refresh, every listed row has its selection sprite turned off.
        ListView.Refresh();

        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIInvenItem uiInvenItem = item.m_GameObject.GetComponent<UIInvenItem>();
            uiInvenItem.SetActiveSelectSpr(false);
        }
    }
	
    /// <summary>
    /// Turns on the selection sprite only for the row whose m_Index matches; if no row matches,
    /// every row ends up unselected.
    /// </summary>
    public void OnCurrSelectItem(int index)
    {
        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIInvenItem uiInvenItem = item.m_GameObject.GetComponent<UIInvenItem>();

            if (item.m_Index == index)
            {
                uiInvenItem.SetActiveSelectSpr(true);
            }
            else
            {
                uiInvenItem.SetActiveSelectSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        // Only the item-registration detail type fills rows; for any other type the row object is
        // left unchanged.
        switch (ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_USE_ITEM_REGISTRATION:
                {
                    //유아이 인벤에 셋팅...
                    UIInvenItem uiInvenItem = go.GetComponent<UIInvenItem>();

                    if (null != uiInvenItem)
                    {
                        // The same slot count that OnGetItemCount returns, taken from the current
                        // avatar's inventory info.
                        int posItemSlotCnt = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize ;

                        // Rows at or past the slot count are also set as E_ITEM with -1 data and
                        // no atlas.
                        if (index < posItemSlotCnt)
                        {
                            // Rows from the potion count up to the slot count are shown as empty,
                            // e.g. with 10 slots and 3 potions, rows 0 to 2 get items and rows 3
                            // to 9 are empty.
                            int currItemCnt = uiInvenPanel.GetCurrPotionItemCnt();

                            if(index >= currItemCnt)
                            {
                                // Empty Item
                                uiInvenItem.SetItemData(index, GlobalEnumList.E_SLOT_TYPE.E_EMPTY, -1, -1, -1, null) ;
                            }
                            else
                            {
                                // Item
                                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[index].mIndex <= 0)
                                {
                                    uiInvenItem.SetItemData(index, GlobalEnumList.E_SLOT_TYPE.E_ITEM, -1, -1, -1, null);
                                }

                                // True - 포션아이템
                                if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uiInvenPanel.GetCurrPotionItemData(index).InvenItemSlotItemIndex) != 1)
                                {
                                    uiInvenItem.SetItemData(index, GlobalEnumList.E_SLOT_TYPE.E_ITEM, -1, -1, -1, null);
                                    return;
                                }

                                // The panel's potion data for this index supplies the item index,
                                // slot index and amount.
                                uiInvenItem.SetItemData(index, GlobalEnumList.E_SLOT_TYPE.E_ITEM, uiInvenPanel.GetCurrPotionItemData(index).InvenItemSlotItemIndex, uiInvenPanel.GetCurrPotionItemData(index).InvenItemSlotIndex, uiInvenPanel.GetCurrPotionItemData(index).Amount, Atlas);
                            }

                        }
                        else
                        {
                            // Empty Item
                            uiInvenItem.SetItemData(index, GlobalEnumList.E_SLOT_TYPE.E_ITEM, -1, -1, -1, null) ;
                        }
                   }

                    break;
                }
        }
    }

    public int OnGetItemCount()
    {
        // One list row per inventory slot of the current avatar, filled or empty.
        return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize ;
    }

    /// <summary>
    /// Ten entries, indices 0 through 9, all sharing the same sprite name.
    /// </summary>
    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>()
    {
        new ITEMDATA(){ Index=0, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=1, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=2, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=3, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=4, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=5, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=6, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=7, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=8, ItemSprName="002_02530.IMG"},
        new ITEMDATA(){ Index=9, ItemSprName="002_02530.IMG"},
    };
}
