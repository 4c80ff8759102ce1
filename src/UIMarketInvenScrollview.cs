/*
 * Builds and shows the current avatar's inventory items for one market inventory category.
 * SetCurrSelectItemTypeSort scans the inventory, groups each item by its equip-type number, keeps
 * the rows of the chosen category, sorts them and refreshes UIListView. The list view then pulls
 * rows through OnGetItemCount and OnUpdateItem. Update_ScrollView patches single slots afterwards,
 * and Initialize must run first to hook these callbacks and record the scroll start state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMarketInvenScrollview : MonoBehaviour
{
	private UIMarketInven marketInven;
	private INVEN_TYPE InvenType;

	public UIListView ListView;
	/// <summary>
	/// Panel position and clip size captured in Initialize, so each rebuild can scroll the list
	/// back to its start.
	/// </summary>
	private Vector3 initializeScrollPos;
	private Vector4 initializeScrollClip;
	/// <summary>
	/// One list row: the inventory slot, the item id, the equip-type number, a selection flag and a
	/// copy of the item's data.
	/// </summary>
	public class TempInvenItemData
	{
		public int slotIndex;
		public int itemIndex;
		public int equipType;
		public bool isSelectItem;
		public ITEM_FACTOR itemInfo;
	}
	private List<TempInvenItemData> listSortItem = new List<TempInvenItemData>();
	private S03_DATA_OBJECT _dataObj;

	public void Initialize()
	{
		_dataObj = S03_DATA_OBJECT.Instance;
		marketInven = NGUITools.FindInParents<UIMarketInven>(gameObject);
		initializeScrollPos = transform.localPosition;
		initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

		ListView.OnUpdateItem = OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init(0);
	}

	public void Reset()
	{
		if(null != listSortItem)
			listSortItem.Clear();

		// Clears the select and check sprites on every pooled item, so no mark carries over into
		// the next list.
		foreach(ListViewItem item in ListView.m_listItem)
		{
			UIInvenItem tempItm = item.m_GameObject.GetComponent<UIInvenItem>();
			tempItm.SetActiveSelectSpr(false);
			tempItm.SetActiveCheckerSpr(false);
		}
		if (null != ListView)
		{
			ListView.Refresh(0);
		}
	}

	public void Reset_ScrollView()
	{
		// Rebuilds the rows for the category last passed to SetCurrSelectItemTypeSort.
		SetCurrSelectItemTypeSort((int)InvenType);
	}

	public void SetCurrSelectItemTypeSort(int invenType)
	{
		// Restores the captured position, clears the clip offset and reapplies the original clip
		// size, which scrolls back to the top before the rows change.
		transform.localPosition = initializeScrollPos;
		GetComponent<UIPanel>().clipOffset = Vector2.zero;
		GetComponent<UIPanel>().SetRect(0, 0, initializeScrollClip.z, initializeScrollClip.w);
		
		if (null != listSortItem)
			listSortItem.Clear();

		int equipType = 0;
		InvenType = (INVEN_TYPE)invenType;

		// Only slots below mInventoryInfoSize count, and locked items (a nonzero lock check) are
		// skipped.
		for(int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; ++i)
		{
			if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
				continue;
			if (S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) != 0)
				continue;

			// Equip-type numbers map to categories: 3, 4, 5 and 7 to ARMOR; 2, 6, 10 and 15 to
			// JEWELRY; 9 to WEAPON; any other nonzero value to ETC; 0 is left out. A row is added
			// only when its category is the requested one, so equipType 10 appears only on the
			// JEWELRY tab.
			equipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);
			if (equipType == 3 || equipType == 4 ||
				equipType == 5 || equipType == 7)
			{
				TempInvenItemData temp = new TempInvenItemData();
				temp.slotIndex = i;
				temp.itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				temp.itemInfo.Initialize();
				temp.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
				if (invenType == (int)INVEN_TYPE.ARMOR)
					listSortItem.Add(temp);
			}
			else if (equipType == 6 || equipType == 2 || equipType == 10 || equipType == 15)
			{
				TempInvenItemData temp = new TempInvenItemData();
				temp.slotIndex = i;
				temp.itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				temp.itemInfo.Initialize();
				temp.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
				if (invenType == (int)INVEN_TYPE.JEWELRY)
					listSortItem.Add(temp);
			}
			else if (equipType == 9)
			{
				TempInvenItemData temp = new TempInvenItemData();
				temp.slotIndex = i;
				temp.itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				temp.itemInfo.Initialize();
				temp.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
				if (invenType == (int)INVEN_TYPE.WEAPON)
					listSortItem.Add(temp);
			}
			else if (equipType != 0)
			{
				TempInvenItemData temp = new TempInvenItemData();
				temp.slotIndex = i;
				temp.itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				temp.itemInfo.Initialize();
				temp.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
				if (invenType == (int)INVEN_TYPE.ETC)
					listSortItem.Add(temp);
			}
		}
		SortListSortItem();

		if (null != ListView)
		{
			ListView.Refresh(1);
		}
	}

	/// <summary>
	/// Highest GET_TYPE_INFO_1 comes first. ETC breaks ties by GET_TYPE_INFO_2 and the other
	/// categories by item id, both descending; for example, two weapons with equal type info and
	/// ids 500 and 300 list 500 first.
	/// </summary>
	public void SortListSortItem()
	{
		if(InvenType == INVEN_TYPE.ETC)
		{
			listSortItem = listSortItem.OrderByDescending(x => S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(x.itemIndex)).ThenByDescending(x => S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(x.itemIndex)).ToList();
		}
		else
		{
			listSortItem = listSortItem.OrderByDescending(x => S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(x.itemIndex)).ThenByDescending(x => x.itemIndex).ToList();
		}
	}

	/// <summary>
	/// A count of zero removes the entry for that slot and refreshes the list view.
	/// </summary>
	public void Update_ScrollView(ITEM_FACTOR item, int invenIndex )
	{
		if(item.mDuplication == 0)
		{
			for(int i = 0; i < listSortItem.Count; ++i)
			{
				if(invenIndex == listSortItem[i].slotIndex)
				{
					listSortItem.RemoveAt(i);
					break;
				}	
			}
			if (null != ListView)
			{
				ListView.Refresh(0);
			}
			return;
		}

		// Uses the same equip-type grouping as SetCurrSelectItemTypeSort; only an item of the
		// displayed category with a nonzero equip type is written into the list.
		int equipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item.mIndex);

		INVEN_TYPE type = INVEN_TYPE.ETC;
		switch(equipType)
		{
			case 3:
			case 4:
			case 5:
			case 7:
				type = INVEN_TYPE.ARMOR;
				break;
			case 2:
			case 6:
			case 10:
			case 15:
				type = INVEN_TYPE.JEWELRY;
				break;
			case 9:
				type = INVEN_TYPE.WEAPON;
				break;
			default:
				type = INVEN_TYPE.ETC;
				break;
		}

		if(InvenType == type && equipType != 0)
		{
			// When IsContainInventoryInfo holds, the existing row for that slot only receives the
			// new data and keeps its position; if no row has that slot, nothing is added.
			if(UtilitySetting.IsContainInventoryInfo(item.mIndex, invenIndex))
			{
				for (int i = 0; i < listSortItem.Count; ++i)
				{
					if (invenIndex == listSortItem[i].slotIndex)
					{
						listSortItem[i].itemInfo = item;
						break;
					}
				}
			}
			else
			{
				// Otherwise a fresh row replaces the one at that slot or is appended at the end,
				// without re-sorting.
				TempInvenItemData temp = new TempInvenItemData();
				temp.slotIndex = invenIndex;
				temp.itemIndex = item.mIndex;
				temp.itemInfo.Initialize();
				temp.itemInfo.Assign(item);

				int index = listSortItem.FindIndex(x => x.slotIndex == invenIndex);
				if (-1 < index)
					listSortItem[index] = temp;
				else
					listSortItem.Add(temp);
			}
		}

		if (null != ListView)
		{
			ListView.Refresh(0);
		}
	}

	/// <summary>
	/// Only the E_MARKET_INVEN detail type is filled; indices at or past the row count are drawn as
	/// empty slots.
	/// </summary>
	public void OnUpdateItem(int index, GameObject go)
	{
		GlobalEnumList.E_UI_DETAIL_TYPE type = ListView.E_UI_DetilType;

		switch(type)
		{
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_INVEN:
				{
					UIInvenItem marketitem = go.GetComponent<UIInvenItem>();
					if (marketitem != null)
					{
						if (index < listSortItem.Count)
						{
							marketitem.SetItemData_New(index, listSortItem[index].slotIndex, 10, listSortItem[index].itemInfo, _dataObj.GetItemAtlas(listSortItem[index].itemIndex), false, listSortItem[index].isSelectItem, false);
						}
						else
						{
							marketitem.SetItemData(index, 8, -1, -1, -1, null, false, false, false);
						}
					}
				}
				break;
		}
	}

	/// <summary>
	/// Gives the list view its row count, so the number of drawn rows follows listSortItem.
	/// </summary>
	public int OnGetItemCount()
	{
		return listSortItem.Count;
	}

	/// <summary>
	/// Rebuilds the rows for itemType 1–4 (WEAPON, ARMOR, JEWELRY, ETC) with its own equip-type
	/// sets: JEWELRY takes only 2 and 6, and ETC only 1 and 10. Unlike SetCurrSelectItemTypeSort,
	/// it scans the whole array, keeps locked items, and neither sorts nor refreshes the list view.
	/// Any other itemType leaves the list empty and InvenType unchanged.
	/// </summary>
	public void ItemFactorToTempInvenData(int itemType)
	{
		if (null == listSortItem)
			return;
		listSortItem.Clear();

		ITEM_FACTOR[] item = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo;
		S03_DATA_OBJECT dataObj = S03_DATA_OBJECT.Instance;
		switch (itemType)
		{
			case 1:
					InvenType = INVEN_TYPE.WEAPON;
					for (int i = 0; i < item.Length; ++i)
					{
						int equipType = dataObj.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item[i].mIndex);
						if(equipType == 9)
						{
							TempInvenItemData itemData = new TempInvenItemData();
							itemData.slotIndex = i;
							itemData.itemIndex = item[i].mIndex;
							itemData.itemInfo = item[i];
							itemData.isSelectItem = false;
							itemData.equipType = equipType;
							listSortItem.Add(itemData);
						}
					}
					break;
			case 2:
				InvenType = INVEN_TYPE.ARMOR;
				for (int i = 0; i < item.Length; ++i)
					{
						int equipType = dataObj.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item[i].mIndex);
						if(equipType == 3 || equipType == 4 ||
							equipType == 5 || equipType == 7)
						{
							TempInvenItemData itemData = new TempInvenItemData();
							itemData.slotIndex = i;
							itemData.itemIndex = item[i].mIndex;
							itemData.itemInfo.Assign(item[i]);
							itemData.isSelectItem = false;
							itemData.equipType = equipType;
							listSortItem.Add(itemData);
						}
					}
					break;
			case 3:
				InvenType = INVEN_TYPE.JEWELRY;
				for(int i = 0; i < item.Length; ++i)
					{
						int equipType = dataObj.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item[i].mIndex);
						if(equipType == 2 || equipType == 6)
						{
							TempInvenItemData itemData = new TempInvenItemData();
							itemData.slotIndex = i;
							itemData.itemIndex = item[i].mIndex;
							itemData.itemInfo.Assign(item[i]);
							itemData.isSelectItem = false;
							itemData.equipType = equipType;
							listSortItem.Add(itemData);
						}
					}
					break;
			case 4:
				InvenType = INVEN_TYPE.ETC;
				for(int i = 0; i < item.Length; ++i)
					{
						int equipType = dataObj.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item[i].mIndex);
						if(equipType == 1 || equipType == 10)
						{
							TempInvenItemData itemData = new TempInvenItemData();
							itemData.slotIndex = i;
							itemData.itemIndex = item[i].mIndex;
							itemData.itemInfo.Assign(item[i]);
							itemData.isSelectItem = false;
							itemData.equipType = equipType;
							listSortItem.Add(itemData);
						}
					}
					break;
		}
	}
}
