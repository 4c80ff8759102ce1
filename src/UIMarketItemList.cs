/*
 * Shows market search results in pages of five rows. While enabled, it listens for the
 * search-result message. On that message it reads the sort type from the owner tab's filter,
 * narrows skill-class results, re-sorts the shared list held by S02_NETWORK_OBJECT, works out the
 * page count and shows page 1. The previous and next buttons move currentPage and render again
 * from the same shared list. Init must set the owner tab before any result arrives, because the
 * handler reads its SearchFilter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class MarketItemInfo
{
    public int              SlotIndex;
    public int              TribeType;
    public int              GradeType;
    public MARKET_CLASS_TYPE InvenType;
    public int              SubClassType;
    public int              Level;
    public MARKET_ITEMFACTOR marketItemFactor;
}

public class UIMarketItemList : MonoBehaviour 
{
    private UIMarketBuyTab  _ownerTab;
    /// <summary>
    /// Number of rows per page. The page count in ServerR_SearchResult uses a literal 5, so the two
    /// values have to change together.
    /// </summary>
    private const int       ItemViewCount = 5;
    private int             currentPage;
    private int             currentTotalPage;
    private int             recvItemCount;

    public SEARCH_SORT_TYPE SortType = SEARCH_SORT_TYPE.ORDERBY_SILVER;

    public GameObject       Obj_Page;
    public UILabel          Lb_Page;
    public UILabel          Lb_EmptySearchList;

    public UISprite         Sp_PrevPagebutton;
    public UISprite         Sp_NextPagebutton;

    /// <summary>
    /// SetPage indexes rows 0 to ItemViewCount - 1, so this array needs at least that many entries.
    /// </summary>
    public UIMarketItem[] ArrMarketItem;

    public void Init(UIMarketBuyTab owner)
    {
        _ownerTab = owner;
    }

    void OnEnable()
    {
        // The listener is added on enable and removed on disable, so a hidden list does not react
        // to search results.
        BroadCastMessenger.AddListener(
            Define.MESSEGE_MARKET_SEAERCH_ITEM, ServerR_SearchResult);
    }

    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(
            Define.MESSEGE_MARKET_SEAERCH_ITEM, ServerR_SearchResult);
    }

    void ServerR_SearchResult()
    {
        // The order matters: filtering happens before sorting, and the count is taken after both,
        // so the pages reflect the narrowed list.
        SortType = _ownerTab.SearchFilter.SelectSearchSortType;
        FilterSkillWeapon();
        SortMarketSearchList();

        // Entries with item index 0 are counted too, since they stay in the list and still take slots
        // in SetPage.
        recvItemCount = S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Count;
        currentPage = 1;

        // This is ceiling division. For 12 items, 12 / 5 = 2 plus 1 for the remainder of 2 gives 3
        // pages, while 10 items give exactly 2. An empty result still counts as one page.
        if (recvItemCount > 0)
            currentTotalPage = (recvItemCount / 5) + ((recvItemCount % 5) == 0 ? 0 : 1);
        else
            currentTotalPage = 1;

        SetPage(S02_NETWORK_OBJECT.Instance.ListMarketItemInfo);
        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("검색 완료");
    }

    /// <summary>
    /// Each case replaces the shared list with a new sorted copy. Unit price uses integer division,
    /// so 1000 silver for 3 items sorts as 333.
    /// </summary>
    private void SortMarketSearchList()
    {
        switch (SortType)
        {
            case SEARCH_SORT_TYPE.ORDERBY_SILVER:
                // OrderBy is stable, so the second OrderBy becomes the main key. Zero-priced
                // listings move after all priced ones, and the unit-price order is kept within
                // each group.
                S02_NETWORK_OBJECT.Instance.ListMarketItemInfo = 
                    S02_NETWORK_OBJECT.Instance.ListMarketItemInfo
                        .OrderBy(x => x.mSilverMoney / x.mItemFactor.mDuplication)
                        .OrderBy(x => x.mSilverMoney == 0)
                        .ToList();
                break;
            case SEARCH_SORT_TYPE.ORDERBY_GOLD:
                S02_NETWORK_OBJECT.Instance.ListMarketItemInfo = 
                    S02_NETWORK_OBJECT.Instance.ListMarketItemInfo
                        .OrderBy(x => x.mGoldMoney / x.mItemFactor.mDuplication)
                        .OrderBy(x => x.mGoldMoney == 0)
                        .ToList();
                break;
            case SEARCH_SORT_TYPE.DESCENDING_SILVER:
                S02_NETWORK_OBJECT.Instance.ListMarketItemInfo =
                    S02_NETWORK_OBJECT.Instance.ListMarketItemInfo
                        .OrderByDescending(x => x.mSilverMoney / x.mItemFactor.mDuplication)
                        .ToList();
                break;
            case SEARCH_SORT_TYPE.DESCENDING_GOLD:
                S02_NETWORK_OBJECT.Instance.ListMarketItemInfo =
                    S02_NETWORK_OBJECT.Instance.ListMarketItemInfo
                        .OrderByDescending(x => x.mGoldMoney / x.mItemFactor.mDuplication)
                        .ToList();
                break;
        }
    }

    /// <summary>
    /// Only acts when the SKILL class is selected. The tribe picks a base number (WUDANG, UNGAM or
    /// DDADDA minus one, with WUDANG as the default), and the selected weapon offset is added to
    /// it. For example, an offset of 2 with JEONGPA targets WUDANG + 1.
    /// </summary>
    private void FilterSkillWeapon()
    {
        if (_ownerTab.SearchFilter.SelectClassType == MARKET_CLASS_TYPE.SKILL)
        {
            int startClassFilterNumber = (int)Define.TRIBE_TYPE.WUDANG - 1;
            if (_ownerTab.SearchFilter.SelectTribeType == TRIBE_TYPE.JEONGPA)
                startClassFilterNumber = (int)Define.TRIBE_TYPE.WUDANG - 1;
            if (_ownerTab.SearchFilter.SelectTribeType == TRIBE_TYPE.SAPA)
                startClassFilterNumber = (int)Define.TRIBE_TYPE.UNGAM - 1;
            if (_ownerTab.SearchFilter.SelectTribeType == TRIBE_TYPE.MAGYO)
                startClassFilterNumber = (int)Define.TRIBE_TYPE.DDADDA - 1;

            int selectWeapon = startClassFilterNumber + _ownerTab.SearchFilter.SelectSkillWeapon;

            // The bow subclass skips the filter. Otherwise the list keeps costume items plus items
            // whose linked skill has a tribe value equal to selectWeapon.
            if (_ownerTab.SearchFilter.SelectSubClassType != (int)Define.S_ITEM_CLASSFICATION.CLASS_BOW)
            {
                S02_NETWORK_OBJECT.Instance.ListMarketItemInfo =
                    S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.FindAll(x =>
                        S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_1_WITH_ITEM_DATA(
                            x.mItemFactor.mIndex) == (int)Define.ITEM_KIND_1.COSTUME ||
                        (S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(
                            S03_DATA_OBJECT.Instance.GET_SKILLNUMBER_WITH_ITEM_DATA(
                                x.mItemFactor.mIndex)) == selectWeapon)).ToList();
            }
        }
    }

    public void OnClickPrevPage()
    {
        // Page 1 is the lower bound, so pressing previous there does nothing.
        if (currentPage <= 1)
        {
            return;
        }
        currentPage--;
        SetPage(S02_NETWORK_OBJECT.Instance.ListMarketItemInfo);
        SetPageLabelButton();
    }

    public void OnClickNextPage()
    {
        // Stops at the last page computed by ServerR_SearchResult.
        if (currentPage >= currentTotalPage)
        {
            return;
        }
        currentPage++;
        SetPage(S02_NETWORK_OBJECT.Instance.ListMarketItemInfo);
    }

    private void SetPage(List<MARKET_ITEMINFO> listinfo)
    {
        // An empty list shows the empty-result label, hides every row and still refreshes the page
        // indicator.
        if (listinfo.Count == 0)
        {
            Lb_EmptySearchList.gameObject.SetActive(true);
            for (int i = 0; i < ItemViewCount; i++)
            {
                ArrMarketItem[i].gameObject.SetActive(false);
            }
            SetPageLabelButton();
            return;
        }
        else
        {
            Lb_EmptySearchList.gameObject.SetActive(false);
        }

        // Turns the page number into a list offset. Page 3 starts at (3 - 1) * 5 = 10 and fills
        // rows with entries 10 to 14. Rows past the end of the list are hidden.
        int startNum = (currentPage - 1) * ItemViewCount;
        for (int i = 0; i < ItemViewCount; i++)
        {
            int itemArrayNum = startNum + i;
            if (listinfo.Count <= itemArrayNum)
            {
                ArrMarketItem[i].gameObject.SetActive(false);
                continue;
            }

            int itemIndex = 0;
            MARKET_ITEMINFO recvInfo = listinfo[itemArrayNum];
            itemIndex = recvInfo.mItemFactor.mIndex;
            ArrMarketItem[i].gameObject.SetActive(true);
            // Each item gets the atlas that matches its own index, because icons can come from
            // different atlases.
            ArrMarketItem[i].SetItem(listinfo[itemArrayNum], S03_DATA_OBJECT.Instance.GetItemAtlas(itemIndex));
        }

        SetPageLabelButton();
    }

    private void SetPageLabelButton()
    {
        if (currentPage < 0 && currentTotalPage < 0)
        {
            Obj_Page.SetActive(true);
            Lb_Page.text = string.Format("{0}/{1}", currentPage, currentTotalPage);
            Sp_PrevPagebutton.color = Color.white - new Color(0, 0, 0, 0.5f);
            Sp_NextPagebutton.color = Color.white - new Color(0, 0, 0, 0.5f);
        }
        else
        {
            Obj_Page.SetActive(true);
            // The indicator reads "current/total", for example "2/3".
            Lb_Page.text = string.Format("{0}/{1}", currentPage, currentTotalPage);

            // White minus 0.5 alpha gives half-transparent white, which dims the previous button
            // on page 1 and the next button on the last page.
            if(currentPage == 1) {
                Sp_PrevPagebutton.color = Color.white - new Color(0, 0, 0, 0.5f);
            } else {
                Sp_PrevPagebutton.color = Color.white;
            }

            if(currentPage == currentTotalPage) {
                Sp_NextPagebutton.color = Color.white - new Color(0, 0, 0, 0.5f);
            } else {
                Sp_NextPagebutton.color = Color.white;
            }
        }
    }   
}
