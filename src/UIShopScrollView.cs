using System;
using System.Collections.Generic;
using UnityEngine;
using GlobalDefine;	// 공통 정의 모음

/*************************************************************************
    클래스 : UIShopScrollView
    기  능 : 상점 화면 ScrollView 처리
***************************************************************************/
public class UIShopScrollView : MonoBehaviour
{
    public UIListView ListView;
    /// <summary>
    /// Rows are drawn in the order entries were added; nothing here sorts, so callers must add
    /// items already in shop order.
    /// </summary>
    private List<shopItemData> sortingOrderShopItemList = new List<shopItemData>();    // order 순서대로 정렬된 상점 아이템 리스트.

    // 아이템 목록 (10개)
    private List<SHOPITEMDATA> m_ItemList = new List<SHOPITEMDATA>() { new SHOPITEMDATA() { Index = 0 },
                                                                       new SHOPITEMDATA() { Index = 1 },
                                                                       new SHOPITEMDATA() { Index = 2 },
                                                                       new SHOPITEMDATA() { Index = 3 },
                                                                       new SHOPITEMDATA() { Index = 4 },
                                                                       new SHOPITEMDATA() { Index = 5 },
                                                                       new SHOPITEMDATA() { Index = 6 },
                                                                       new SHOPITEMDATA() { Index = 7 },
                                                                       new SHOPITEMDATA() { Index = 8 },
                                                                       new SHOPITEMDATA() { Index = 9 } };

    private S03_DATA_OBJECT dataObj;

    //-----------------------------------------------------------------------------
    // 초기화 함수
    //-----------------------------------------------------------------------------
    public void Initialize()
    {
        // Cached here because OnUpdateItem reads atlases through it; Initialize must run before
        // the first row update.
        dataObj = S03_DATA_OBJECT.Instance;

        // UI 아이템던지기 함수에 델리게이트 등록
        ListView.OnUpdateItem = null;
        // Clearing before assigning replaces any earlier handler instead of leaving a stale one
        // bound.
        ListView.OnUpdateItem = OnUpdateItem;

        // UI 아이템갯수 함수에 델리게이트 등록
        ListView.OnGetItemCount = null;
        ListView.OnGetItemCount = OnGetItemCount;

        // Init takes 1 here while the skill and trade lists pass 0.
        ListView.Init(1);
        ListView.Reset();

    }

    //-----------------------------------------------------------------------------
    // 스크롤뷰에 아이템을 던지기전에 상점 Ui Order 순서대로 정렬하는 List에 하나씩 Add한다.
    //-----------------------------------------------------------------------------
    /// <summary>
    /// 스크롤뷰에 아이템을 던지기전에 상점 Ui Order 순서대로 정렬하는 List에 은전 아이템을 Add한다.
    /// </summary>
    /// <param name="itemIndex"></param>
    public void AddSortOrderShopSilverItemList(int itemIndex)
    {
        if (sortingOrderShopItemList != null)
        {
            shopItemData tempData = new shopItemData();
            // Shop type 0 marks a silver item; the gold variant stores 1, and a blank row uses -1.
            tempData.shopType = 0;
            tempData.itemIndex = itemIndex;

            sortingOrderShopItemList.Add(tempData);
        }
    }

    /// <summary>
    /// 스크롤뷰에 아이템을 던지기전에 상점 Ui Order 순서대로 정렬하는 List에 금전 아이템을 Add한다.
    /// </summary>
    /// <param name="itemIndex"></param>
    public void AddSortOrderShopGoldItemList(int itemIndex)
    {
        if (sortingOrderShopItemList != null)
        {
            shopItemData tempData = new shopItemData();
            tempData.shopType = 1;
            tempData.itemIndex = itemIndex;

            sortingOrderShopItemList.Add(tempData);
        }
    }

    /// <summary>
    /// 정렬된 리스트를 새로 그린다.
    /// </summary>
    public void SortOrderRefresh()
    {
        if(ListView != null)
        {
            // Re-requests every row through OnUpdateItem, so the list must be filled before this
            // call.
            ListView.Refresh(0);
        }
    }

    /// <summary>
    /// 상점 ui order로 정렬하는 리스트 초기화함수
    /// </summary>
    public void ClearSortOrderShopItemList()
    {
        if(sortingOrderShopItemList != null)
        {
            // Empties the data only; rows keep their old content until SortOrderRefresh runs
            // again.
            sortingOrderShopItemList.Clear();
        }
    }

    //-----------------------------------------------------------------------------
    // 스크롤뷰 아이템 각각의 선택 표시 초기화 함수
    //-----------------------------------------------------------------------------
    public void Reset()
    {

        for (int LoopCnt = 0; LoopCnt < ListView.m_listItem.Count; ++LoopCnt)
        {
            // Every pooled row is assumed to carry a UIShopSilverItem; a row without one throws
            // here.
            UIShopSilverItem Item = ListView.m_listItem[LoopCnt].m_GameObject.GetComponent<UIShopSilverItem>();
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
            UIShopSilverItem Item = ListView.m_listItem[i].m_GameObject.GetComponent<UIShopSilverItem>();

            // Matches on the row's data index, not its pool slot, so the highlight follows the
            // entry as rows are reused.
            if (ListView.m_listItem[i].m_Index == index)
            {
                Item.SetActiveSelectSpr(true);
            }
            else
            {
                Item.SetActiveSelectSpr(false);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 스크롤뷰 아이템 각각의 UI 갱신 함수
    //-----------------------------------------------------------------------------
    public void OnUpdateItem(int index, GameObject go)
    {
        GlobalEnumList.E_UI_DETAIL_TYPE eShopItemType = ListView.E_UI_DetilType;
        // Only the shop detail type is filled in; for any other type rows are left unchanged.
        if (eShopItemType == GlobalEnumList.E_UI_DETAIL_TYPE.E_SHOP)
        {
            UIShopSilverItem item = go.GetComponent<UIShopSilverItem>();

            if (null != item)
            {
                // Rows past the end of the sorted list can still be requested by the list view, so
                // those get a blank entry with -1 for item and shop type and no atlas instead of
                // an out-of-range read.
                if(index < sortingOrderShopItemList.Count)
                {
                    item.SetData(index, sortingOrderShopItemList[index].itemIndex, sortingOrderShopItemList[index].shopType,
                        dataObj.GetItemAtlas(sortingOrderShopItemList[index].itemIndex));
                }
                else
                {
                    // 이후 아이템 정보가 리스트 카운트보다 없을때 에러가 나므로 들어온 조건처리.
                    item.SetData(index, -1, -1, null);
                }
            }
        }
    }


    public int OnGetItemCount()
    {
        // With an empty list this is 0, so the list view shows no rows.
        return sortingOrderShopItemList.Count;
    }
}
