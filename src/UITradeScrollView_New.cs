/*
 * Lists the current avatar's unlocked inventory items for one tab (weapon, armor, jewelry or
 * other) in a recycled UIListView. Initialize must run first: it creates the item list, saves the
 * panel's starting position and clip size, and hooks OnGetItemCount and OnUpdateItem as the list
 * view's callbacks. SetCurrSelectItemTypeSort rebuilds and sorts the list for a tab,
 * Update_ScrollView patches one inventory slot after it changes, and the select and checker
 * methods toggle sprites on visible rows, while the selected flag lives in the data so it survives
 * row recycling.
 */
using UnityEngine;
using System.Collections.Generic;
using MATH_EX;
using System.Linq;

public class UITradeScrollView_New : MonoBehaviour
{
	public UIListView ListView;

	//인벤토리 투구,견갑,갑주,장갑/인장/목걸이,귀걸이,반지/무기 아이콘 아틀라스 이미지
	//0 = Weapon, 1=Helmat, 2=Armor, 3=Gloves, 4=Neck, 5=Feet
	public UIAtlas[] Grp_Atlas;

	/// <summary>
	/// Starts at ETC, so Reset_ScrollView before any tab is chosen builds the other-items tab.
	/// </summary>
	INVEN_TYPE currInvenType = INVEN_TYPE.ETC;
	/// <summary>
	/// Null until Initialize; one entry per listed inventory slot, in display order.
	/// </summary>
	List<TempInvenItemData> sortItemList;								//some ItemType index save
	Vector3 initializeScrollPos;
	Vector4 initializeScrollClip;

	//스크립트 초기화 콜!!	
	public void Initialize()
	{
		//아이템 유형별 Sort 된 인덱스 저장
		sortItemList = new List<TempInvenItemData>();

        // Saved so SetCurrSelectItemTypeSort can put the scroll back at its start.
        initializeScrollPos = transform.localPosition;
        initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

        ListView.OnUpdateItem	= OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;

		//ListView 초기화
		ListView.Init();
	}

	//스크립트 끄고 켤때 리셋!!
	public void Reset()
	{
		//선택 박스 초기화,설정 초기화
		if( sortItemList != null )
            sortItemList.Clear();

		// Only rows the list view currently holds are cleared.
		foreach( var listItem in ListView.m_listItem )
		{
			UIInvenItem invenItem = listItem.m_GameObject.GetComponent<UIInvenItem>();
			invenItem.SetActiveSelectSpr(false);
			invenItem.SetActiveCheckerSpr(false);
		}

		//ListView 리프레쉬
		if (ListView != null)
			ListView.Refresh();
	}

	public void Reset_ScrollView()
    {
		// Rebuilds the current tab from the inventory and also resets the scroll.
		SetCurrSelectItemTypeSort((int)currInvenType);
	}

	//스크롤뷰 갱신..
	public void Update_ScrollView(ITEM_FACTOR item, int invenIndex)
    {
		//우선 삭제..
		if ( item.mDuplication == 0 ) 
		{
			// A zero duplication count means the slot emptied; the first entry with that inventory
			// index is removed whatever tab is shown.
			for( int i = 0; i < sortItemList.Count; i++ )
			{
				if ( invenIndex == sortItemList[i].inventoryInfoIndex )
				{
					sortItemList.RemoveAt(i);
					break;
				}
			}

			if (ListView != null)
				ListView.Refresh();

			return;
		}

		//탭타입 확인..
		int equipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(item.mIndex);

		INVEN_TYPE type = INVEN_TYPE.ETC;
		// Same grouping as SetCurrSelectItemTypeSort: 3, 4, 5, 7 armor; 2, 6, 10, 15 jewelry; 9
		// weapon; else other. The change is applied only if it belongs to the shown tab and equip
		// type is not 0, even though 0 falls under ETC here.
		switch( equipType )
        {
		case 3: case 4: case 5: case 7:
			type = INVEN_TYPE.ARMOR;
			break;
		case 2: case 6: case 10: case 15:
			type = INVEN_TYPE.JEWELRY;
			break;
		case 9:
			type = INVEN_TYPE.WEAPON;
			break;
		default:
			type = INVEN_TYPE.ETC;
			break;
		}

		//탭타입 체크 후.
		if ( currInvenType == type && equipType != 0 )
        {
			//아이템이 이미 포함된 경우에는 갱신..
			if ( UtilitySetting.IsContainInventoryInfo(item.mIndex, invenIndex) )
            {
				// Only the existing row's data is replaced; if no row has this inventory index,
				// nothing is added.
				for( int i = 0; i < sortItemList.Count; i++ )
				{
					if ( invenIndex == sortItemList[i].inventoryInfoIndex )
					{
						sortItemList[i].itemInfo = item;
						break;
					}
				}

			}
			//ADD .., add 된 다음 update
			else
            {
				// A row with the same inventory index is replaced, otherwise the entry is appended
				// without re-sorting and stays last until the tab is rebuilt.
				TempInvenItemData tempItem = new TempInvenItemData();
				tempItem.inventoryInfoIndex = invenIndex;
				tempItem.inventoryInfoItemIndex = item.mIndex;
				tempItem.itemInfo.Initialize();
				tempItem.itemInfo.Assign(item);

				//기존 인덱스 값 찾기..
				int exist_Index = sortItemList.FindIndex(x => { return x.inventoryInfoIndex == invenIndex; });

				if( -1 < exist_Index )
					sortItemList[exist_Index] = tempItem;
				else
					sortItemList.Add(tempItem);
			}
		}

		//ListView 리프레쉬
		if (ListView != null)
			ListView.Refresh();
	}

