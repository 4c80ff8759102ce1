/*
 * Builds and maintains the list of inventory items offered for one equipment slot of the current
 * avatar, and feeds it to a UIListView through the OnUpdateItem and OnGetItemCount callbacks.
 * Initialize must run first: it records the panel's starting position and clip region and wires
 * the callbacks. SetCurrSelectItemTypeSort rebuilds sortItemList from the global inventory. It
 * groups the slot into weapon, armor, jewelry or other, sorts the entries, and caches their count
 * in currSkillItemMaxCnt, which is the number the list view reads. Update_ScrollView patches the
 * same list after a single inventory change. Selection and sell-check state are kept both on the
 * held cells and as flags on the list entries, so cells that are redrawn still show them.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using netty;

public class UICharacterItemScrollView_new : MonoBehaviour
{
	public UIListView ListView;

	List<TempInvenItemData> sortItemList; //해당 슬롯 타입별로 정렬된 리스트
	INVEN_TYPE currInvenType = INVEN_TYPE.ETC;
	/// <summary>
	/// Slot last passed to SetCurrSelectItemTypeSort; Reset_ScrollView rebuilds the list with it.
	/// </summary>
	int currEquipSlotIndex;
	/// <summary>
	/// Row count reported to the list view through OnGetItemCount. Update_ScrollView and
	/// SetCurrSelectItemTypeSort set it to sortItemList.Count before refreshing, so the view sees
	/// the new length.
	/// </summary>
	int currSkillItemMaxCnt = 0;

	Vector3 initializeScrollPos; //위치 초기화를 위한 변수
	Vector4 initializeScrollClip; //클립영역 초기화를 위한 변수

	S03_DATA_OBJECT dataObj;
	
	#region Initialize Func
	/// <summary>
	/// Must run before SetCurrSelectItemTypeSort, which restores the panel to the position and clip
	/// captured here. The count is 0 at this point, so the view starts with no rows until a slot is
	/// chosen.
	/// </summary>
	public void Initialize()
	{
		dataObj = S03_DATA_OBJECT.Instance;
		sortItemList = new List<TempInvenItemData>();
		initializeScrollPos = transform.localPosition;
		initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

		ListView.OnUpdateItem = OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init(0);
	}

	/// <summary>
	/// Empties the entry list and turns off the select and checker sprites on every cell the list
	/// view holds, so no highlight carries over to the next list.
	/// </summary>
	public void Reset()
	{
		if (null != sortItemList)
			sortItemList.Clear();
		
		foreach (ListViewItem item in ListView.m_listItem)
		{
			var tempInvenItem = item.m_GameObject.GetComponent<UIInvenItem>();
			tempInvenItem.SetActiveSelectSpr(false);
			tempInvenItem.SetActiveCheckerSpr(false);
		}

		if(null != ListView)
			ListView.Refresh(0);
	}
	
	/// <summary>
	/// Rebuilds the whole list for the slot that was chosen last, including the sort and the scroll
	/// reset.
	/// </summary>
	public void Reset_ScrollView()
	{
		SetCurrSelectItemTypeSort(currEquipSlotIndex);
	}

	public void Update_ScrollView(ITEM_FACTOR item, int invenIndex)
	{
		// When mDuplication is 0, the item is removed by inventory slot alone, whatever category
		// is shown. If no entry has that slot, the list is unchanged.
		if (item.mDuplication == 0)
		{
			for (int i = 0; i < sortItemList.Count; i++)
			{
				if (invenIndex == sortItemList[i].inventoryInfoIndex)
				{
					sortItemList.RemoveAt(i);
					break;
				}
			}
			// Updates the count and refreshes here, since the call ends before the code below.
			currSkillItemMaxCnt = sortItemList.Count;
			if (null != ListView)
				ListView.Refresh(0);
			return;
		}

		// Maps the item's equip position to a category, using the same grouping as
		// SetCurrSelectItemTypeSort. For example, a glove gives ARMOR, a ring gives JEWELRY, and
		// any position not listed gives ETC.
		int itemEquipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item.mIndex);
		INVEN_TYPE tempInvenType = INVEN_TYPE.ETC;
		switch (itemEquipType)
		{
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_ARMOR:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_SHOSE:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_GLOVE:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_HEADGEAR:
				tempInvenType = INVEN_TYPE.ARMOR;
				break;
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_NECK:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_RING:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_0:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_3:
				tempInvenType = INVEN_TYPE.JEWELRY;
				break;
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_WEAPON:
				tempInvenType = INVEN_TYPE.WEAPON;
				break;
			default:
				tempInvenType = INVEN_TYPE.ETC;
				break;
		}

		// Only items in the category now on screen are updated or added; an item of another
		// category just leads to a recount and refresh. When the view is on ETC, any item that
		// maps to ETC here qualifies, without the trading-category check of the full rebuild.
		if (currInvenType == tempInvenType)
		{
			// Same slot and same item: only the itemInfo of the first entry with that slot is
			// replaced, so the entry keeps its place in the list.
			if (sortItemList.Exists(x => x.inventoryInfoIndex == invenIndex && x.inventoryInfoItemIndex == item.mIndex))
			{
				for (int i = 0; i < sortItemList.Count; i++)
				{
					if (invenIndex == sortItemList[i].inventoryInfoIndex)
					{
						sortItemList[i].itemInfo = item;
						break;
					}
				}
			}
			else
			{
				// A new item, or a different item now in this slot: the entry at that slot is
				// overwritten in place, or else the new entry is appended at the end. Nothing is
				// re-sorted here; the sorted order is only rebuilt by SetCurrSelectItemTypeSort.
				TempInvenItemData tempInvenItemData = new TempInvenItemData();
				tempInvenItemData.inventoryInfoIndex = invenIndex;
				tempInvenItemData.inventoryInfoItemIndex = item.mIndex;
				tempInvenItemData.equipType = itemEquipType;
				tempInvenItemData.itemInfo.Initialize();
				tempInvenItemData.itemInfo.Assign(item);

				int searchIndex = sortItemList.FindIndex(x => x.inventoryInfoIndex == invenIndex);
				if (0 <= searchIndex)
					sortItemList[searchIndex] = tempInvenItemData;
				else
					sortItemList.Add(tempInvenItemData);
			}
		}

		currSkillItemMaxCnt = sortItemList.Count;

		if (null != ListView)
			ListView.Refresh(0);
	}

	/// <summary>
	/// Rebuilds sortItemList for the equipment slot currSlotIndex from the current avatar's
	/// inventory. It first scrolls the panel back to the state saved by Initialize, so the new list
	/// starts at its top.
	/// </summary>
	public void SetCurrSelectItemTypeSort(int currSlotIndex)
	{
		//리스트 초기화 부분
		transform.localPosition = initializeScrollPos;
		GetComponent<UIPanel>().clipOffset = Vector2.zero;
		// Only the saved width and height (z and w of finalClipRegion) are reapplied, so the clip
		// size matches the size it had at Initialize.
		GetComponent<UIPanel>().SetRect(0, 0, initializeScrollClip.z, initializeScrollClip.w);
		if (null != sortItemList)
			sortItemList.Clear();

		// The slot is turned into an equip position; for example, PANTS becomes ITEM_EQUIP_SHOSE.
		// Slots without a mapping give ITEM_EQUIP_NONE, which falls to the default branches below.
		int tempresultItemClassType = ConvertTo_EquipType(currSlotIndex);
		int tempPossibleItemClassType = 0;

		int possibleType = 0;

		if(currSlotIndex == (int)MENU_EQUIP_SLOT.RIGHT_WEAPON)
			possibleType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.mIndex);
		else
			possibleType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[currSlotIndex].mIndex);


		switch (tempresultItemClassType)
		{
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_ARMOR:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_SHOSE:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_GLOVE:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_HEADGEAR:
				currInvenType = INVEN_TYPE.ARMOR;
				break;
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_NECK:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_RING:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_0:
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_3:
				currInvenType = INVEN_TYPE.JEWELRY;
				break;
			case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_WEAPON:
				currInvenType = INVEN_TYPE.WEAPON;
				break;
			default:
				currInvenType = INVEN_TYPE.ETC;
				break;
		}

		// Walks the whole inventory array but skips slots at or beyond mInventoryInfoSize. With a
		// Length of 60 and a size of 40, only slots 0 to 39 are read.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (i >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize)
				continue;

			tempPossibleItemClassType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);
			possibleType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);

			// Grouped slots accept any item of their group. Choosing the headgear slot also lists
			// armor, gloves and shoes, and choosing the ring slot lists necklaces and both rune
			// positions.
			switch (tempresultItemClassType)
			{
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_ARMOR:
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_SHOSE:
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_GLOVE:
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_HEADGEAR:
					if (
						tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_ARMOR
						|| tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_SHOSE
						|| tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_GLOVE
						|| tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_HEADGEAR)
					{
						TempInvenItemData tempInvenItemData = new TempInvenItemData();
						tempInvenItemData.inventoryInfoIndex = i;
						tempInvenItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
						tempInvenItemData.equipType = tempPossibleItemClassType;
						tempInvenItemData.itemInfo.Initialize();
						tempInvenItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

						sortItemList.Add(tempInvenItemData);
					}

					// currInvenType is set on every iteration regardless of match, and also before
					// the loop, so an empty inventory still updates it.
					currInvenType = INVEN_TYPE.ARMOR;
					break;

				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_NECK:
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_RING:
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_0:
				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_3:
					if (
						tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_NECK
						|| tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_RING
						|| tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_0
						|| tempPossibleItemClassType == GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_3)
					{
						TempInvenItemData tempInvenItemData = new TempInvenItemData();
						tempInvenItemData.inventoryInfoIndex = i;
						tempInvenItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
						tempInvenItemData.equipType = tempPossibleItemClassType;
						tempInvenItemData.itemInfo.Initialize();
						tempInvenItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

						sortItemList.Add(tempInvenItemData);
					}

					currInvenType = INVEN_TYPE.JEWELRY;
					break;

				case GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_WEAPON:
					// Weapons need an exact equip-position match, so both weapon slots list only
					// ITEM_EQUIP_WEAPON items.
					if (tempresultItemClassType == tempPossibleItemClassType)
					{
						TempInvenItemData tempInvenItemData = new TempInvenItemData();
						tempInvenItemData.inventoryInfoIndex = i;
						tempInvenItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
						tempInvenItemData.equipType = tempPossibleItemClassType;
						tempInvenItemData.itemInfo.Initialize();
						tempInvenItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

						sortItemList.Add(tempInvenItemData);
					}
					currInvenType = INVEN_TYPE.WEAPON;
					break;

				default:
					// Slots without an equip position list items by trading category instead,
					// taken from GET_TYPE_INFO_2 of each inventory item. Items outside the eleven
					// categories listed are left out.
					switch (possibleType)
					{
						case GlobalEnumList.ITEM_TRADING_CATEGORY.MATERIAL:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.WHETSTONE:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.RUNESTONE:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.VARIANCE:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.REINFORCE:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.BLESS:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.POTION:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.SCROLL:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.FOOD:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.BOX:
						case GlobalEnumList.ITEM_TRADING_CATEGORY.TICKET:

							TempInvenItemData tempInvenItemData = new TempInvenItemData();
							tempInvenItemData.inventoryInfoIndex = i;
							tempInvenItemData.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
							tempInvenItemData.equipType = tempPossibleItemClassType;
							tempInvenItemData.itemInfo.Initialize();
							tempInvenItemData.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);
							
							sortItemList.Add(tempInvenItemData);
							break;
					}
					currInvenType = INVEN_TYPE.ETC;
					break;
			}
		}

		// Both orders sort descending by GET_TYPE_INFO_1 first. The other category then orders by
		// GET_TYPE_INFO_2, and equipment by item index. LINQ ordering is stable, so entries with
		// equal keys keep their inventory slot order; ToList replaces sortItemList with a new
		// list.
		if (currInvenType == INVEN_TYPE.ETC)
		{
			sortItemList = sortItemList.OrderByDescending(x => dataObj.GET_TYPE_INFO_1_WITH_ITEM_DATA(x.inventoryInfoItemIndex))
										.ThenByDescending(x => dataObj.GET_TYPE_INFO_2_WITH_ITEM_DATA(x.inventoryInfoItemIndex))
										.ToList();
		}
		else
		{
			sortItemList = sortItemList.OrderByDescending(x => dataObj.GET_TYPE_INFO_1_WITH_ITEM_DATA(x.inventoryInfoItemIndex))
										.ThenByDescending(x => x.inventoryInfoItemIndex)
										.ToList();
		}

		// The count is cached before Refresh so that OnGetItemCount returns the rebuilt length.
		currSkillItemMaxCnt = sortItemList.Count;

		if(null != ListView)
			ListView.Refresh(1);
		// Stored last, for Reset_ScrollView.
		currEquipSlotIndex = currSlotIndex;
	}

	/// <summary>
	/// Translates a MENU_EQUIP_SLOT value into an E_ITEM_EQUIP_POSITION. Left and right weapon
	/// share ITEM_EQUIP_WEAPON; double-hand weapon, both soul stones and any value not listed give
	/// ITEM_EQUIP_NONE.
	/// </summary>
	private int ConvertTo_EquipType(int currSlotIndex)
	{
		switch (currSlotIndex)
		{
			case (int)MENU_EQUIP_SLOT.HEADGEAR:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_HEADGEAR;
			case (int)MENU_EQUIP_SLOT.ARMOR:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_ARMOR;
			case (int)MENU_EQUIP_SLOT.GLOVES:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_GLOVE;
			case (int)MENU_EQUIP_SLOT.PANTS:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_SHOSE;
			case (int)MENU_EQUIP_SLOT.ACCESSORY:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_NECK;
			case (int)MENU_EQUIP_SLOT.LEFT_WEAPON:
			case (int)MENU_EQUIP_SLOT.RIGHT_WEAPON:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_WEAPON;
			case (int)MENU_EQUIP_SLOT.RUNE_SLOT_0:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_0;
			case (int)MENU_EQUIP_SLOT.RING:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_ACCESSORY_RING;
			case (int)MENU_EQUIP_SLOT.RUNE_SLOT_1:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_RUNE_3;
			case (int)MENU_EQUIP_SLOT.DOUBLE_HAND_WEAPON:
			case (int)MENU_EQUIP_SLOT.SOUL_STONE_1:
			case (int)MENU_EQUIP_SLOT.SOUL_STONE_2:
				return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_NONE;
		}

		return GlobalEnumList.E_ITEM_EQUIP_POSITION.ITEM_EQUIP_NONE;
	}
	
	/// <summary>
	/// index is the row (cell m_Index) to highlight, and invenIndex is the inventory slot of the
	/// chosen item. Only cells the view now holds get the sprite; the isSelectItem flag is what
	/// OnUpdateItem uses when a row is redrawn. If no entry has invenIndex, the flags stay as they
	/// were.
	/// </summary>
	public void OnCurrSelectItem(int index, int invenIndex)
	{
		foreach(ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();

			if (itemGrid.m_Index == index)
				tempInvenItem.SetActiveSelectSpr(true);
			else
				tempInvenItem.SetActiveSelectSpr(false);
		}

		int searchIndex = sortItemList.FindIndex(x => x.inventoryInfoIndex == invenIndex);
		if (0 <= searchIndex)
		{
			sortItemList.ForEach(x => x.isSelectItem = false);
			sortItemList[searchIndex].isSelectItem = true;
		}
	}

	/// <summary>
	/// Fills a recycled cell for row index, and only when the view's detail type is
	/// E_CHARACTER_EQUIPMENT. Rows past the end of sortItemList get -1 ids and a null atlas, which
	/// blanks the cell. mDuplication is read live from the global inventory at the entry's slot,
	/// not from itemInfo.
	/// </summary>
	public void OnUpdateItem(int index, GameObject go)
	{
		switch (ListView.E_UI_DetilType)
		{
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT:
				UIInvenItem itemInfoThumb = go.GetComponent<UIInvenItem>();
				if (null != itemInfoThumb)
				{
					if (index < sortItemList.Count)
					{
						itemInfoThumb.SetItemData(
							index,
							0,
							sortItemList[index].inventoryInfoItemIndex,
							sortItemList[index].inventoryInfoIndex,
							S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[sortItemList[index].inventoryInfoIndex].mDuplication,
							dataObj.GetItemAtlas(sortItemList[index].inventoryInfoItemIndex),
							false,
							sortItemList[index].isSelectItem,
							sortItemList[index].isSelectSellItem
							);
					}
					else
					{
						itemInfoThumb.SetItemData(index, 0, -1, -1, -1, null, false, false, false);
					}
				}
				break;
		}
	}

	public int OnGetItemCount()
	{
		return currSkillItemMaxCnt;
	}
    #endregion

    #region Extend Use_Func
    /// <summary>
    /// Tells whether the checker icon is showing on the held cell whose m_Index equals index.
    /// Returns false when no held cell has that row.
    /// </summary>
    public bool OnCurrSwitchCheckerItem(int index)
	{
		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();

			if (itemGrid.m_Index ==index)
				return tempInvenItem.CheckerIcon.gameObject.activeSelf;
		}

		return false;
	}

	/// <summary>
	/// Sets the checker sprite and the entry's isSelectSellItem flag together, and only when a held
	/// cell has row index; for a row not currently held, neither changes. The flag makes
	/// OnUpdateItem keep the check when the cell is reused.
	/// </summary>
	public void OnCurrCheckerItem(int index, bool isActive, int invenIndex)
	{
		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempInvenItem = itemGrid.m_GameObject.GetComponent<UIInvenItem>();

			if (itemGrid.m_Index == index)
			{
				tempInvenItem.SetActiveCheckerSpr(isActive);
				
				int searchIndex = sortItemList.FindIndex(x => x.inventoryInfoIndex == invenIndex);
				if (0 <= searchIndex)
				{
					sortItemList[searchIndex].isSelectSellItem = isActive;
				}
			}
		}
	}
    #endregion

    #region 구조체
    /// <summary>
    /// A class, so the entries in sortItemList are shared references, and flag changes made through
    /// FindIndex or ForEach stay on the entry. inventoryInfoIndex is the slot in the avatar's
    /// inventory array; inventoryInfoItemIndex is the mIndex of the item in that slot.
    /// </summary>
    public class TempInvenItemData
    {
        public int inventoryInfoIndex;
        public int inventoryInfoItemIndex;
        public int equipType;
        public bool isSelectItem;
        public bool isSelectSellItem;
        public ITEM_FACTOR itemInfo;
    }

    public enum INVEN_TYPE
    {
        WEAPON = 0
        , ARMOR
        , JEWELRY
        , ETC
    }
    #endregion
}
