/*
 * Shows the current avatar's whole inventory in a UIListView on the trade screen. Initialize finds
 * the UIInven two levels up and registers the count and update callbacks. The list size is the
 * avatar's inventory capacity, and OnUpdateItem fills each position with the item UIInven holds
 * there or as an empty slot. The atlas for an item's image is chosen from its equip info by
 * getAtlasDataItemEquipType, which is also exposed publicly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GlobalDefine;	// 공통 정의 모음

/*************************************************************************
    클래스 : UITradeScrollView
    기  능 : 교역 화면 ScrollView 처리
***************************************************************************/
public class UITradeScrollView : MonoBehaviour
{
    public UIListView ListView;
    /// <summary>
    /// Indexed by equip info minus one, with any value of one or less mapped to the first atlas, so
    /// it needs an entry for the highest equip info that occurs.
    /// </summary>
    public UIAtlas[] itemAtlas;

    // 아이템 목록 (10개)
    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>() { new ITEMDATA() { Index = 0, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 1, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 2, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 3, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 4, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 5, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 6, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 7, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 8, ItemSprName = "002_02530.IMG" },
                                                               new ITEMDATA() { Index = 9, ItemSprName = "002_02530.IMG" } };

    private UIInven uiInvenPanel;

    //-----------------------------------------------------------------------------
    // 초기화 함수
    //-----------------------------------------------------------------------------
    public void Initialize()
    {
        // Relies on UIInven being on the grandparent; OnUpdateItem reads the item count and item
        // data from it.
        uiInvenPanel = transform.parent.transform.parent.GetComponent<UIInven>();

        // UI 아이템던지기 함수에 델리게이트 등록
        ListView.OnUpdateItem = null;
        ListView.OnUpdateItem = OnUpdateItem;

        // UI 아이템갯수 함수에 델리게이트 등록
        ListView.OnGetItemCount = null;
        ListView.OnGetItemCount = OnGetItemCount;

        ListView.Init(0);
    }

    //-----------------------------------------------------------------------------
    // 스크롤뷰 아이템 각각의 선택 표시 초기화 함수
    //-----------------------------------------------------------------------------
    public void Reset()
    {
        for (int LoopCnt = 0; LoopCnt < ListView.m_listItem.Count; ++LoopCnt)
        {
            UIInvenItem Item = ListView.m_listItem[LoopCnt].m_GameObject.GetComponent<UIInvenItem>();
            // Only the selection sprite is cleared; the item contents are not refreshed.
            Item.SetActiveSelectSpr(false);
        }
    }

    //-----------------------------------------------------------------------------
    // 선택된 아이템 데이터 index로 클릭된 아이템과 초기화시킬 아이템을 구분해주는 처리 함수
    //-----------------------------------------------------------------------------
    public void OnCurrSelectItem(int index)
    {
        for (Int32 i = 0; i < ListView.m_listItem.Count; ++i)
        {
            UIInvenItem Item = ListView.m_listItem[i].m_GameObject.GetComponent<UIInvenItem>();

            if (ListView.m_listItem[i].m_Index == index)
            {
                // Matching is by data index, so whichever slot shows that index is highlighted and
                // every other slot is cleared.
                Item.SetActiveSelectSpr(true);
            }
            else
            {
                Item.SetActiveSelectSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        GlobalEnumList.E_UI_DETAIL_TYPE eInvenItemType = ListView.E_UI_DetilType;
        switch(eInvenItemType) 
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_TRADE:
                UIInvenItem item = go.GetComponent<UIInvenItem>();

                if (null != item)
                {
                    // currInvenSize는 인벤토리 전체의 크기
                    int currInvenSize = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;

                    // Each position falls into one of three cases. Below capacity and below
                    // UIInven's item count, it shows a real item. Below capacity but past the item
                    // count, it shows an empty slot. Past capacity, it gets -1 values in mode 3.
                    // Example: capacity 30 with 12 items gives items at 0 to 11 and empty slots at
                    // 12 to 29.
                    if(index < currInvenSize)
                    {
                        // UIInven에 저장된 item의 수
                        int currInvenItemSize = uiInvenPanel.GetCurrInvenItemCnt();  

                        if(index >= currInvenItemSize) 
                        {
                            // 빈 슬롯
                            item.SetItemData(index, 1, -1, -1, -1, null, false, false, false);
                        }
                        else
                        {
                            // The item's data index, inventory slot index and stack count all come
                            // from the same UIInven entry; the atlas is picked from the equip info
                            // that S03_DATA_OBJECT returns for that item index.
                            item.SetItemData(index, 3, uiInvenPanel.GetCurrInvenItemData(index).invenItemFactor.mIndex,
                                uiInvenPanel.GetCurrInvenItemData(index).invenItemSlotIndex, uiInvenPanel.GetCurrInvenItemData(index).invenItemFactor.mDuplication,
                                getAtlasDataItemEquipType(S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(uiInvenPanel.GetCurrInvenItemData(index).invenItemFactor.mIndex)),
                                false, false, false);
                        }

                    }
                    else
                    {
                        item.SetItemData(index, 3, -1, -1, -1, null, false, false, false);
                    }
                }
                break;
        }
    }


    public int OnGetItemCount()
    {
        // Uses the same capacity lookup as OnUpdateItem, so the view gets one position per
        // inventory slot, filled or not.
        int currInvenSize = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize;

        return currInvenSize;   // 교역은 인벤토리 전체를 한꺼번에 보여줘야한다.
    }

    //equipInfo값에 따라 아틀라스를 다르게 지정
    public UIAtlas GetAtlasDataItemEquipType(int equipInfo)
    {
        return getAtlasDataItemEquipType(equipInfo);
    }

    /// <summary>
    /// 아이템 가방 이미지 atlas
    /// </summary>
    /// <param name="equipInfo"></param>
    private UIAtlas getAtlasDataItemEquipType(int equipInfo)
    {
        // Shifts equip info down by one with a floor of zero: 0 and 1 both give index 0, 2 gives 1
        // and 5 gives 4; a result past the end of itemAtlas throws an IndexOutOfRangeException.
        if ((equipInfo - 1) <= 0) equipInfo = 0;
        else equipInfo -= 1;
        
        return this.itemAtlas[equipInfo];
    }
}
