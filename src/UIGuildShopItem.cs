/*
 * Draws one guild shop slot and reports clicks on it. SetData stores the table position, item
 * index, shop tier and atlas. UpdateUI then sets visibility by comparing the tier with the guild's
 * current shop step and checks the avatar's purchase records for this entry's limit and cooldown.
 * Finally it fills the count label and the item visuals. mIndex is public and is not set by
 * SetData; while it is 0, no purchase record is matched. A click broadcasts BUY_GUILDSHOPITEM,
 * which UIGuildShopTab turns into opening the buy popup.
 */
using UnityEngine;

public class UIGuildShopItem : UIShopSilverItem
{
    int Index = 0;      //문파상점 index
    public int mIndex = 0;  //s_guildshop index
    int ItemIndex = 0; //아이템 Index
    int ShopType = 0;      //상점 종류 (무기, 마스크, 장신구)
    int DateCount = 0;
    /// <summary>
    /// Purchases made and purchases allowed for this entry. DateCount is reset to 0 by each SetData
    /// call and changes only when a purchase record matches.
    /// </summary>
    int DateLimitCount = 0;

    public GameObject BlockObj;
    public UILabel RequireGuildLevelLabel;
    public UILabel CountLabel;

    private UIAtlas uiAtlas;

    public override void SetData(int index, int itemIndex, int shopType, UIAtlas atlas)
    {
        BlockObj.SetActive(false);
        gameObject.SetActive(true);

        Index = index;
        ItemIndex = itemIndex;
        ShopType = shopType;
        DateCount = 0;

        uiAtlas = atlas; 

        UpdateUI();
    }

