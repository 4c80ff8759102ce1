/*
 * Lists every costume item in the current avatar's inventory in a UIListView and manages the
 * highlight and checker sprites on its cells. setSortItemListData rebuilds sortItemList by
 * scanning the inventory for items whose trading category is COSTUME. Initialize,
 * ResetSortItemListData and Reset call it, and the list view reads the result through OnUpdateItem
 * and OnGetItemCount. The highlight and checker state lives only on the held cells, not on the
 * list entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UICostumeCombineScrollView : MonoBehaviour 
{
	public UIListView ListView;

	List<tempInvenItemData> sortItemList; //해당 슬롯 타입별로 정렬된 리스트
	
	S03_DATA_OBJECT dataObj;
	
	#region Initialize Func
	/// <summary>
	/// Returns early when there is no list view. dataObj must be set before setSortItemListData,
	/// which uses it to look up each item's category.
	/// </summary>
	public void Initialize()
	{
		if (null == ListView)
			return;

		dataObj = S03_DATA_OBJECT.Instance;
		sortItemList = new List<tempInvenItemData>();

		setSortItemListData();

		ListView.OnUpdateItem = OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init(0);
	}

	public void OnCurrSelectItem(int index)
	{
		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();

			if (itemGrid.m_Index == index)
				tempInvenItem.SetActiveSelectSpr(true);
			else
				tempInvenItem.SetActiveSelectSpr(false);
		}
	}

	/// <summary>
	/// Maps an item id and an inventory slot back to the row index of the held cell showing them.
	/// Returns -1 for negative input or when no held cell matches.
	/// </summary>
	public int FindCurrSelectedItemIndex(int itemIndex, int invenInfoSlotIndex)
	{
		if (itemIndex < 0)
		{
			return -1;
		}

		if (invenInfoSlotIndex < 0)
		{
			return -1;
		}

		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();
			if (tempInvenItem.GetCurrItemIndex == itemIndex 
				&& tempInvenItem.GetCurrInvenInventoryInfoIndex == invenInfoSlotIndex)
			{
				return tempInvenItem.GetCurrIndex;
			}
		}

		return -1;
	}

	public void OnCurrCheckItem(bool isActive, int index)
	{
		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();
			if (itemGrid.m_Index == index)
				tempInvenItem.SetActiveCheckerSpr(isActive);
		}
	}

	/// <summary>
	/// Rebuilds and refreshes the list, then clears the select and checker sprites on every held
	/// cell.
	/// </summary>
	public void Reset()
	{
		ResetSortItemListData();

		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();
			tempInvenItem.SetActiveSelectSpr(false);
			tempInvenItem.SetActiveCheckerSpr(false);
		}
	}

	public void ResetSortItemListData()
	{
		setSortItemListData();

		if (null != ListView)
			ListView.Refresh(0);
	}

	private void setSortItemListData()
	{
		int itemIndex = -1;

		if (null != sortItemList)
			sortItemList.Clear();

		// Scans every element of mInventoryInfo, with no stop at mInventoryInfoSize; slots with an
		// mIndex of 0 or below are skipped as empty.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			itemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;

			if (itemIndex <= 0)
				continue;

			if (dataObj.GET_TYPE_INFO_2_WITH_ITEM_DATA(itemIndex) != GlobalEnumList.ITEM_TRADING_CATEGORY.COSTUME)
				continue;

			tempInvenItemData temp = new tempInvenItemData();
			temp.inventoryInfoIndex = i;
			temp.inventoryInfoItemIndex = itemIndex;

			if(!sortItemList.Contains(temp))
				sortItemList.Add(temp);
		}
	}

	#endregion

	#region Update_Func
	private void OnUpdateItem(int index, GameObject go)
	{
		switch (ListView.E_UI_DetilType)
		{
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_COSTUME_COMBINE_LIST:
				UIInvenItem itemInfoThumb = go.GetComponent<UIInvenItem>();
				if (null != itemInfoThumb)
				{
					if (index < sortItemList.Count)
					{
						// Rows past the end of the list get -1 ids and a null atlas, so the cell
						// shows nothing.
						itemInfoThumb.SetItemData(index, 
							11
							, sortItemList[index].inventoryInfoItemIndex
							, sortItemList[index].inventoryInfoIndex
							, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[sortItemList[index].inventoryInfoIndex].mDuplication
							, dataObj.GetItemAtlas(sortItemList[index].inventoryInfoItemIndex)
							, false
							, false
							, false);
					}
					else
					{
						itemInfoThumb.SetItemData(index, 11, -1, -1, -1, null, false, false, false);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Returns 0 while the list is null, so the count can be asked for before Initialize has built
	/// the list.
	/// </summary>
	private int OnGetItemCount()
	{
		if (null == sortItemList)
		{
			return 0;
		}

		if (sortItemList.Count <= 0)
		{
			return 0;
		}

		return sortItemList.Count;
	}
	#endregion
}
