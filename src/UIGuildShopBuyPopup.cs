/*
 * Shows the guild shop purchase popup for one shop entry and sends the buy request. OpenBuyPopup
 * stores the shop-table position, the item index and the atlas, shows the popup, and fills the
 * name, icon, type, price, description and grade colour. The atlas must be stored before filling
 * because the icon sprite is set from it. The buy click checks for an inventory slot and enough
 * personal contribution points, then sends the shop-to-inventory request with the table's buy
 * count.
 */
using UnityEngine;

public class UIGuildShopBuyPopup : MonoBehaviour
{
    public UISprite Sp_ItemIcon;
    public UISprite Sp_CostTypeIcon;
    public UISprite Sp_GradeBG;
    public UILabel Lb_ItemName;
    public UILabel Lb_Price;
    public UILabel Lb_CostTypeIcon;
    public UILabel Lb_Description;
    public UILabel Lb_TotalCount;
    public UILabel Lb_TotalPrice;
    public UISlider slider;

    private UIAtlas uiAtlas;

    /// <summary>
    /// Index is a position in mGUILDSHOP_DATA; ItemIndex is the item data index used for the name,
    /// icon, type and grade colour.
    /// </summary>
    int Index = 0;
    int ItemIndex = 0;

    int IMaxAmount = 0;
    int BuyItemAmount = 0;

    int TotalCost = 0;
    int Cost = 0;

    public int LimitCount = 0;

    public void OpenBuyPopup(int index, int itemIndex, UIAtlas atlas)
    {
        this.Index = index;
        this.ItemIndex = itemIndex;

        gameObject.SetActive(true);
        uiAtlas = atlas;

        SetBuyPopup();
    }

    void SetBuyPopup()
    {
        UpdateBuyPopupUI();
    }

    void UpdateBuyPopupUI()
    {
        setShopItemName(ItemIndex);        //아이템 이름 설정
        setShopItemSpr(ItemIndex);       //아이템 이미지 설정
        setShopItemTypeLabel(ItemIndex); //아이템 타입
        BuyItemAmount = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCount;
        Cost = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCost;//아이템 가격
        setCostShopItemLabel(Cost);

        TotalCost = Cost;

        int type = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCostType;

        string description = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mDescription;
        // Turns each two-character backslash-n sequence stored in the text into a real line break.
        description = description.Replace("\\n", "\n");//description이 RTF 텍스트라서 줄바꿈 치환해줌.
        Lb_Description.text = description;

        Sp_GradeBG.color = UtilitySetting.GetShopItemGradeColor_New(ItemIndex, Sp_GradeBG);

        slider.gameObject.SetActive(false);

        UpdateTotalLabel();
    }

    /// <summary>
    /// Consumable, other, material-parts and material items count as stackable; every other type
    /// does not.
    /// </summary>
    bool isDuplication()
    {
        S03_DATA_OBJECT dataObj = S03_DATA_OBJECT.Instance;
        int itemType2 = dataObj.GET_TYPE_INFO_2_WITH_ITEM_DATA(ItemIndex);

        if (itemType2 == (int)ITEM_TYPE2.ITEM_TYPE2_CONSUMABLES || itemType2 == (int)ITEM_TYPE2.ITEM_TYPE2_OTHER
            || itemType2 == (int)ITEM_TYPE2.ITEM_TYPE2_MATERIAL_PARTS || itemType2 == (int)ITEM_TYPE2.ITEM_TYPE2_MATERIAL)
        {
            return true;
        }
        return false;
    }

    int get_InventoryIndex()
    {
        // Stackable items look up a slot using both the item and the purchase amount, while other
        // items use the item alone. A result of -1 from either lookup blocks the purchase.
        if (isDuplication())
        {
            return UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(ItemIndex, BuyItemAmount);
        }

        return UtilitySetting.GetEmptyInventoryIndex(ItemIndex);
    }

    public void OnClick_Buy()
    {
        int index = get_InventoryIndex();

        if (index == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭 공간이 부족합니다.");
            return;
        }

        int rp = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mContributionPoint;

        // Points must cover the price and be above zero, so even a 0-cost item needs at least 1
        // point. For example, 300 points against a cost of 500 is refused.
        if(rp < Cost || rp <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("개인 기여도가 부족합니다.");
            return;
        }

        // The popup stays open here; UIGuildShopTab.ServerBuySuccess hides it when an
        // SC_GUILD_BUYITEM result of 0 arrives.
        S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY((int)eSHOP_TYPE.eSHOP_GUILD, ItemIndex, BuyItemAmount, index);
    }


    public void OnClick_Close()
    {
        this.gameObject.SetActive(false);
    }

    protected void setCostShopItemLabel(int itemCost)
    {
        if (null != Lb_Price)
        {
            UtilitySetting.SET_LABEL(Lb_Price, string.Format("{0:n0}", itemCost), Color.white);
        }
    }

    protected void setShopItemTypeLabel(int itemIndex)
    {
        UtilitySetting.SET_LABEL(Lb_CostTypeIcon, UtilitySetting.GetItemTypeLocalMessage(itemIndex), Color.white);
    }
    protected void setShopItemName(int itemIndex)
    {
        //이름 변경.
        if (null != Lb_ItemName)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemName, S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(itemIndex) + "(" + UtilitySetting.GetItemGradeLocalMessage(itemIndex) + ")");
        }
    }

    protected void setShopItemSpr(int itemIndex)
    {
        Sp_ItemIcon.atlas = uiAtlas;
        Sp_ItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(itemIndex));
    }

    public void UpdateScrollBar()
    {

    }

    void UpdateTotalLabel()
    {
        // The count always reads 1 and the total equals the single price set in UpdateBuyPopupUI.
        Lb_TotalCount.text = "1";
        Lb_TotalPrice.text = TotalCost.ToString();
    }
}
