/*
 * Drives the inventory grid of a trade panel through a recycling UIListView. The slot count is the
 * current avatar's inventory capacity. OnUpdateItem fills each slot from the UITradeInven stored
 * by Initialize and picks an item atlas by equipment type and sprite lookup. Other methods walk
 * the slots the list view currently holds to set selection and check marks by item index, or to
 * read a check mark back. Initialize must run before the list view asks for rows, since
 * OnUpdateItem reads uiTradeInvenPanel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class UIInvenScrollView : MonoBehaviour
{
    public UIListView ListView;
 
    /// <summary>
    /// Indexed by equipment type minus one; entry 0 is also the fallback atlas.
    /// </summary>
    public UIAtlas[] itemAtlas;

    UITradeInven uiTradeInvenPanel;

    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>()
    { 
        new ITEMDATA { Index = 0, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 1, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 2, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 3, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 4, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 5, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 6, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 7, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 8, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 9, ItemSprName = "002_02530.IMG" },
    };

    public void Initialize(UITradeInven tradeInven)
    {
        uiTradeInvenPanel = tradeInven;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void ReFreshScrollView()
    {
        ListView.Refresh(0);
    }

    public void Reset()
    {
        ListView.Refresh(0);

            // No null check here, so every held slot must carry UIInvenItem; after Refresh, all
            // selection and check marks are cleared.
            for (int index = 0; index < ListView.m_listItem.Count; index++)
            {
                ListViewItem item = ListView.m_listItem[index];
            UIInvenItem itemScript = item.m_GameObject.GetComponent<UIInvenItem>();
            itemScript.SetActiveSelectSpr(false);
            itemScript.SetActiveCheckerSpr(false);
        }
    }

    public void OnCurrSelectItem(int index)
    {
        for (int i = 0; i < ListView.m_listItem.Count; i++)
        {
            ListViewItem item = ListView.m_listItem[i];
            UIInvenItem itemScript = item.m_GameObject.GetComponent<UIInvenItem>();

            // Selects only the slot showing index and clears the rest, so at most one held slot
            // stays selected, and none if that index is not held.
            if (item.m_Index == index)
                itemScript.SetActiveSelectSpr(true);
            else
                itemScript.SetActiveSelectSpr(false);
        }
    }

    public void OnCurrCheckerItem(int index, bool isActive)
    {
        for (int i = 0; i < ListView.m_listItem.Count; i++)
        {
            ListViewItem item = ListView.m_listItem[i];
            UIInvenItem itemScript = item.m_GameObject.GetComponent<UIInvenItem>();

            // Other slots keep their check state.
            if (item.m_Index == index)
                itemScript.SetActiveCheckerSpr(isActive);
        }
    }

    public bool OnCurrSwitchCheckerItem(int index)
    {
        for (int i = 0; i < ListView.m_listItem.Count; i++)
        {
            ListViewItem item = ListView.m_listItem[i];
            UIInvenItem itemScript = item.m_GameObject.GetComponent<UIInvenItem>();

            // Returns the check icon state of the slot showing index, or false when no held slot
            // shows it.
            if (item.m_Index == index)
                return itemScript.CheckerIcon.gameObject.activeSelf;
        }

        return false;
    }


    public void OnUpdateItem(int index, GameObject go)
    {
		switch(ListView.E_UI_DetilType)
		{
		case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ITEM:

	        UIInvenItem itemScript = go.GetComponent<UIInvenItem>();
	        if (null != itemScript)
	        {
	            // Capacity can exceed the items held; slots beyond GetCurrInvenItemCnt get -1 for
	            // item index, slot and count and a null atlas.
	            if (index < uiTradeInvenPanel.GetCurrInvenItemCnt())
	            {
	                itemScript.SetItemData(
						index, 
					    8, 
	                    uiTradeInvenPanel.GetItemData(index).invenItemFactor.mIndex,
	                    uiTradeInvenPanel.GetItemData(index).invenItemSlotIndex, 
	                    uiTradeInvenPanel.GetItemData(index).invenItemFactor.mDuplication,
						getAtlasDataItemEquipType(UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(uiTradeInvenPanel.GetItemData(index).invenItemFactor.mIndex)), 
							S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uiTradeInvenPanel.GetItemData(index).invenItemFactor.mIndex)),
					    false,
						false,
						false
					);
		        }
		        else
		        {
	                itemScript.SetItemData(
						index, 
						8, 
                        -1,
                        -1, 
                        -1,
						null,
						false,
						false,
						false
					);
		        }
	        }

			break;
		}
    }

    public int OnGetItemCount()
    {
        // The row count is inventory capacity, not the number of items held.
        return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;
    }

    private UIAtlas getAtlasDataItemEquipType(int equipInfo)
    {
        // Maps equipment type to atlas index: 0 or 1 gives 0, 3 gives 2; itemAtlas must have more
        // entries than the largest type minus one.
        if (equipInfo - 1 <= 0)
            equipInfo = 0;
        else
            equipInfo -= 1;

        return itemAtlas[equipInfo];
    }

    private UIAtlas getAtlasDataItemEquipType(string sprName, int equipInfo)
    {
        if (equipInfo - 1 <= 0)
            equipInfo = 0;
        else
            equipInfo -= 1;

        bool isExist = false;
        // Linear search for the sprite name; if the chosen atlas lacks it, itemAtlas[0] is
        // returned, so type 3 with a missing sprite yields atlas 0.
        for (int index = 0; index < itemAtlas[equipInfo].spriteList.Count; index++)
        {
            if (itemAtlas[equipInfo].spriteList[index].name == sprName)
            {
                isExist = true;
                break;
            }
        }

        if (!isExist)
            return itemAtlas[0];

        return itemAtlas[equipInfo];
    }
}
