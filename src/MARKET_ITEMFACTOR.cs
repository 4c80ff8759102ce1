/*
 * Holds one market listing's item factor together with its remaining time and gold and silver
 * prices. Initialize marks the item slot blank, and Assign copies another listing field by field.
 */
using UnityEngine;


public struct MARKET_ITEMFACTOR
{
    public ITEM_FACTOR mItemFactor;
    public int mRemainTime;
    public int mGoldMoney;
    public int mSilverMoney;

    public void Initialize()
    {
        mItemFactor.mIndex = (int)Define.TABLE_BLANK;
    }

    public void Assign(MARKET_ITEMFACTOR tMarketItemFactor)
    {
        // Only the index and duplication of the item factor are copied here.
        this.mItemFactor.mIndex = tMarketItemFactor.mItemFactor.mIndex;
        this.mItemFactor.mDuplication = tMarketItemFactor.mItemFactor.mDuplication;
        this.mRemainTime = tMarketItemFactor.mRemainTime;
        this.mGoldMoney = tMarketItemFactor.mGoldMoney;
        this.mSilverMoney = tMarketItemFactor.mSilverMoney;
    }
}