    private void UpdateUI()
    {
        DateLimitCount = GetDateLimitCount(mIndex);
        int CurrentGuildShopLevel = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mShopStep;
        // Example with guild shop step 2: tier 3 stays visible behind the block with its tier
        // label, tiers 4 and 1 are hidden, and tier 2 is shown unblocked.
        if (CurrentGuildShopLevel < ShopType)
        {
            //다음 레벨 상점 리스트의 상점 레벨보다 낮은 레벨 상점 리스트는 보여주기만.
            int nextLevel = CurrentGuildShopLevel + 1;
            if (ShopType == nextLevel)  
            {
                BlockObj.SetActive(true);
                RequireGuildLevelLabel.text = string.Format("문파상점 {0}단계", ShopType.ToString());
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else if (CurrentGuildShopLevel > ShopType)
        {
            //현재 레벨보다 낮은 단계의 상점 리스트 숨김
            gameObject.SetActive(false);
        }

        G_AVATAR_INFO userData = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
        // Length counts every element of the two-dimensional array, so dividing by 3 gives the row
        // count for its three columns: shop index, time value and purchase count.
        for (int i = 0; i < userData.mBuyCashItemInfo.Length / 3; i++)
        {
            if (mIndex != 0 && userData.mBuyCashItemInfo[i, 0] == mIndex)
            {
                System.TimeSpan li_time = UtilitySetting.SetRemainTime(userData.mBuyCashItemInfo[i, 1]);
                if (li_time.TotalSeconds <= 0)
                {
                    // Writes the reset back into the shared avatar record, so later reads of this
                    // row also see a count of 0 once the time has run out.
                    userData.mBuyCashItemInfo[i, 2] = 0;

                }
                DateCount = userData.mBuyCashItemInfo[i, 2];
                // Example: a limit of 3 with a count of 3 leaves 0, so the slot is blocked and the
                // label shows the wait. A limit of 3 with a count of 1 leaves 2, and only the tier
                // lock decides the block.
                int LeftCount = DateLimitCount - DateCount;
                if (LeftCount > 0)
                {
                    BlockObj.SetActive(CurrentGuildShopLevel < ShopType);
                }
                else
                {
                    BlockObj.SetActive(true);
                    // Units at zero are dropped, except hours while days remain. For example, 1
                    // day 0 hours 5 minutes 0 seconds gives 1일 0시간 5분 followed by the suffix.
                    string dayString = string.Format("{0}일", li_time.Days);
                    if (li_time.Days <= 0) { dayString = string.Empty; }
                    string hourString = string.Format("{0}시간", li_time.Hours);
                    if ((li_time.Hours <= 0) && (li_time.Days <= 0)) { hourString = string.Empty; }
                    string minString = string.Format("{0}분", li_time.Minutes);
                    if (li_time.Minutes <= 0) { minString = string.Empty; }
                    string secString = string.Format("{0}초", li_time.Seconds);
                    if (li_time.Seconds <= 0) { secString = string.Empty; }
                    UtilitySetting.SET_LABEL_FIXCOLOR(RequireGuildLevelLabel, dayString + " " + hourString + " " + minString + " " + secString + " 후 구매 가능");
                }
                if (li_time.TotalSeconds <= 0)
                {
                    // Overrides the block set above: once the timer has expired the item can
                    // be bought unless its tier is still locked.
                    BlockObj.SetActive(CurrentGuildShopLevel < ShopType);
                }
                // Only the first matching record is used.
                break;
            }

        }

        int buyCount = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCount;

        CountLabel.text = string.Format("{0} / {1}", DateCount.ToString(), DateLimitCount.ToString());
        // The count label is shown only when the table buy count is 1 or less.
        bool isActive_CountLabel = (buyCount <= 1);
        CountLabel.gameObject.SetActive(isActive_CountLabel);

        // Without an atlas, the visuals are filled with the item value -1 instead of the table
        // entry.
        if (null != uiAtlas)
        {
            setShopItemName(ItemIndex);           //아이템 이름 설정
            setShopItemSpr(uiAtlas, ItemIndex);   //아이템 이미지 설정
            setShopItemTypeLabel(ItemIndex);      //아이템 타입
            int itemCost = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCost;
            setCostShopItemLabel(itemCost);       //아이템 가격
            int itemCostType = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCostType;
            setItemGradeSprColor(UtilitySetting.GetShopItemGradeColor_New(ItemIndex, ItemGradeSpr_Smoke));
            ItemGradeSpr_Smoke.color = UtilitySetting.GetShopItemGradeColor_New(ItemIndex, ItemGradeSpr_Smoke);
            setActiveItemGradeSpr(ItemIndex);   //아이템 등급
        }
        else
        {
            setShopItemName(-1);               
            setShopItemSpr(null, -1);          
            setShopItemTypeLabel(-1);         
            setActiveItemGradeSpr(-1); 
        }
    }

    public override void OnClickShopItem_New()
    {
        // 버튼 누르면 사용할 수 있는 이벤트.
        int buyCount = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA[Index].mBuyCount;
        bool isImpossibleBuy = false;
        // isImpossibleBuy is always false here, so UIGuildShopTab.OnClickBuyItem opens the buy
        // popup whenever that tab is listening.
        BroadCastMessenger<int, int, int, bool, UIAtlas>.Broadcast((int)eINTERFACE.BUY_GUILDSHOPITEM, Index, ItemIndex, buyCount, isImpossibleBuy,  uiAtlas);

    }

    /// <summary>
    /// Returns the shop index of the first entry whose item index matches, or 0 when none does.
    /// </summary>
    int GetmIndex(int itemindex)
    {
        GUILD_SHOP_DATA[] data = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA;
        for(int i=0; i<data.Length; i++)
        {
            if(data[i].mItemIndex == itemindex)
            {
                return data[i].mShopIndex;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the purchase limit of the first entry with this shop index, or 0 when none matches.
    /// With a limit of 0, the remaining count is never positive, so a matched record blocks the
    /// slot unless its timer has expired.
    /// </summary>
    int GetDateLimitCount(int mIndex)
    {
        GUILD_SHOP_DATA[] data = S03_DATA_OBJECT.Instance.mGUILDSHOP_DATA;
        for(int i = 0; i<data.Length; i++)
        {
            if (data[i].mShopIndex == mIndex)
            {
                return data[i].mBuyDateCount;
            }
        }

        return 0;
    }
}