	//정렬
	public void SetCurrSelectItemTypeSort(int invenType)
    {
        // Moves the panel back to its saved position and restores the saved clip width and height
        // with zero offset.
        transform.localPosition = initializeScrollPos;
        GetComponent<UIPanel>().clipOffset = Vector2.zero;
        GetComponent<UIPanel>().SetRect(0, 0, initializeScrollClip.z, initializeScrollClip.w);
        
        if ( sortItemList != null )
			sortItemList.Clear();

		int equipType = 0;
		currInvenType = (INVEN_TYPE)invenType;

		// Slots at or past mInventoryInfoSize and locked items are skipped. Each branch below
		// builds the same entry but adds it only when the requested tab matches; equip type 0
		// joins no tab.
		for( int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
		{
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= i)
				continue;

			//아이템 잠금확인..
			if (S03_DATA_OBJECT.Instance.GET_ITEM_CHECK_LOCK( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex) != 0)
				continue;

			//인벤 아이템 장착 / 소비 등 타입 확인.
			equipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex);
			//투구
			//견갑
			//방어구
			//장갑장착진행

			/// Armor
			if (equipType == 3 || equipType == 4 || equipType == 5 || equipType == 7)
			{
				TempInvenItemData tempItem = new TempInvenItemData();
				tempItem.inventoryInfoIndex = i;
				tempItem.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				tempItem.itemInfo.Initialize();
				tempItem.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

				if( invenType == (int)INVEN_TYPE.ARMOR )
					sortItemList.Add(tempItem);
			}
			/// Neck, Ear, Bracelet
			else if (equipType == 6 || equipType == 2 || equipType == 10 || equipType == 15)
			{
				TempInvenItemData tempItem = new TempInvenItemData();
				tempItem.inventoryInfoIndex = i;
				tempItem.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				tempItem.itemInfo.Initialize();
				tempItem.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

				if (invenType == (int)INVEN_TYPE.JEWELRY)
					sortItemList.Add(tempItem);
			}
			/// Weapon
			else if (equipType == 9)
			{
				TempInvenItemData tempItem = new TempInvenItemData();
				tempItem.inventoryInfoIndex = i;
				tempItem.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				tempItem.itemInfo.Initialize();
				tempItem.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

				if (invenType == (int)INVEN_TYPE.WEAPON)
					sortItemList.Add(tempItem);
			}
			/// Etc
			else if( equipType != 0 )
            {
				TempInvenItemData tempItem = new TempInvenItemData();
				tempItem.inventoryInfoIndex = i;
				tempItem.inventoryInfoItemIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex;
				tempItem.itemInfo.Initialize();
				tempItem.itemInfo.Assign(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i]);

				if (invenType == (int)INVEN_TYPE.ETC)
					sortItemList.Add(tempItem);
			}
		}

		//재료는 다른 아이템 타입과 다르게 소팅..
		if( currInvenType == INVEN_TYPE.ETC )
        {
			// Other items sort by type info 1, then type info 2, both descending; other tabs sort
			// by type info 1, then item index, descending. Example: equal type info 1 with indexes
			// 150 and 200 lists 200 first.
			sortItemList =
				 (from item in sortItemList
				  orderby S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(item.inventoryInfoItemIndex) descending,
				          S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(item.inventoryInfoItemIndex) descending
				  select item).ToList();
		}
		//아이템 인덱스 기준으로 정렬..defalut
		else
        {
			sortItemList =
				 (from item in sortItemList
				  orderby S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(item.inventoryInfoItemIndex) descending,
				          item.inventoryInfoItemIndex descending
				  select item).ToList();
		}
			
		//ListView 리프레쉬
		if (ListView != null)
			ListView.Refresh(StartPosition.Head);
    }

	//자식 아이템 갯수 가져오기 콜백함수
	public int OnGetItemCount( )
	{
		return sortItemList.Count;
	}

	//현재 아이템(버튼) 선택시..
	public void OnCurrSelectItem(int index, int invenIndex)
	{
		foreach (var listItem in ListView.m_listItem)
		{
			UIInvenItem invenItem = listItem.m_GameObject.GetComponent<UIInvenItem>();
			// Rows are matched by list index, not inventory index.
			if (listItem.m_Index == index)
			{
				invenItem.SetActiveSelectSpr(true);
			}
			else
			{
				invenItem.SetActiveSelectSpr(false);
			}
		}

		// The flag is set by inventory index and cleared on every other entry, so OnUpdateItem
		// keeps the highlight when rows recycle; an unknown index leaves all flags unchanged.
		var currItem = sortItemList.FindIndex(x => { return x.inventoryInfoIndex == invenIndex; });
		if (-1 < currItem)
		{
			sortItemList.ForEach(x => x.isSelectItem = false);
			sortItemList[currItem].isSelectItem = true;
		}
	}

	//ListView 갱신 콜백함수
	//알고리즘 정렬후 아이템 데이터 갱신..
	public void OnUpdateItem(int index, GameObject go)
	{
		//아이템 인덱스값 Update

		//LocalData E_CHARACTER_EQUIPMENT 에서만 적용..
		if( ListView.E_UI_DetilType == GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT )
        {
			// Rows are filled only for the character equipment detail type.
			UIInvenItem invenItem = go.GetComponent<UIInvenItem>();
			if (null != invenItem)
			{
				if (index < sortItemList.Count)
				{
					// The count is read live from the avatar's inventory slot, not from the cached
					// itemInfo.
					invenItem.SetItemData(
						index,
						8,
						sortItemList[index].inventoryInfoItemIndex,
						sortItemList[index].inventoryInfoIndex,
						S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[sortItemList[index].inventoryInfoIndex].mDuplication,
						Get_EquipIcon_Atals(sortItemList[index].inventoryInfoItemIndex),
						false,
						sortItemList[index].isSelectItem);
				}
				else
				{
					// Rows past the end of the list are blanked with -1 indices and no atlas.
					invenItem.SetItemData(index, 8, -1, -1, -1, null, false, false);
				}
			}
		}
	}

	//장착 아이템 아틀라스 이미지 찾는 함수
	public UIAtlas Get_EquipIcon_Atals(int itemIndex)
	{
		int equipType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

		// Equip types below 1 get no atlas.
		if( equipType < 1 )
			return null;

		//전체
		//무기
		//투구
		//방어구
		//장갑장착진행
		//인장
		//스태프
		//귀걸이
		//반지
		//목걸이
		//팔찌

		/// equipTpye..

		//InGameInventory, Enchant...
		switch (equipType)
		{
			// Example: equip type 9 uses Grp_Atlas[0] and type 3 uses Grp_Atlas[5]; type 8 and
			// types above 15 get null.
			case 1: case 10: case 11: case 12: case 13: case 14: case 15:
				return Grp_Atlas[6];
			case 2: case 6:
				return Grp_Atlas[4];
			case 3:
				return Grp_Atlas[5];
			case 4:
				return Grp_Atlas[1];
			case 5:
				return Grp_Atlas[2];
			case 7:
				return Grp_Atlas[3];
			case 9:
				return Grp_Atlas[0];
			default:
				return null;
		}
	}

	public bool OnCurrSwitchCheckerItem(int index)
	{
		// Returns the checker state of the first visible row with this list index, or false if no
		// visible row has it.
		for( int i = 0; i < ListView.m_listItem.Count; i++ )
		{
			if (ListView.m_listItem[i].m_Index == index)
			{
				return ListView.m_listItem[i].m_GameObject.GetComponent<UIInvenItem>().CheckerIcon.gameObject.activeSelf;
			}
		}

		return false;
	}

	//현재 아이템 체크버튼 활성화..
	public void OnCurrCheckerItem(int index, bool isActive, int invenIndex)
	{
		for(int i = 0; i < ListView.m_listItem.Count; i++ )
		{
			// Every visible row with this list index is updated.
			if (ListView.m_listItem[i].m_Index == index)
			{
				ListView.m_listItem[i].m_GameObject.GetComponent<UIInvenItem>().SetActiveCheckerSpr(isActive);
			}
		}
	}

	public void OnDeactive_AllCheckerItem( )
	{
		for( int i = 0; i < ListView.m_listItem.Count; i++ )
		{
			// Hides SelectIcon on every visible row; the isSelectItem flags in the data stay as
			// they are.
			ListView.m_listItem[i].m_GameObject.GetComponent<UIInvenItem>().SelectIcon.gameObject.SetActive(false);
		}
	}

	//투구,견갑,갑주,장갑/인장/목걸이,귀걸이,반지/무기
	public enum INVEN_TYPE
	{
		/// <summary>
		/// Passed as int to SetCurrSelectItemTypeSort, from WEAPON 0 to ETC 3.
		/// </summary>
		WEAPON = 0,
		ARMOR,
		JEWELRY,
		ETC,
	}

	/// <summary>
	/// One row's data: inventory slot, its item index, selection flag and the item data assigned
	/// from the slot.
	/// </summary>
	public class TempInvenItemData
    {
		public int inventoryInfoIndex;											//Item 원본
		public int inventoryInfoItemIndex;										//Item 원본 ItemIndex
		public bool isSelectItem;												//활/비활 상태 체크.
		public ITEM_FACTOR itemInfo;											//itemInfo data
	}
}
