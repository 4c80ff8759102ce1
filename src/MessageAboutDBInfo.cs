/*
 * Defines serializable value-type records for server location, mailbox entries, account data, gold
 * and silver shop tables, world event and battle state, items, market listings and avatar data.
 * Every record but MARKET_ITEMINFO pairs Initialize, which allocates its fixed-size arrays and
 * blanks its strings, with Assign, which copies another instance field by field into arrays this
 * instance already owns. Container records call the Initialize and Assign of the element records
 * they hold, so copying a container walks down into ITEM_FACTOR or MAILBOX_FACTOR entries.
 * Initialize must run on the destination before Assign, because Assign indexes into arrays it
 * never creates.
 */
using System;
using UnityEngine;
/// <summary>
/// Holds one server's address and occupancy values. It owns no arrays, so Assign works on a default
/// instance as well.
/// </summary>
[System.Serializable]
public struct LOCATE_INFO
{
    public int mActiveState;
    public int mServerNumber;
    public string mServerIP;
    public int mServerPort;
    public int mPlayerLimitNum;
    public int mPlayerPresentNum;
    /// <summary>
    /// Resets only the active state and the IP string; server number, port and both player counts
    /// keep their previous values, so a reused instance still carries its old numbers.
    /// </summary>
    public void Initialize()
    {
        mActiveState = 0;
        mServerIP = string.Empty;
    }
    /// <summary>
    /// Copies all six fields; since each is an int or a string, the result matches plain struct
    /// assignment.
    /// </summary>
    public void Assign(LOCATE_INFO tLOCATE_INFO)
    {
        mActiveState = tLOCATE_INFO.mActiveState;
        mServerNumber = tLOCATE_INFO.mServerNumber;
        mServerIP = tLOCATE_INFO.mServerIP;
        mServerPort = tLOCATE_INFO.mServerPort;
        mPlayerLimitNum = tLOCATE_INFO.mPlayerLimitNum;
        mPlayerPresentNum = tLOCATE_INFO.mPlayerPresentNum;
    }
}
/// <summary>
/// One mailbox entry with sender, title, receiver and two time values, plus an attached item held
/// as separate fields with the same shape as ITEM_FACTOR, including a five-slot socket array.
/// </summary>
[System.Serializable]
public struct MAILBOX_FACTOR
{
    public string mSender;
    public string mTitle;
    public int mSendTime;
    public int mLimitTime;
    public string mReceiver;
    public int mItemIndex;
    public int mItemDuplication;
    public int mItemImprove;
    public int mItemMelt;
    public int mItemSocketNumber;
    /// <summary>
    /// A default instance holds null here until Initialize runs, and Assign then throws
    /// NullReferenceException on its first socket write.
    /// </summary>
    public int[] mItemSocketInfo;
    public int mItemExperience;
    /// <summary>
    /// Blanks the three strings and gives this entry its own five-element socket array; numeric
    /// fields are not touched, which leaves them zero in a freshly allocated array element.
    /// </summary>
    public void Initialize()
    {
        mSender = string.Empty;
        mTitle = string.Empty;
        mReceiver = string.Empty;
        mItemSocketInfo = new int[5];
    }
    /// <summary>
    /// Scalars and strings are copied directly, but socket values are copied one by one into this
    /// entry's own array, so two entries never share a socket array. Both arrays need at least five
    /// elements, otherwise IndexOutOfRangeException.
    /// </summary>
    public void Assign(MAILBOX_FACTOR tMAILBOX_FACTOR)
    {
        mSender = tMAILBOX_FACTOR.mSender;
        mTitle = tMAILBOX_FACTOR.mTitle;
        mSendTime = tMAILBOX_FACTOR.mSendTime;
        mLimitTime = tMAILBOX_FACTOR.mLimitTime;
        mReceiver = tMAILBOX_FACTOR.mReceiver;
        mItemIndex = tMAILBOX_FACTOR.mItemIndex;
        mItemDuplication = tMAILBOX_FACTOR.mItemDuplication;
        mItemImprove = tMAILBOX_FACTOR.mItemImprove;
        mItemMelt = tMAILBOX_FACTOR.mItemMelt;
        mItemSocketNumber = tMAILBOX_FACTOR.mItemSocketNumber;
        mItemSocketInfo[0] = tMAILBOX_FACTOR.mItemSocketInfo[0];
        mItemSocketInfo[1] = tMAILBOX_FACTOR.mItemSocketInfo[1];
        mItemSocketInfo[2] = tMAILBOX_FACTOR.mItemSocketInfo[2];
        mItemSocketInfo[3] = tMAILBOX_FACTOR.mItemSocketInfo[3];
        mItemSocketInfo[4] = tMAILBOX_FACTOR.mItemSocketInfo[4];
        mItemExperience = tMAILBOX_FACTOR.mItemExperience;
    }
}
/// <summary>
/// Account-level record with identity strings, block and admin values, a gold amount and a fixed
/// mailbox of 50 entries.
/// </summary>
[System.Serializable]
public struct G_MEMBER_INFO
{
    public int mIDType;
    public string mID;
    public string mGOOGLE_IDENTIFIER;
    public int mBlockType;
    public int mBlockInfo;
    public int mAdminState;
    public int mGoldMoney;
    /// <summary>
    /// Holds exactly 50 entries after Initialize; Assign walks all 50 whether or not they are
    /// filled, so a source with fewer entries throws IndexOutOfRangeException.
    /// </summary>
    public MAILBOX_FACTOR[] mMailboxInfo;
    /// <summary>
    /// Each slot is initialized in place: indexing a struct array yields the stored element itself,
    /// so Initialize mutates the entry rather than a copy. Afterwards the record owns 51 arrays,
    /// the mailbox plus 50 five-int socket arrays.
    /// </summary>
    public void Initialize()
    {
        mID = string.Empty; mGOOGLE_IDENTIFIER = string.Empty;
        mMailboxInfo = new MAILBOX_FACTOR[50];
        for (int i = 0; i < 50; i++)
        {
            mMailboxInfo[i].Initialize();
        }
    }
    /// <summary>
    /// Copies the scalars, then hands each of the 50 mailbox slots to MAILBOX_FACTOR.Assign, so the
    /// destination keeps its own mailbox and socket arrays.
    /// </summary>
    public void Assign(G_MEMBER_INFO tG_MEMBER_INFO)
    {
        mIDType = tG_MEMBER_INFO.mIDType;
        mID = tG_MEMBER_INFO.mID;
        mGOOGLE_IDENTIFIER = tG_MEMBER_INFO.mGOOGLE_IDENTIFIER;
        mBlockType = tG_MEMBER_INFO.mBlockType;
        mBlockInfo = tG_MEMBER_INFO.mBlockInfo;
        mAdminState = tG_MEMBER_INFO.mAdminState;
        mGoldMoney = tG_MEMBER_INFO.mGoldMoney;
        for (int i = 0; i < 50; i++)
        {
            mMailboxInfo[i].Assign(tG_MEMBER_INFO.mMailboxInfo[i]);
        }
    }
}
/// <summary>
/// One row of the gold shop table: index, name, type values, item and quantity, a gold amount, a
/// date-limit pair and a remaining count.
/// </summary>
[System.Serializable]
public struct SHOP_GOLD_FACTOR
{
    public int mShopIndex;
    public string mName;
    public int m2DDataNumber;
    public int mShopType;
    public int mItemIndex;
    public int mItemDuplication;
    public int mGoldMoney;
    public int mDateLimitType;
    public int mDateLimitCount;
    public int mRemainNum;
    /// <summary>
    /// Clears only the shop index and name; an index of zero with an empty name is the blank state
    /// this method produces.
    /// </summary>
    public void Initialize()
    {
        mShopIndex = 0;
        mName = string.Empty;
    }
    /// <summary>
    /// Copies all ten values field for field; no arrays are involved, so the destination needs no
    /// prior Initialize.
    /// </summary>
    public void Assign(SHOP_GOLD_FACTOR tSHOP_GOLD_FACTOR)
    {
        mShopIndex = tSHOP_GOLD_FACTOR.mShopIndex;
        mName = tSHOP_GOLD_FACTOR.mName;
        m2DDataNumber = tSHOP_GOLD_FACTOR.m2DDataNumber;
        mShopType = tSHOP_GOLD_FACTOR.mShopType;
        mItemIndex = tSHOP_GOLD_FACTOR.mItemIndex;
        mItemDuplication = tSHOP_GOLD_FACTOR.mItemDuplication;
        mGoldMoney = tSHOP_GOLD_FACTOR.mGoldMoney;
        mDateLimitType = tSHOP_GOLD_FACTOR.mDateLimitType;
        mDateLimitCount = tSHOP_GOLD_FACTOR.mDateLimitCount;
        mRemainNum = tSHOP_GOLD_FACTOR.mRemainNum;
    }
}
/// <summary>
/// Fixed table of 300 gold shop rows. Initialize fills every row, and Assign copies row by row into
/// the existing table, so the table array itself is never replaced or shared.
/// </summary>
[System.Serializable]
public struct G_SHOP_GOLD_INFO
{
    public SHOP_GOLD_FACTOR[] mShopGoldInfo;
    public void Initialize()
    {
        // After allocation and per-row Initialize, each of the 300 rows has index 0 and an empty
        // name.
        mShopGoldInfo = new SHOP_GOLD_FACTOR[300];
        for (int i = 0; i < 300; i++)
        {
            mShopGoldInfo[i].Initialize();
        }
    }
    public void Assign(G_SHOP_GOLD_INFO tG_SHOP_GOLD_INFO)
    {
        // Both tables need at least 300 rows; copying into an uninitialized destination throws
        // NullReferenceException on the first row.
        for (int i = 0; i < 300; i++)
        {
            mShopGoldInfo[i].Assign(tG_SHOP_GOLD_INFO.mShopGoldInfo[i]);
        }
    }
}
/// <summary>
/// Silver shop row holding only an index, a type and an item index.
/// </summary>
[System.Serializable]
public struct SHOP_SILVER_FACTOR
{
    public int mShopIndex;
    public int mShopType;
    public int mItemIndex;
    /// <summary>
    /// Clears only the index; type and item index keep whatever values they had.
    /// </summary>
    public void Initialize()
    {
        mShopIndex = 0;
    }
    public void Assign(SHOP_SILVER_FACTOR tSHOP_SILVER_FACTOR)
    {
        mShopIndex = tSHOP_SILVER_FACTOR.mShopIndex;
        mShopType = tSHOP_SILVER_FACTOR.mShopType;
        mItemIndex = tSHOP_SILVER_FACTOR.mItemIndex;
    }
}
/// <summary>
/// Same 300-row layout and copy rules as G_SHOP_GOLD_INFO, applied to silver rows.
/// </summary>
[System.Serializable]
public struct G_SHOP_SILVER_INFO
{
    public SHOP_SILVER_FACTOR[] mShopSilverInfo;
    public void Initialize()
    {
        mShopSilverInfo = new SHOP_SILVER_FACTOR[300];
        for (int i = 0; i < 300; i++)
        {
            mShopSilverInfo[i].Initialize();
        }
    }
    public void Assign(G_SHOP_SILVER_INFO tG_SHOP_SILVER_INFO)
    {
        // Row-by-row copy into the existing table; both tables need at least 300 rows.
        for (int i = 0; i < 300; i++)
        {
            mShopSilverInfo[i].Assign(tG_SHOP_SILVER_INFO.mShopSilverInfo[i]);
        }
    }
}
/// <summary>
/// Per-world snapshot of event ratios, level battles, the occupation battle and dungeon raids.
/// Initialize fixes every array size: 4 for each event ratio array, 6 rows (with 4 columns in the
/// two-dimensional ones) for level battles, 4 for occupation headcounts and 3 by 5 by 3 for each
/// raid array.
/// </summary>
[System.Serializable]
public struct G_WORLD_INFO
{
    public int mWorldNumber;
    public float[] mEventTribeLevelExperienceUpRatioInfo;
    public float[] mEventTribePetExperienceUpRatioInfo;
    public float[] mEventTribeItemDropUpRatioInfo;
    public int[] mTribeLevelBattleState;
    public int[] mTribeLevelBattleTime;
    /// <summary>
    /// Rows line up with the six-element level battle arrays; Assign copies each row's four columns
    /// explicitly.
    /// </summary>
    public int[,] mTribeLevelBattleMaxPerson;
    public int[,] mTribeLevelBattleNowPerson;
    public int[] mTribeLevelBattleRemainTime;
    public int[,] mTribeLevelBattlePoint;
    public int[] mTribeLevelBattleWinTime;
    public int[] mTribeLevelBattleWinTribe;
    public int mTribeOccupationBattleState;
    public int mTribeOccupationBattleTime;
    public int[] mTribeOccupationBattleMaxPerson;
    public int[] mTribeOccupationBattleNowPerson;
    public int mTribeOccupationBattleRemainTime;
    public int mTribeOccupationBattleOccupatioTribe;
    public string mTribeOccupationBattleOccupatioGuildName;
    public string mTribeOccupationBattleOccupatioAvatarName;
    public int mTribeOccupationBattleOccupatioTime;
    public int mTribeOccupationBattleWinTime;
    public int mTribeOccupationBattleWinTribe;
    public string mTribeOccupationBattleWinGuildName;
    public string mTribeOccupationBattleWinAvatarName;
    public int mTribeOccupationBattleRewardTime;
    /// <summary>
    /// Each raid array holds 3 × 5 × 3 = 45 cells, indexed [i, j, k] with the same bounds in all
    /// five raid arrays.
    /// </summary>
    public int[,,] mDungeonRaidState;
    public int[,,] mDungeonRaidTime;
    public int[,,] mDungeonRaidMaxPerson;
    public int[,,] mDungeonRaidNowPerson;
    public int[,,] mDungeonRaidRemainTime;
    /// <summary>
    /// Allocates every array and blanks the four name strings; mWorldNumber and the occupation
    /// scalars are left untouched.
    /// </summary>
    public void Initialize()
    {
        mEventTribeLevelExperienceUpRatioInfo = new float[4];
        mEventTribePetExperienceUpRatioInfo = new float[4];
        mEventTribeItemDropUpRatioInfo = new float[4];
        mTribeLevelBattleState = new int[6];
        mTribeLevelBattleTime = new int[6];
        mTribeLevelBattleMaxPerson = new int[6, 4];
        mTribeLevelBattleNowPerson = new int[6, 4];
        mTribeLevelBattleRemainTime = new int[6];
        mTribeLevelBattlePoint = new int[6, 4];
        mTribeLevelBattleWinTime = new int[6];
        mTribeLevelBattleWinTribe = new int[6];
        mTribeOccupationBattleMaxPerson = new int[4];
        mTribeOccupationBattleNowPerson = new int[4];
        mTribeOccupationBattleOccupatioGuildName = string.Empty;
        mTribeOccupationBattleOccupatioAvatarName = string.Empty;
        mTribeOccupationBattleWinGuildName = string.Empty;
        mTribeOccupationBattleWinAvatarName = string.Empty;
        mDungeonRaidState = new int[3, 5, 3];
        mDungeonRaidTime = new int[3, 5, 3];
        mDungeonRaidMaxPerson = new int[3, 5, 3];
        mDungeonRaidNowPerson = new int[3, 5, 3];
        mDungeonRaidRemainTime = new int[3, 5, 3];
    }
    /// <summary>
    /// Copies every group into the destination's own arrays instead of taking the source's, so
    /// later writes to one snapshot's arrays do not show up in the other. Loop bounds are
    /// hard-coded, so resizing an array in Initialize needs the matching loop here changed too.
    /// </summary>
    public void Assign(G_WORLD_INFO tG_WORLD_INFO)
    {
        mWorldNumber = tG_WORLD_INFO.mWorldNumber;
        for (int i = 0; i < 4; i++)
        {
            mEventTribeLevelExperienceUpRatioInfo[i] = tG_WORLD_INFO.mEventTribeLevelExperienceUpRatioInfo[i];
        }
        for (int i = 0; i < 4; i++)
        {
            mEventTribePetExperienceUpRatioInfo[i] = tG_WORLD_INFO.mEventTribePetExperienceUpRatioInfo[i];
        }
        for (int i = 0; i < 4; i++)
        {
            mEventTribeItemDropUpRatioInfo[i] = tG_WORLD_INFO.mEventTribeItemDropUpRatioInfo[i];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleState[i] = tG_WORLD_INFO.mTribeLevelBattleState[i];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleTime[i] = tG_WORLD_INFO.mTribeLevelBattleTime[i];
        }
        // The four columns are written out per row, matching the second dimension of 4 set in
        // Initialize; a wider array would keep its extra columns uncopied.
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleMaxPerson[i, 0] = tG_WORLD_INFO.mTribeLevelBattleMaxPerson[i, 0];
            mTribeLevelBattleMaxPerson[i, 1] = tG_WORLD_INFO.mTribeLevelBattleMaxPerson[i, 1];
            mTribeLevelBattleMaxPerson[i, 2] = tG_WORLD_INFO.mTribeLevelBattleMaxPerson[i, 2];
            mTribeLevelBattleMaxPerson[i, 3] = tG_WORLD_INFO.mTribeLevelBattleMaxPerson[i, 3];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleNowPerson[i, 0] = tG_WORLD_INFO.mTribeLevelBattleNowPerson[i, 0];
            mTribeLevelBattleNowPerson[i, 1] = tG_WORLD_INFO.mTribeLevelBattleNowPerson[i, 1];
            mTribeLevelBattleNowPerson[i, 2] = tG_WORLD_INFO.mTribeLevelBattleNowPerson[i, 2];
            mTribeLevelBattleNowPerson[i, 3] = tG_WORLD_INFO.mTribeLevelBattleNowPerson[i, 3];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleRemainTime[i] = tG_WORLD_INFO.mTribeLevelBattleRemainTime[i];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattlePoint[i, 0] = tG_WORLD_INFO.mTribeLevelBattlePoint[i, 0];
            mTribeLevelBattlePoint[i, 1] = tG_WORLD_INFO.mTribeLevelBattlePoint[i, 1];
            mTribeLevelBattlePoint[i, 2] = tG_WORLD_INFO.mTribeLevelBattlePoint[i, 2];
            mTribeLevelBattlePoint[i, 3] = tG_WORLD_INFO.mTribeLevelBattlePoint[i, 3];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleWinTime[i] = tG_WORLD_INFO.mTribeLevelBattleWinTime[i];
        }
        for (int i = 0; i < 6; i++)
        {
            mTribeLevelBattleWinTribe[i] = tG_WORLD_INFO.mTribeLevelBattleWinTribe[i];
        }
        // Occupation battle values are single scalars and strings copied directly; only its two
        // headcount arrays need loops.
        mTribeOccupationBattleState = tG_WORLD_INFO.mTribeOccupationBattleState;
        mTribeOccupationBattleTime = tG_WORLD_INFO.mTribeOccupationBattleTime;
        for (int i = 0; i < 4; i++)
        {
            mTribeOccupationBattleMaxPerson[i] = tG_WORLD_INFO.mTribeOccupationBattleMaxPerson[i];
        }
        for (int i = 0; i < 4; i++)
        {
            mTribeOccupationBattleNowPerson[i] = tG_WORLD_INFO.mTribeOccupationBattleNowPerson[i];
        }
        mTribeOccupationBattleRemainTime = tG_WORLD_INFO.mTribeOccupationBattleRemainTime;
        mTribeOccupationBattleOccupatioTribe = tG_WORLD_INFO.mTribeOccupationBattleOccupatioTribe;
        mTribeOccupationBattleOccupatioGuildName = tG_WORLD_INFO.mTribeOccupationBattleOccupatioGuildName;
        mTribeOccupationBattleOccupatioAvatarName = tG_WORLD_INFO.mTribeOccupationBattleOccupatioAvatarName;
        mTribeOccupationBattleOccupatioTime = tG_WORLD_INFO.mTribeOccupationBattleOccupatioTime;
        mTribeOccupationBattleWinTime = tG_WORLD_INFO.mTribeOccupationBattleWinTime;
        mTribeOccupationBattleWinTribe = tG_WORLD_INFO.mTribeOccupationBattleWinTribe;
        mTribeOccupationBattleWinGuildName = tG_WORLD_INFO.mTribeOccupationBattleWinGuildName;
        mTribeOccupationBattleWinAvatarName = tG_WORLD_INFO.mTribeOccupationBattleWinAvatarName;
        mTribeOccupationBattleRewardTime = tG_WORLD_INFO.mTribeOccupationBattleRewardTime;
        // The triple loop visits all 45 cells, i from 0 to 2, j from 0 to 4 and k from 0 to 2,
        // mirroring the [3, 5, 3] shape.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    mDungeonRaidState[i, j, k] = tG_WORLD_INFO.mDungeonRaidState[i, j, k];
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    mDungeonRaidTime[i, j, k] = tG_WORLD_INFO.mDungeonRaidTime[i, j, k];
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    mDungeonRaidTime[i, j, k] = tG_WORLD_INFO.mDungeonRaidTime[i, j, k];
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    mDungeonRaidMaxPerson[i, j, k] = tG_WORLD_INFO.mDungeonRaidMaxPerson[i, j, k];
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    mDungeonRaidNowPerson[i, j, k] = tG_WORLD_INFO.mDungeonRaidNowPerson[i, j, k];
                }
            }
        }
        // Remaining-time grid is the last group copied, using the same 45-cell walk as the other
        // raid arrays.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    mDungeonRaidRemainTime[i, j, k] = tG_WORLD_INFO.mDungeonRaidRemainTime[i, j, k];
                }
            }
        }
    }
}
/// <summary>
/// One item instance: index, duplication, improve and melt values, a socket count, five socket
/// values and experience. It is the element type of the equipment, weapon, inventory and trade
/// slots in G_AVATAR_INFO and is held directly by MARKET_ITEMINFO.
/// </summary>
[System.Serializable]
public struct ITEM_FACTOR
{
    public int mIndex;
    public int mDuplication;
    public int mImprove;
    public int mMelt;
    public int mSocketNumber;
    /// <summary>
    /// Always five slots after Initialize, independent of mSocketNumber; Assign copies all five
    /// whatever the count says.
    /// </summary>
    public int[] mSocketInfo;
    public int mExperience;
    /// <summary>
    /// An index of zero is the cleared state set here; the other scalars are not touched, which
    /// leaves them zero in a fresh array element.
    /// </summary>
    public void Initialize()
    {
        mIndex = 0;
        mSocketInfo = new int[5];
    }
    /// <summary>
    /// Copies socket values into this item's own array, so the destination must have been
    /// initialized and both socket arrays need at least five elements.
    /// </summary>
    public void Assign(ITEM_FACTOR tITEM_FACTOR)
    {
        mIndex = tITEM_FACTOR.mIndex;
        mDuplication = tITEM_FACTOR.mDuplication;
        mImprove = tITEM_FACTOR.mImprove;
        mMelt = tITEM_FACTOR.mMelt;
        mSocketNumber = tITEM_FACTOR.mSocketNumber;
        mSocketInfo[0] = tITEM_FACTOR.mSocketInfo[0];
        mSocketInfo[1] = tITEM_FACTOR.mSocketInfo[1];
        mSocketInfo[2] = tITEM_FACTOR.mSocketInfo[2];
        mSocketInfo[3] = tITEM_FACTOR.mSocketInfo[3];
        mSocketInfo[4] = tITEM_FACTOR.mSocketInfo[4];
        mExperience = tITEM_FACTOR.mExperience;
    }
}
/// <summary>
/// Market listing with index, state, seller, the listed item, gold and silver amounts, a period and
/// a buyer. It has no Initialize, so its strings start null and its item's socket array is whatever
/// the assigned item carries.
/// </summary>
[System.Serializable]
public struct MARKET_ITEMINFO
{
    public int mMarketInfoIndex;
    public int mState;
    public string mSeller;
    public ITEM_FACTOR mItemFactor;
    public int mGoldMoney;
    public int mSilverMoney;
    public int mPeriod;
    public string mBuyer;
    public void Assign(MARKET_ITEMINFO tMarketItemFactor)
    {
        mMarketInfoIndex = tMarketItemFactor.mMarketInfoIndex;
        mState = tMarketItemFactor.mState;
        mSeller = tMarketItemFactor.mSeller;
        // Struct assignment copies the item's fields, but its socket array is a reference, so
        // after this line both listings point at the same mSocketInfo array and a socket change
        // through one is seen through the other.
        mItemFactor = tMarketItemFactor.mItemFactor;
        mGoldMoney = tMarketItemFactor.mGoldMoney;
        mSilverMoney = tMarketItemFactor.mSilverMoney;
        mPeriod = tMarketItemFactor.mPeriod;
        mBuyer = tMarketItemFactor.mBuyer;
    }
}
/// <summary>
/// Full character record: account link, currencies, play and kill-point pairs, outlaw values,
/// appearance, stats and potions, skills, equipment, inventory, trade slots, hotkeys, quests,
/// options, cash purchase rows, friends, party and guild data.
/// </summary>
[System.Serializable]
public struct G_AVATAR_INFO
{
    public int mDeleteTime;
    public string mID;
    public string mAvatarName;
    public int mLoginTime;
    public int mAdminState;
    public int mGoldMoney;
    public float[] mLogoutInfo;
    public int[] mPlayTime;
    public int[] mKillPlayerPoint;
    public int mContributionPoint;
    public int mNotUsed;
    public int mPeaceChannelTime;
    public int mPremiumDungeonDate;
    public int mPremiumDungeonTime;
    public int mDayGoldBuyDate;
    public int[] mDayGoldAddDate;
    public int mGachaBoxInfo_1;
    public int mGachaBoxInfo_2;
    public int mGachaBoxInfo_3;
    public int mGachaBoxInfo_4;
    public int mGachaBoxInfo_5;
    public int mGachaBoxInfo_6;
    public int mHideState;
    public int mOutlawState;
    public int mOutlawPoint;
    public int mOutlawReadyState;
    public int mOutlawReadyTime;
    public int[] mTribe;
    public int mGender;
    public int mHead;
    public int mFace;
    public int mWeapon;
    public int mLevel;
    public int mExperience;
    public int mExperiencePenalty;
    public int mStatPoint;
    public int mVitality;
    public int mKi;
    public int mStrength;
    public int mWisdom;
    public int mLifePotion;
    public int mManaPotion;
    public int mStrengthPotion;
    public int mWisdomPotion;
    public int mSkillPoint;
    /// <summary>
    /// 100 rows of two ints each; Assign copies both columns of every row.
    /// </summary>
    public int[,] mSkillInfo;
    public ITEM_FACTOR[] mEquipInfo;
    public ITEM_FACTOR mWeaponInfo;
    public int mInventorySilverMoney;
    /// <summary>
    /// Copied as a plain number; Assign still walks all 300 inventory entries whatever its value,
    /// so a size of 40 does not stop entries 40 to 299 from being copied.
    /// </summary>
    public int mInventoryInfoSize;
    public ITEM_FACTOR[] mInventoryInfo;
    public int mTradeSilverMoney;
    public ITEM_FACTOR[] mTradeInfo;
    public int[] mItemHotkeyInfo;
    public int mAutoRecoveryLifeRatio;
    public int mAutoRecoveryManaRatio;
    public int[] mSkillHotkeyInfo;
    public int[] mQuestInfo;
    public int[] mCommunityOptionInfo;
    public int[] mAutoHuntInfo;
    public int[,] mBuyCashItemInfo;
    public int mPartyGatherTime;
    /// <summary>
    /// 30 friend slots; Initialize fills each with an empty string so an unused slot is empty
    /// rather than null.
    /// </summary>
    public string[] mFriendInfo;
    public string mPartyName;
    public string mUniteName;
    public int mGuildCreateTime;
    public int mGuildPermitTime;
    public string mGuildNameForPermit;
    public int mGuildEnterTime;
    public int mGuildLeaveTime;
    public string mGuildName;
    public int mGuildMarkSort;
    public int mGuildMarkColor;
    public int mGuildMemberRole;
    public string mGuildMemberCallName;
    public int mGuildFlagState;
    /// <summary>
    /// Allocates every array at its fixed size and initializes each contained item in place: 12
    /// equipment, 1 weapon, 300 inventory and 5 trade items, 318 ITEM_FACTOR values, each with its
    /// own five-int socket array. Scalar fields are not touched.
    /// </summary>
    public void Initialize()
    {
        mID = string.Empty;
        mAvatarName = string.Empty;
        mLogoutInfo = new float[7];
        mPlayTime = new int[2];
        mKillPlayerPoint = new int[2];
        mDayGoldAddDate = new int[20];
        mTribe = new int[2];
        mSkillInfo = new int[100, 2];
        mEquipInfo = new ITEM_FACTOR[12];
        for (int i = 0; i < 12; i++)
        {
            mEquipInfo[i].Initialize();
        }
        // Replaces the weapon with a default item before initializing it, so any socket array it
        // held is dropped and a new one is allocated.
        mWeaponInfo = new ITEM_FACTOR();
        mWeaponInfo.Initialize();
        mInventoryInfo = new ITEM_FACTOR[300];
        for (int i = 0; i < 300; i++)
        {
            mInventoryInfo[i].Initialize();
        }
        mTradeInfo = new ITEM_FACTOR[5];
        for (int i = 0; i < 5; i++)
        {
            mTradeInfo[i].Initialize();
        }
        mItemHotkeyInfo = new int[2];
        mSkillHotkeyInfo = new int[12];
        mQuestInfo = new int[5];
        mCommunityOptionInfo = new int[7];
        mAutoHuntInfo = new int[12];
        mBuyCashItemInfo = new int[30, 3];
        mFriendInfo = new string[30];
        for (int i = 0; i < 30; i++)
        {
            mFriendInfo[i] = string.Empty;
        }
        mPartyName = string.Empty;
        mUniteName = string.Empty;
        mGuildNameForPermit = string.Empty;
        mGuildName = string.Empty;
        mGuildMemberCallName = string.Empty;
    }
    /// <summary>
    /// Copies into the arrays this instance already owns, so Initialize must run on it first. The
    /// source's arrays must be at least as long as the loop bounds; a source with a 200-entry
    /// inventory throws IndexOutOfRangeException at index 200.
    /// </summary>
    public void Assign(G_AVATAR_INFO tG_AVATAR_INFO)
    {
        mDeleteTime = tG_AVATAR_INFO.mDeleteTime;
        mID = tG_AVATAR_INFO.mID;
        mAvatarName = tG_AVATAR_INFO.mAvatarName;
        mLoginTime = tG_AVATAR_INFO.mLoginTime;
        mAdminState = tG_AVATAR_INFO.mAdminState;
        mGoldMoney = tG_AVATAR_INFO.mGoldMoney;
        for (int i = 0; i < 7; i++)
        {
            mLogoutInfo[i] = tG_AVATAR_INFO.mLogoutInfo[i];
        }
        mPlayTime[0] = tG_AVATAR_INFO.mPlayTime[0];
        mPlayTime[1] = tG_AVATAR_INFO.mPlayTime[1];
        mKillPlayerPoint[0] = tG_AVATAR_INFO.mKillPlayerPoint[0];
        mKillPlayerPoint[1] = tG_AVATAR_INFO.mKillPlayerPoint[1];
        mContributionPoint = tG_AVATAR_INFO.mContributionPoint;
        mNotUsed = tG_AVATAR_INFO.mNotUsed;
        mPeaceChannelTime = tG_AVATAR_INFO.mPeaceChannelTime;
        mPremiumDungeonDate = tG_AVATAR_INFO.mPremiumDungeonDate;
        mPremiumDungeonTime = tG_AVATAR_INFO.mPremiumDungeonTime;
        mDayGoldBuyDate = tG_AVATAR_INFO.mDayGoldBuyDate;
        for (int i = 0; i < 20; i++)
        {
            mDayGoldAddDate[i] = tG_AVATAR_INFO.mDayGoldAddDate[i];
        }
        mGachaBoxInfo_1 = tG_AVATAR_INFO.mGachaBoxInfo_1;
        mGachaBoxInfo_2 = tG_AVATAR_INFO.mGachaBoxInfo_2;
        mGachaBoxInfo_3 = tG_AVATAR_INFO.mGachaBoxInfo_3;
        mGachaBoxInfo_4 = tG_AVATAR_INFO.mGachaBoxInfo_4;
        mGachaBoxInfo_5 = tG_AVATAR_INFO.mGachaBoxInfo_5;
        mGachaBoxInfo_6 = tG_AVATAR_INFO.mGachaBoxInfo_6;
        mHideState = tG_AVATAR_INFO.mHideState;
        mOutlawState = tG_AVATAR_INFO.mOutlawState;
        mOutlawPoint = tG_AVATAR_INFO.mOutlawPoint;
        mOutlawReadyState = tG_AVATAR_INFO.mOutlawReadyState;
        mOutlawReadyTime = tG_AVATAR_INFO.mOutlawReadyTime;
        mTribe[0] = tG_AVATAR_INFO.mTribe[0];
        mTribe[1] = tG_AVATAR_INFO.mTribe[1];
        mGender = tG_AVATAR_INFO.mGender;
        mHead = tG_AVATAR_INFO.mHead;
        mFace = tG_AVATAR_INFO.mFace;
        mWeapon = tG_AVATAR_INFO.mWeapon;
        mLevel = tG_AVATAR_INFO.mLevel;
        mExperience = tG_AVATAR_INFO.mExperience;
        mExperiencePenalty = tG_AVATAR_INFO.mExperiencePenalty;
        mStatPoint = tG_AVATAR_INFO.mStatPoint;
        mVitality = tG_AVATAR_INFO.mVitality;
        mKi = tG_AVATAR_INFO.mKi;
        mStrength = tG_AVATAR_INFO.mStrength;
        mWisdom = tG_AVATAR_INFO.mWisdom;
        mLifePotion = tG_AVATAR_INFO.mLifePotion;
        mManaPotion = tG_AVATAR_INFO.mManaPotion;
        mStrengthPotion = tG_AVATAR_INFO.mStrengthPotion;
        mWisdomPotion = tG_AVATAR_INFO.mWisdomPotion;
        mSkillPoint = tG_AVATAR_INFO.mSkillPoint;
        for (int i = 0; i < 100; i++)
        {
            mSkillInfo[i, 0] = tG_AVATAR_INFO.mSkillInfo[i, 0];
            mSkillInfo[i, 1] = tG_AVATAR_INFO.mSkillInfo[i, 1];
        }
        // Item slots go through ITEM_FACTOR.Assign, which copies socket values element by element
        // instead of sharing the source's socket arrays.
        for (int i = 0; i < 12; i++)
        {
            mEquipInfo[i].Assign(tG_AVATAR_INFO.mEquipInfo[i]);
        }
        mWeaponInfo.Assign(tG_AVATAR_INFO.mWeaponInfo);
        mInventorySilverMoney = tG_AVATAR_INFO.mInventorySilverMoney;
        mInventoryInfoSize = tG_AVATAR_INFO.mInventoryInfoSize;
        for (int i = 0; i < 300; i++)
        {
            mInventoryInfo[i].Assign(tG_AVATAR_INFO.mInventoryInfo[i]);
        }
        mTradeSilverMoney = tG_AVATAR_INFO.mTradeSilverMoney;
        for (int i = 0; i < 5; i++)
        {
            mTradeInfo[i].Assign(tG_AVATAR_INFO.mTradeInfo[i]);
        }
        for (int i = 0; i < 2; i++)
        {
            mItemHotkeyInfo[i] = tG_AVATAR_INFO.mItemHotkeyInfo[i];
        }
        mAutoRecoveryLifeRatio = tG_AVATAR_INFO.mAutoRecoveryLifeRatio;
        mAutoRecoveryManaRatio = tG_AVATAR_INFO.mAutoRecoveryManaRatio;
        for (int i = 0; i < 12; i++)
        {
            mSkillHotkeyInfo[i] = tG_AVATAR_INFO.mSkillHotkeyInfo[i];
        }
        for (int i = 0; i < 5; i++)
        {
            mQuestInfo[i] = tG_AVATAR_INFO.mQuestInfo[i];
        }
        for (int i = 0; i < 7; i++)
        {
            mCommunityOptionInfo[i] = tG_AVATAR_INFO.mCommunityOptionInfo[i];
        }
        for (int i = 0; i < 12; i++)
        {
            mAutoHuntInfo[i] = tG_AVATAR_INFO.mAutoHuntInfo[i];
        }
        // Each of the 30 purchase rows has three columns, matching the [30, 3] shape set in
        // Initialize.
        for (int i = 0; i < 30; i++)
        {
            mBuyCashItemInfo[i, 0] = tG_AVATAR_INFO.mBuyCashItemInfo[i, 0];
            mBuyCashItemInfo[i, 1] = tG_AVATAR_INFO.mBuyCashItemInfo[i, 1];
            mBuyCashItemInfo[i, 2] = tG_AVATAR_INFO.mBuyCashItemInfo[i, 2];
        }
        mPartyGatherTime = tG_AVATAR_INFO.mPartyGatherTime;
        // Friend names are copied slot by slot into the existing 30-slot array, keeping this
        // avatar's array separate from the source's.
        for (int i = 0; i < 30; i++)
        {
            mFriendInfo[i] = tG_AVATAR_INFO.mFriendInfo[i];
        }
        mPartyName = tG_AVATAR_INFO.mPartyName;
        mUniteName = tG_AVATAR_INFO.mUniteName;
        mGuildCreateTime = tG_AVATAR_INFO.mGuildCreateTime;
        mGuildPermitTime = tG_AVATAR_INFO.mGuildPermitTime;
        mGuildNameForPermit = tG_AVATAR_INFO.mGuildNameForPermit;
        mGuildEnterTime = tG_AVATAR_INFO.mGuildEnterTime;
        mGuildLeaveTime = tG_AVATAR_INFO.mGuildLeaveTime;
        mGuildName = tG_AVATAR_INFO.mGuildName;
        mGuildMarkSort = tG_AVATAR_INFO.mGuildMarkSort;
        mGuildMarkColor = tG_AVATAR_INFO.mGuildMarkColor;
        mGuildMemberRole = tG_AVATAR_INFO.mGuildMemberRole;
        mGuildMemberCallName = tG_AVATAR_INFO.mGuildMemberCallName;
        mGuildFlagState = tG_AVATAR_INFO.mGuildFlagState;
    }
}
