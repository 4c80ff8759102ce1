/*
 * Builds the shop's scrolling item list from SHOP_GOLD_FACTOR rows. An Add_ListShopItemInfo method
 * turns the rows into ShopItem_Info records, Create_ShopItem clones one Obj_Item per record under
 * Grid_Shop, and Reset hands each record to its view. listShopItemInfo and listShopItem are paired
 * by position, so after a full add, record n is shown by view n. Initialize must run first,
 * because Create_ShopItem uses the UIScrollView it fetches. Reset_Event_RemainCount and
 * MinusEventItemCount change only the records; the views show the new values only after Reset runs
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using GlobalDefine;	// 공통 정의 모음


public class UIShopScrollView_New : MonoBehaviour
{
    #region 샵 스크롤 뷰 상점 정보 클래스
    /// <summary>
    /// One display record per shop row, copied from a SHOP_GOLD_FACTOR entry; RemainCount is filled
    /// only by the event-shop builders and stays 0 for gold-shop records.
    /// </summary>
    public class ShopItem_Info
    {
        public int ShopIndex;
        public int ShopType;
        public int ItemIndex;
        public string ItemName;
        public string Sprite2D;
        public int ItemDuplication;
        public int Money;
        public int DateLimitType;
        public int DateLimitCount;
        public int RemainCount;
        public SHOP_CLASS_TYPE ShopClassType;   // 이벤트인지 골드인지 확인.
        public SHOP_ITEM_TYPE CostType;           // Item Image 타입(결제, 게임 내 화폐)
    }
    #endregion

    public UIListView ListView;
    public UIAtlas[] itemAtlas;

    public GameObject Obj_Item;
    public UIGrid Grid_Shop;

    private UIScrollView scrollView;

    private SHOP_CLASS_TYPE classType;

    List<ShopItem_Info> listShopItemInfo = new List<ShopItem_Info>();   // 상점 데이터 목록.

    List<UIShopItem> listShopItem = new List<UIShopItem>();             // UIShopItem 목록.

    public void Initialize()
    {
        // Expects a UIScrollView on the same GameObject, since Create_ShopItem dereferences
        // scrollView to refresh the panel and reset the scroll position.
        scrollView = GetComponent<UIScrollView>();
    }

    /// <summary>
    /// 정렬된 리스트를 새로 그린다.
    /// </summary>
    public void SortOrderRefresh()
    {
        if (ListView != null)
        {
            ListView.Refresh(0);
        }
    }

    public void Reset()
    {
        // Walks the records, not the views, and reads listShopItem at the same position, so there
        // must be a view for every record; a null view is skipped.
        for (int cnt = 0; cnt < listShopItemInfo.Count; ++cnt)
        {
            if (null != listShopItem[cnt])
            {
                listShopItem[cnt].SetShopItem(listShopItemInfo[cnt], getAtlasDataItemEquipType(string.Empty, 0));
            }
        }
    }

    // 스크롤 뷰 상점 아이템 생성
    private void Create_ShopItem()
    {
        // This only drops the old component references; the calling builder has already destroyed
        // the old GameObjects with NGUITools.DestroyChildren.
        listShopItem.Clear();        

        for (int cnt = 0; cnt < listShopItemInfo.Count; ++cnt)
        {
            GameObject obj = Instantiate(this.Obj_Item) as GameObject;
            // Setting transform.parent keeps the clone's world transform, so its local position
            // and scale are reset so that the grid can place it at unit scale.
            obj.transform.parent = Grid_Shop.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);

            listShopItem.Add(obj.GetComponent<UIShopItem>());
        }

        // Once all the clones exist, the grid lays them out, the panel is refreshed and
        // ResetPosition scrolls back to the start, so a new list does not open at the old scroll
        // offset.
        Grid_Shop.Reposition();
        scrollView.panel.Refresh();
        scrollView.MoveRelative(Vector3.zero);
        scrollView.ResetPosition();
    }
    
    public int OnGetItemCount()
    {
        return listShopItemInfo.Count;
    }

    /// <summary>
    /// 골드 상점 아이템 정보 추가
    /// </summary>
    /// <param name="listFactor"></param>
    /// <param name="tabType"></param>
    public void Add_ListShopItemInfo_Gold(List<SHOP_GOLD_FACTOR> listFactor, GOLD_TAB_TYPE tabType)
    {
        // The old views are destroyed first, so calling this again for another tab replaces the
        // list instead of adding to it.
        NGUITools.DestroyChildren(Grid_Shop.transform);        

        classType = SHOP_CLASS_TYPE.GOLD_SHOP;
        listShopItemInfo.Clear();

        for (int cnt = 0; cnt < listFactor.Count; ++cnt)
        {
            // Rows are read in order up to the first zero item index; with item indexes 5, 7, 0,
            // 9, only the first two rows are considered and the 9 is never read.
            if (listFactor[cnt].mItemIndex == 0)
            {
                // 0이면 더 이상 읽을게 없음.
                break;
            }

            // Only entries whose shop type equals the selected tab are shown; the pay tab also
            // shows shop type 8, the store's other products, paid the same way.
            if (listFactor[cnt].mShopType == (int)tabType || (tabType == GOLD_TAB_TYPE.PAY_TYPE && listFactor[cnt].mShopType == 8))
            {
                ShopItem_Info shopInfo = new ShopItem_Info();
                shopInfo.ShopIndex = listFactor[cnt].mShopIndex;
                shopInfo.ShopType = listFactor[cnt].mShopType;
                shopInfo.ItemIndex = listFactor[cnt].mItemIndex;
                // The 2D number is padded to five digits, so 42 gives "002_00042.IMG".
                shopInfo.Sprite2D = string.Format("002_{0}.IMG", listFactor[cnt].m2DDataNumber.ToString("D5"));
                shopInfo.ItemName = listFactor[cnt].mName;
                shopInfo.ItemDuplication = listFactor[cnt].mItemDuplication;
                shopInfo.Money = listFactor[cnt].mGoldMoney;
                shopInfo.DateLimitType = listFactor[cnt].mDateLimitType;
                shopInfo.DateLimitCount = listFactor[cnt].mDateLimitCount;
                shopInfo.ShopClassType = this.classType;
                // Shop types 0 and 8 are priced as payment items, and every other type as gold.
                if (listFactor[cnt].mShopType == 0 ||
                    listFactor[cnt].mShopType == 8)
                {
                    shopInfo.CostType = SHOP_ITEM_TYPE.PAY_ITEM;        // 상점 아이템 타입
                }
                else
                {
                    shopInfo.CostType = SHOP_ITEM_TYPE.GOLD_ITEM;
                }
                listShopItemInfo.Add(shopInfo);
            }
        }

        // The views must exist before Reset, because Reset hands record n to listShopItem[n].
        Create_ShopItem();
        Reset();
    }

    /// <summary>
    /// Event-shop version of the gold builder: there is no tab filter, RemainCount is copied, and
    /// only shop type 0 is marked as a payment item, so type 8 counts as gold here.
    /// </summary>
    public void Add_ListShopItemInfo_Event(List<SHOP_GOLD_FACTOR> listFactor) 
    {
        NGUITools.DestroyChildren(Grid_Shop.transform);        

        classType = SHOP_CLASS_TYPE.EVENT_SHOP;
        listShopItemInfo.Clear();

        for (int cnt = 0; cnt < listFactor.Count; ++cnt)
        {
            if (listFactor[cnt].mItemIndex == 0)
            {
                // 0이면 더 이상 읽을게 없음.
                break;
            }

            ShopItem_Info shopInfo = new ShopItem_Info();
            shopInfo.ShopIndex = listFactor[cnt].mShopIndex;
            shopInfo.ShopType = listFactor[cnt].mShopType;
            shopInfo.ItemIndex = listFactor[cnt].mItemIndex;
            shopInfo.Sprite2D = string.Format("002_{0}.IMG", listFactor[cnt].m2DDataNumber.ToString("D5"));
            shopInfo.ItemName = listFactor[cnt].mName;
            shopInfo.ItemDuplication = listFactor[cnt].mItemDuplication;
            shopInfo.Money = listFactor[cnt].mGoldMoney;
            shopInfo.DateLimitType = listFactor[cnt].mDateLimitType;
            shopInfo.RemainCount = listFactor[cnt].mRemainNum;
            shopInfo.DateLimitCount = listFactor[cnt].mDateLimitCount;
            shopInfo.ShopClassType = this.classType;
            if (listFactor[cnt].mShopType == 0)
            {
                shopInfo.CostType = SHOP_ITEM_TYPE.PAY_ITEM;        // 상점 아이템 타입
            }
            else
            {
                shopInfo.CostType = SHOP_ITEM_TYPE.GOLD_ITEM;
            }
            listShopItemInfo.Add(shopInfo);
        }

        Create_ShopItem();
        Reset();
    }

    // ListShopItemInfo 재 갱신.
    public void Reset_Event_RemainCount(List<SHOP_GOLD_FACTOR> listFactor)
    {
        // Rebuilds the records the same way as Add_ListShopItemInfo_Event, but leaves Grid_Shop
        // and listShopItem alone and does not call Reset, so the existing views keep their old
        // data until Reset is called.
        classType = SHOP_CLASS_TYPE.EVENT_SHOP;
        listShopItemInfo.Clear();

        for (int cnt = 0; cnt < listFactor.Count; ++cnt)
        {
            if (listFactor[cnt].mItemIndex == 0)
            {
                // 0이면 더 이상 읽을게 없음.
                break;
            }

            ShopItem_Info shopInfo = new ShopItem_Info();
            shopInfo.ShopIndex = listFactor[cnt].mShopIndex;
            shopInfo.ShopType = listFactor[cnt].mShopType;
            shopInfo.ItemIndex = listFactor[cnt].mItemIndex;
            shopInfo.Sprite2D = string.Format("002_{0}.IMG", listFactor[cnt].m2DDataNumber.ToString("D5"));
            shopInfo.ItemName = listFactor[cnt].mName;
            shopInfo.ItemDuplication = listFactor[cnt].mItemDuplication;
            shopInfo.Money = listFactor[cnt].mGoldMoney;
            shopInfo.DateLimitType = listFactor[cnt].mDateLimitType;
            shopInfo.RemainCount = listFactor[cnt].mRemainNum;
            shopInfo.DateLimitCount = listFactor[cnt].mDateLimitCount;
            shopInfo.ShopClassType = this.classType;
            if (listFactor[cnt].mShopType == 0)
            {
                shopInfo.CostType = SHOP_ITEM_TYPE.PAY_ITEM;        // 상점 아이템 타입
            }
            else
            {
                shopInfo.CostType = SHOP_ITEM_TYPE.GOLD_ITEM;
            }

            listShopItemInfo.Add(shopInfo);
        }
    }

    public void MinusEventItemCount(int eventItemIndex)
    {
        // Only the first record with that item index is changed; if none matches, FindIndex
        // returns -1 and nothing happens.
        int findIndex = this.listShopItemInfo.FindIndex(x => x.ItemIndex == eventItemIndex);
        if (findIndex >= 0)
        {
            this.listShopItemInfo[findIndex].RemainCount -= 1;
        }
    }

    private UIAtlas getAtlasDataItemEquipType(string sprName, int equipInfo)
    {
        return null;
    }
}
