/*
 * Shows a confirmation popup for one gold-shop or event-shop entry and, on Buy, routes the
 * purchase by the entry's mShopType. OpenBuyPopup stores the entry in shopfactor, fills the icon,
 * name, price and description, and picks a text label or a coin sprite for the cost. Onclick_Buy
 * later reads that stored entry, so OpenBuyPopup must run first. Shop types 0 and 8 go to
 * IAPManager. Types 3 and 4 check gold, inventory room and stock before the server request. Every
 * other type checks gold and room only.
 */
using UnityEngine;

public class UIShopGoldBuyPopup : MonoBehaviour
{
    /// <summary>
    /// Set by OpenBuyPopup and read by Onclick_Buy; it holds the entry from the most recent open.
    /// </summary>
    SHOP_GOLD_FACTOR shopfactor;

    public UISprite Sp_ItemIcon;
    public UISprite Sp_CostTypeIcon;
    public UILabel Lb_ItemName;
    public UILabel Lb_Price;
    public UILabel Lb_CostTypeIcon;
    public UILabel Lb_Description;

    public GameObject Obj_ShopItem;

	public void Init()
	{

	}
    public void OpenBuyPopup(SHOP_GOLD_FACTOR shopItem, SHOP_CLASS_TYPE type)
    {

        shopfactor = shopItem;
        this.gameObject.SetActive(true);
        // For any other class type the icon, name, price and description keep whatever an earlier
        // open left in them.
        if (type == SHOP_CLASS_TYPE.GOLD_SHOP || type == SHOP_CLASS_TYPE.EVENT_SHOP)
        {

            // D5 pads the number to five digits, so an m2DDataNumber of 42 gives the sprite name
            // "002_00042.IMG".
            Sp_ItemIcon.spriteName = string.Format("002_{0:D5}.IMG", shopItem.m2DDataNumber);
            Lb_ItemName.text = shopItem.mName;
            // n0 adds group separators and drops decimals, so 15000 shows as 15,000 under an
            // English culture.
            Lb_Price.text = shopItem.mGoldMoney.ToString("n0");
            string description = S03_DATA_OBJECT.Instance.mGOLDSHOP_DATA[shopItem.mShopIndex].mDescription;
            // Replaces the two-character sequence backslash-n stored in the data text with a real
            // line break, so the label wraps there.
            description = description.Replace("\\n", "\n");
            Lb_Description.text = description;
        }

        // Types 0 and 8 show the cost as text and hide the gold sprite; Onclick_Buy sends these
        // same two types to IAPManager.
        if (shopItem.mShopType == 0 || shopItem.mShopType == 8)
        {
            Lb_CostTypeIcon.gameObject.SetActive(true);
            Sp_CostTypeIcon.gameObject.SetActive(false);
        }
        else
        {
            Lb_CostTypeIcon.gameObject.SetActive(false);
            Sp_CostTypeIcon.gameObject.SetActive(true);
            Sp_CostTypeIcon.spriteName = "UI_ICON_GOLD-COIN_40X40";
        }

    }
    public void Onclick_Buy()
    {
        // The popup closes before any check, so every failure message below appears with the popup
        // already hidden.
        this.Onclick_Close();

        if (shopfactor.mShopType == 0 || shopfactor.mShopType == 8)
        {
            if (null != IAPManager.Instance)
            {
                // The first argument is the shop index offset by 10001, so shop index 10003 gives
                // 2. Nothing happens if no IAPManager instance exists.
                IAPManager.Instance.BuyIAPItem(shopfactor.mShopIndex - 10001, shopfactor.mShopIndex);
            }
        }

        else if (shopfactor.mShopType > 2 && shopfactor.mShopType < 5)
        {

            // This branch handles types 3 and 4 (greater than 2 and less than 5). Gold exactly
            // equal to the price passes, because the test is strictly greater.
            if (shopfactor.mGoldMoney > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("금화가 부족해 구매할 수 없습니다.");
                return;
            }

            int currIventoryIndex = -1;

            int currItemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(shopfactor.mItemIndex);
            // Types 2, 3, 5 and 31 look up a slot together with the duplication amount, so the
            // result can be an existing stack. Other types get an empty-slot lookup.
            if (currItemType == 2 || //소비 아이템 
            currItemType == 3 || //애완 소분류 아이템 
            currItemType == 5 ||  //쇼킹 파티 식사 아이템
             currItemType == 31)
            {
                currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(shopfactor.mItemIndex, shopfactor.mItemDuplication);
            }
            else
            {
                currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(shopfactor.mItemIndex);
            }

            // A result of -1, or an index at or past the inventory size, both mean there is no
            // room.
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= currIventoryIndex || currIventoryIndex == -1)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 차 구매 할 수 없습니다.");
                return;
            }
            // Only this branch checks stock; a remaining count of zero or less stops the purchase.
            if (shopfactor.mRemainNum <= 0)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("해당 상품이 매진되었습니다.");
                return;
            }
            // The request goes out only after the gold, room and stock checks have all passed.
            if (!S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY(2, shopfactor.mItemIndex, shopfactor.mItemDuplication, currIventoryIndex)) return;

        }
        else
        {
            // Every other shop type gets the same gold and room checks as the 3–4 branch, but no
            // stock check.
            if (shopfactor.mGoldMoney > S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("금화가 부족해 구매할 수 없습니다.");
                return;
            }

            int currIventoryIndex = -1;

            int currItemType = S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(shopfactor.mItemIndex);
            if (currItemType == 2 || //소비 아이템 
                currItemType == 3 || //애완 소분류 아이템 
                currItemType == 5   //쇼킹 파티 식사 아이템
                || currItemType == 31)
            {
                currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex_ConsumeItem(shopfactor.mItemIndex, shopfactor.mItemDuplication);
            }
            else
            {
                currIventoryIndex = UtilitySetting.GetEmptyInventoryIndex(shopfactor.mItemIndex);
            }

            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize <= currIventoryIndex || currIventoryIndex == -1)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("행낭이 가득 차 구매 할 수 없습니다.");
                return;
            }
            if (!S02_NETWORK_OBJECT.Instance.T_SHOP_TO_INVENTORY(2, shopfactor.mItemIndex, shopfactor.mItemDuplication, currIventoryIndex)) return;

        }


    }


    public void Onclick_Close()
    {
        this.gameObject.SetActive(false);
    }

}
