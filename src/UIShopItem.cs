/*
 * Fills one shop list entry from a ShopItem_Info and reports clicks on it. SetShopItem hides the
 * entry when info is null. Otherwise it sets the price, cost icon, name and icon, then decides
 * whether the item can be bought now. It stores that answer in isImpossibleBuy and shows the
 * blocking overlay plus time or count text. Onclick_ShopItem broadcasts the stored item index,
 * amount and flag, so it always reflects the last SetShopItem call.
 */
using UnityEngine;

public class UIShopItem : MonoBehaviour
{
    /// <summary>
    /// Written by SetShopItem and broadcast by Onclick_ShopItem; it is true exactly when
    /// SetShopItem left the blocking overlay on.
    /// </summary>
    protected bool isImpossibleBuy = false;

    public UILabel Lb_ItemName;
    public UILabel Lb_ItemType;
    public UILabel Lb_ItemPrice;
    public UILabel Lb_PayCostType;
    public UILabel Lb_BuyRemainTime;
    public UILabel Lb_BuyRemainCount;
    public UILabel Lb_LimitTimeItem;

    public UISprite Sp_ItemIcon;
    public UISprite Sp_CostIcon;
    public UISprite Sp_Grade;
    public UISprite Sp_Smoke;

    public GameObject Obj_ImpossibleBuy;

    public UILabel Lb_RemainCount;
    public GameObject SoldOutObj;

    /// <summary>
    /// Both stay -1 until SetShopItem receives non-null info.
    /// </summary>
    protected int itemIndex = -1;
    protected int itemAmount = -1;

