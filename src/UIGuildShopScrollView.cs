/*
 * Builds a fixed grid of guild shop entries under an NGUI UIGrid. SetGuildShopItemInfo copies shop
 * records from the data table. Create_GuildShopItem instantiates one prefab per record, but only
 * while the grid has no children. SetGuildShopItemList then pushes each record into the
 * UIGuildShopItem at the same position. After building and after filling, Reset repositions the
 * grid and returns the scroll view to its start.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuildShopScrollView : MonoBehaviour
{
    public class GuildShopItemInfo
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
        
        public void TestInfo()
        {
            ShopIndex = 0;
            ShopType = 1;
            ItemIndex = 2;
            ItemName = "ItemName";
            Sprite2D = "Sprite2D";
            ItemDuplication = 3;
            Money = 4;
            DateLimitType = 5;
            DateLimitCount = 6;
            RemainCount = 7;
        }
    };

    public GameObject Obj_ShopItem;
    public UIGrid Grid_Shop;
    /// <summary>
    /// Cached in Awake from the same GameObject; if it is absent, Reset only repositions the grid.
    /// </summary>
    private UIScrollView scrollView;

    private List<GuildShopItemInfo> GuildShopItemInfoList = new List<GuildShopItemInfo>();
    private List<UIGuildShopItem> GuildShopItemList = new List<UIGuildShopItem>();
    // Use this for initialization
    void Awake()
    {
        scrollView = GetComponent<UIScrollView>();
    }

    public void SetGuildShopItemInfo()
    {
        GuildShopItemInfoList.Clear();
        
        GUILD_SHOP_DATA[] shopDatas = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA;

        // Reads exactly the first 20 table entries, so mGUILDSHOP_DATA must hold at least 20; only
        // ItemIndex, ShopType and ShopIndex are filled in.
        for(int count = 0; count < 20; count++)
        {
            GuildShopItemInfo info = new GuildShopItemInfo();

            GUILD_SHOP_DATA gShopData = shopDatas[count];
            info.ItemIndex = gShopData.mItemIndex;
            info.ShopType = gShopData.mShopType;
            info.ShopIndex = gShopData.mShopIndex;

            GuildShopItemInfoList.Add(info);
        }

        Create_GuildShopItem();

        SetGuildShopItemList();
    }

    /// <summary>
    /// Unity also calls a MonoBehaviour method named Reset in the editor when the component is
    /// reset; here it repositions the children, refreshes the panel, then ResetPosition returns the
    /// scroll view to its start.
    /// </summary>
    private void Reset()
    {
        if (Grid_Shop == null)
            return;

        Grid_Shop.Reposition();

        if (scrollView == null)
            return;

        scrollView.panel.Refresh();
        scrollView.MoveRelative(Vector3.zero);
        scrollView.ResetPosition();
    }

    private void Create_GuildShopItem()
    {
        if (Grid_Shop == null)
            return;

        // An already populated grid is kept as is, so later calls reuse the slots and the
        // GuildShopItemList from the first build.
        if (Grid_Shop.GetChildList().Count > 0)
            return;

        GuildShopItemList.Clear();

        for (int count = 0; count < GuildShopItemInfoList.Count; count++)
        {
            GameObject obj = Instantiate(Obj_ShopItem);
            // Setting parent keeps the world transform, so local position and scale are then set
            // to place the item at the grid origin at unit scale.
            obj.transform.parent = Grid_Shop.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            GuildShopItemList.Add(obj.GetComponent<UIGuildShopItem>());
        }

        Reset();
    }

    private void SetGuildShopItemList()
    {
        for (int count = 0; count < GuildShopItemInfoList.Count; count++)
        {
            // GuildShopItemList is indexed by the same position, so it must hold at least as many
            // entries as the info list.
            if (GuildShopItemList[count] != null)
            {
                // SetData receives the row position as its shop index, while mIndex gets the
                // record's own ShopIndex; the entry at position 3 gets 3 in SetData.
                int ShopIndex           = count;
                int ItemIndex           = GuildShopItemInfoList[count].ItemIndex;
                int ShopType            = GuildShopItemInfoList[count].ShopType;
                UIAtlas itemAtlas       = S03_DATA_OBJECT.Instance.GetItemAtlas(ItemIndex);

                GuildShopItemList[count].SetData(ShopIndex, ItemIndex, ShopType, itemAtlas);
                GuildShopItemList[count].mIndex = GuildShopItemInfoList[count].ShopIndex;
                
            }
        }
        
        Reset();
    }
}