    public virtual void SetShopItem(UIShopScrollView_New.ShopItem_Info info, UIAtlas atlas)
    {
        if (info == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        this.itemIndex = info.ItemIndex;
        this.itemAmount = info.ItemDuplication;
        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemPrice, info.Money.ToString("n0"));
        // PAY_ITEM shows the text cost label. GOLD_ITEM shows the gold coin sprite. Any other cost
        // type shows the silver coin sprite.
        if (info.CostType == SHOP_ITEM_TYPE.PAY_ITEM)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Lb_PayCostType.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Sp_CostIcon.gameObject);
        }
        else if (info.CostType == SHOP_ITEM_TYPE.GOLD_ITEM)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_PayCostType.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Sp_CostIcon.gameObject);
            Sp_CostIcon.spriteName = "UI_ICON_GOLD-COIN_40X40";
        }
        else
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Lb_PayCostType.gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Sp_CostIcon.gameObject);
            Sp_CostIcon.spriteName = "UI_ICON_SILVER-COIN_40X40";
        }

        if (info.ShopClassType == SHOP_CLASS_TYPE.GOLD_SHOP || info.ShopClassType == SHOP_CLASS_TYPE.EVENT_SHOP)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemName, info.ItemName);
            Sp_ItemIcon.spriteName = info.Sprite2D;
        }

        if (info.ShopClassType == SHOP_CLASS_TYPE.GOLD_SHOP || info.ShopClassType == SHOP_CLASS_TYPE.EVENT_SHOP)
        {
            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_ItemType, string.Empty);
        }

        // With DateLimitType 0 no purchase history is consulted. Only shop type 8 with item index
        // 1114 gets a time check; every other entry is marked buyable.
        if (info.DateLimitType == 0)
        {
            if (info.ShopType == 8)
            {
                if (info.ItemIndex == 1114)
                {
                    int goldbuyDate = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mDayGoldBuyDate;
                    System.TimeSpan time = new System.TimeSpan();
                    // This local shadows the field of the same name, so the branches below set the
                    // field through this.
                    bool isImpossibleBuy = UtilitySetting.IsImPossibleToBuyGoldPremiumTicket(goldbuyDate, 11, out time);
                    if (!isImpossibleBuy)
                    {
                        this.Obj_ImpossibleBuy.SetActive(false);
                        this.Lb_LimitTimeItem.gameObject.SetActive(false);
                        this.isImpossibleBuy = false;

                    }
                    else
                    {
                        this.isImpossibleBuy = true;
                        this.Lb_LimitTimeItem.gameObject.SetActive(false);
                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainCount, "구매 불가");
                        this.Obj_ImpossibleBuy.SetActive(true);

                        // A second call with argument 0 decides which message to show. It also
                        // overwrites time through the out parameter.
                        bool buytypecheck = UtilitySetting.IsImPossibleToBuyGoldPremiumTicket(goldbuyDate, 0, out time);
                        if (buytypecheck)
                        {
                            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainTime, "현재 '금화 정액권' 상품을 사용 중이므로 재 구매 할 수 없습니다.");
                        }
                        else
                        {
                            // Recomputes time with argument 11 because the call above replaced it,
                            // so the countdown uses the same figure as the first check.
                            UtilitySetting.IsImPossibleToBuyGoldPremiumTicket(goldbuyDate, 11, out time);
                            UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainTime, string.Format("{0}일 {1}시간 {2}분 후 구매 가능", time.Days, time.Hours, time.Minutes));
                        }
                    }
                }
                else
                {
                    this.Obj_ImpossibleBuy.SetActive(false);
                    this.Lb_LimitTimeItem.gameObject.SetActive(false);
                    this.isImpossibleBuy = false;
                }
            }
            else
            {
                this.Obj_ImpossibleBuy.SetActive(false);
                this.Lb_LimitTimeItem.gameObject.SetActive(false);
                this.isImpossibleBuy = false;
            }

        }
        else
        {
            this.Lb_LimitTimeItem.gameObject.SetActive(true);
            G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

            // Length of this two-dimensional array counts every cell. The code uses three columns
            // per row: column 0 is matched against ShopIndex, column 1 goes to SetRemainTime, and
            // column 2 is subtracted from DateLimitCount. Dividing by 3 gives the row count, e.g.
            // 30 cells give 10 rows.
            for (int i = 0; i < avatarInfo.mBuyCashItemInfo.Length / 3; i++)
            {
                // The first matching row decides the outcome and breaks out of the loop. Each
                // non-matching row before it resets the entry to buyable, so with no match the
                // entry ends buyable.
                if (avatarInfo.mBuyCashItemInfo[i, 0] == info.ShopIndex)
                {
                    this.isImpossibleBuy = true;
                    this.Obj_ImpossibleBuy.SetActive(true);
                    System.TimeSpan remainsTime = UtilitySetting.SetRemainTime(avatarInfo.mBuyCashItemInfo[i, 1]);
                    // A wait that has run out makes the entry buyable again.
                    if (remainsTime.TotalSeconds <= 0)
                    {
                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainCount, string.Empty);
                        this.Obj_ImpossibleBuy.SetActive(false);
                        this.isImpossibleBuy = false;
                    }
                    else if (info.ShopIndex == 40001 || info.ShopIndex == 40004 || info.ShopIndex == 40007)
                    {
                        // Shop indexes 40001, 40004 and 40007 stay blocked but get no countdown
                        // text here.
                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainCount, string.Empty);
                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainTime, string.Empty);

                    }
                    else
                    {
                        // Each part is dropped when it is zero, except hours, which stay while
                        // days are non-zero. So 1 day 0 h 5 min gives "1일 0시간 5분", and 0 days 2 h
                        // 0 min gives " 2시간  후 구매 가능".
                        string day = string.Format("{0}일", remainsTime.Days.ToString());
                        if (remainsTime.Days <= 0)
                            day = string.Empty;

                        string hour = string.Format("{0}시간", remainsTime.Hours.ToString());
                        if (remainsTime.Hours <= 0 && remainsTime.Days <= 0)
                            hour = string.Empty;

                        string minute = string.Format("{0}분", remainsTime.Minutes.ToString());
                        if (remainsTime.Minutes <= 0)
                            minute = string.Empty;

                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainTime, string.Format("{0} {1} {2} 후 구매 가능", day, hour, minute));
                        this.Obj_ImpossibleBuy.SetActive(true);
                    }


                    // Remaining purchases are the limit minus column 2, so a limit of 3 with 1
                    // bought gives "2회 구매 가능". This label is written even after the branches above
                    // cleared it. The count changes only the label, never isImpossibleBuy.
                    int ChackCount = info.DateLimitCount - avatarInfo.mBuyCashItemInfo[i, 2];
                    if (ChackCount == 0)
                    {
                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainCount, "구매 불가");
                    }
                    else
                    {
                        UtilitySetting.SET_LABEL_FIXCOLOR(Lb_BuyRemainCount, string.Format("{0}회 구매 가능", ChackCount));
                    }

                    this.Lb_LimitTimeItem.gameObject.SetActive(true);
                    break;
                }
                else
                {
                    this.Obj_ImpossibleBuy.SetActive(false);
                    this.isImpossibleBuy = false;
                }

            }


        }
        // The remaining-count and sold-out objects are optional, and this block runs only when
        // both are assigned.
        if (Lb_RemainCount != null && SoldOutObj != null)
        {
            if (info.ShopClassType == SHOP_CLASS_TYPE.EVENT_SHOP)
            {
                // Event-shop entries with zero or negative stock show the sold-out object instead
                // of the count.
                if (info.RemainCount <= 0)
                {
                    SoldOutObj.SetActive(true);
                    Lb_RemainCount.gameObject.SetActive(false);
                }
                else
                {
                    SoldOutObj.SetActive(false);
                    // n0 inside the format groups digits, so a RemainCount of 1200 reads 남은수량 :
                    // 1,200 under an English culture.
                    Lb_RemainCount.text = string.Format("남은수량 : {0:n0}", info.RemainCount);
                    Lb_RemainCount.gameObject.SetActive(true);
                }
            }
            else
            {
                SoldOutObj.SetActive(false);
                Lb_RemainCount.gameObject.SetActive(false);
            }
        }
    }
    public virtual void Onclick_ShopItem()
    {
        // Broadcast id 120 carries the item index, amount and blocked flag to its listeners;
        // before any non-null SetShopItem, the index and amount sent are -1.
        BroadCastMessenger<int, int, bool>.Broadcast(120, itemIndex, itemAmount, isImpossibleBuy);
    }
}
