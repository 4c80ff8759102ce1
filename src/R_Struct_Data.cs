/// <summary>
/// Plain data records for game tables: level, item, skill, NPC, monster, quest, portal, ban-word,
/// gold shop, guild shop and recipe entries. Where a record has array fields, Initialize allocates
/// each one with a length taken from an EITEM_INFO_INDEX member cast to int, and fills string
/// arrays with empty strings. A default or freshly declared value therefore has null arrays until
/// Initialize runs. Most Initialize methods reset only some scalar fields, and the rest keep
/// whatever they held. Every record is a struct except BANWORDS_DATA, so copying a struct copies
/// its array references and both copies then share the same array contents.
/// </summary>
public struct LEVEL_DATA
{
    public int mIndex;
    public int mLife;
    public int mMana;
    public int mAttackPower;
    public int mDefensePower;
    public int mAttackSuccess;
    public int mAttackBlock;
    public int mElementAttackPower;
    public int mElementDefensePower;
    public int mLevelUpExperience;
    public int mLevelUpSkillPoint;

    /// <summary>
    /// Resets only mIndex, so every stat field keeps its previous value. Because this is a struct,
    /// calling Initialize on a copy leaves the original untouched.
    /// </summary>
    public void Initialize()
    {
        this.mIndex = 0;
    }
};

public struct ITEM_DATA
{
    public int mIndex;
    public string mName;
	/// <summary>
	/// Null on a default ITEM_DATA; Initialize makes it ten empty strings, indexed 0 to 9.
	/// </summary>
	public string[] mDescription;
	public int[] mTypeInfo;
	public int m2DDataNumber;
	public int m3DDataNumber;
	public int mLevel;
    public int mUpgradeLevel;
    public int mUpgradeIndex;
    public int mCheckMonsterDrop;
    public int mCheckLock;
    public int mCheckImprove;
    public int mCheckMelt;
    public int mRecipeType;
    public int[] mEquipInfo;
    public int mBuyCost;
    public int mSellCost;
    public int mVitality;
    public int mKi;
    public int mStrength;
    public int mWisdom;
    public int mAttackPower;
    public int mDefensePower;
    public int mAttackSuccess;
    public int mAttackBlock;
    public int mElementAttackPower;
    public int mElementDefensePower;
    public int mCritical;
    public int[] mPotionType;
    public int mGainSkillNumber;

    /// <summary>
    /// Clears the name and description and allocates the three arrays, all zero-filled. The numeric
    /// fields from m2DDataNumber through mGainSkillNumber are not touched, so a reused value keeps
    /// its old costs and stats.
    /// </summary>
    public void Initialize()
    {
        mIndex = 0;
        mName = string.Empty;
        mDescription = new string[10];
        // Fills all ten slots with string.Empty so that no slot is null when a reader calls string
        // members on it.
        for (int i = 0; i < 10; i++)
        {
            mDescription[i] = string.Empty;
        }
        // An index at or past the EITEM_INFO_INDEX bound used here throws
        // IndexOutOfRangeException, so readers must keep indices below that member's int value.
        mTypeInfo = new int[(int)EITEM_INFO_INDEX.INDEX_TYPE_MAX];
        mEquipInfo = new int[(int)EITEM_INFO_INDEX.INDEX_EQUIP_COUNT];
        mPotionType = new int[(int)EITEM_INFO_INDEX.INDEX_POTION_TYPE_MAX];
    }
};

/// <summary>
/// Most growth arrays below share the INDEX_LIFE_MANA_LEVEL_UP_MAX bound once initialized, so an
/// index that is valid in one of them is valid in all of them.
/// </summary>
public struct SKILL_DATA
{
    //---------------------------------------------------------
	public int mIndex;
	public string mName;
	public string[] mDescription;
	public int[] mTypeInfo;
	public int m2DDataNumber;
	
	public int[] mTribeInfo;
	public int mNeedLearnPoint;
	public int mMaxUpgradePoint;
	public int mRadius;
	
	public int[] mMana;
    /// <summary>
    /// Rectangular array indexed [row, column]: its Length is the product of both bounds, and each
    /// dimension's size comes from GetLength(0) or GetLength(1).
    /// </summary>
    public int[,] mRecoverInfo;
    public int[] mFastRunSpeed;
    public int[] mStunAttack;
    public int[] mStunDefense;
	/// <summary>
	/// Rectangular array whose first dimension uses INDEX_CRITICAL_UP_MAX and whose second uses
	/// INDEX_ATTACK_SPEED_MAX.
	/// </summary>
	public int[,] mAttackInfo;
	
	public int[] mBuffTime;
	public int[] mChargingDamageUp;
	public int[] mAttackPowerUp;
	public int[] mDefensePowerUp;
	public int[] mAttackSuccessUp;
	public int[] mAttackBlockUp;
	public int[] mElementAttackPowerUp;
	public int[] mElementDefensePowerUp;
	public int[] mCriticalUp;
	public int[] mMoveSpeedUp;
	public int[] mShieldLifeUp;
	public int[] mDestroyShieldUp;
    //---------------------------------------------------------

    public void Initialize()
    {
        mIndex = 0;
        mName = string.Empty;
        mDescription = new string[10];
        for (int i = 0; i < 10; i++)
        {
            mDescription[i] = string.Empty;
        }
        mTypeInfo = new int[(int)EITEM_INFO_INDEX.INDEX_TYPE_MAX];
        mTribeInfo = new int[(int)EITEM_INFO_INDEX.INDEX_TRIBE_MAX];
        mMana = new int[(int)EITEM_INFO_INDEX.INDEX_CHARGING_DAMAGE_UP_MAX];
        // Both dimensions start zero-filled, so no per-element loop is needed for the int arrays,
        // unlike the string description slots.
        mRecoverInfo = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX, (int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_PLUS_MUL_SLASSH_MAX];
        mFastRunSpeed = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mStunAttack = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mStunDefense = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mAttackInfo = new int[(int)EITEM_INFO_INDEX.INDEX_CRITICAL_UP_MAX, (int)EITEM_INFO_INDEX.INDEX_ATTACK_SPEED_MAX];
        mBuffTime = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mChargingDamageUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mAttackPowerUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mDefensePowerUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mAttackSuccessUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mAttackBlockUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mElementAttackPowerUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mElementDefensePowerUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mCriticalUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mMoveSpeedUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mShieldLifeUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
        mDestroyShieldUp = new int[(int)EITEM_INFO_INDEX.INDEX_LIFE_MANA_LEVEL_UP_MAX];
    }
};

public struct NPC_DATA
{
	public int mIndex;
	public string mName;
	/// <summary>
	/// A 5 by 5 grid of strings once initialized; both indices must be in 0 to 4.
	/// </summary>
	public string[,] mChatInfo;
	public int mTribe;
	public int m2DDataNumber;
	public int m3DDataNumber;
	public int[] mSize;

    public void Initialize()
    {
        mIndex = 0;
        mName = string.Empty;
        // All 25 cells are set to string.Empty by the nested loops, so no cell is null.
        mChatInfo = new string[5, 5];
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                mChatInfo[i, j] = string.Empty;
            }
        }
         // Only mIndex, mName, mChatInfo and mSize are set here; mTribe and the data numbers keep
         // prior values.
         mSize = new int[(int)EITEM_INFO_INDEX.INDEX_SIZE_MAX];
    }
};

//////////////////////////////////////////////////////////////
// Monster Data

public struct MONSTER_DATA
{
	public int mIndex;
	public string mName;
    /// <summary>
    /// Holds exactly two strings after Initialize, indexed 0 and 1.
    /// </summary>
    public string[] mChatInfo;
    public int[] mTypeInfo;
    public int m3DDataNumber;
    
    public int[] mSizeInfo;
    public int[] mSpeedInfo;
    public int[] mFrameInfo;
    public int mTotalHitNum;
    public int[] mHitFrameInfo;

    public int mHaveSkillState;
    public int mSkillHitFrame;
    public int[] mBulletInfo;
    public int[] mSummonTime;
    public int mItemLevel;
    public int mFightLevel;
    public int mLevelExperience;
    public int mPetExperience;
    public int[] mRadiusInfo;
    public int[] mFollowInfo;

    public int mLife;
    public int mAttackPower;
    public int mDefensePower;
    public int mAttackSuccess;
    public int mAttackBlock;
    public int mElementAttackPower;
    public int mElementDefensePower;
 
    public int mCritical;
    public int[] mDropMoneyItemInfo;
    public int[] mDropEquipItemInfo;
    public int[] mDropExtraItemInfo;

    /// <summary>
    /// Allocates every array field and clears the name and chat lines, but none of the int stat
    /// fields such as mLife or mItemLevel, which keep prior values.
    /// </summary>
    public void Initialize()
    {
        mIndex = 0;
        mName = string.Empty;
        mChatInfo = new string[2];
        for (int i = 0; i < 2; i++)
        {
            mChatInfo[i] = string.Empty ;
        }
        mTypeInfo = new int[(int)EITEM_INFO_INDEX.INDEX_MONSTER_TYPE_INFO_MAX];
        mSizeInfo = new int[(int)EITEM_INFO_INDEX.INDEX_MONSTER_SIZE_INFO_MAX];
        mSpeedInfo = new int[(int)EITEM_INFO_INDEX.INDEX_MONSTER_SPEED_INFO_MAX];
        mFrameInfo = new int[(int)EITEM_INFO_INDEX.INDEX_MONSTER_FRAME_INFO_MAX];
        mHitFrameInfo = new int[(int)EITEM_INFO_INDEX.INDEX_MONSTER_HIT_FRAME_INFO_MAX];
        mBulletInfo = new int[(int)EITEM_INFO_INDEX.INDEX_BULLET_INFO_MAX];
        mSummonTime = new int[(int)EITEM_INFO_INDEX.INDEX_SUMMON_DESPAWN_TIME_MAX];
        mRadiusInfo = new int[(int)EITEM_INFO_INDEX.INDEX_DETECT_FIT_RADIUS_MAX];
        mFollowInfo = new int[(int)EITEM_INFO_INDEX.INDEX_FOLLOW_MONSTER_INDEX_LEVEL_MAX];

        // Each drop array has its own bound, so an index valid for one drop array may be out of
        // range for another.
        mDropMoneyItemInfo = new int[(int)EITEM_INFO_INDEX.INDEX_DROP_MAX];
        mDropEquipItemInfo = new int[(int)EITEM_INFO_INDEX.INDEX_DROP_EQUIP_MAX];
        mDropExtraItemInfo = new int[(int)EITEM_INFO_INDEX.INDEX_DROP_EXTRA_MAX];
    }
};
//////////////////////////////////////////////////////////////
// Quest Data
public struct QUEST_DATA
{
	public int mIndex;
	public string mSubject;
	public int mStep;
	public int mTribe;
	public int mLevel;
	public int mType;
	public int[] mSummonInfo;
	public int[] mSolution;
	public int[,] mReward;
	public int mStartNPCNumber;
	public int mStartNPCZoneNumber;
	public int mProcessNPCNumber;
	public int mProcessNPCZoneNumber;
	public int mEndNPCNumber;
	public int mEndNPCZoneNumber;
	public string[] mStartSpeech;
	public string[] mProcessSpeech;
	public string[] mSuccessSpeech;
	public string[] mCallSpeech;

    /// <summary>
    /// Scalars other than mIndex and mSubject, such as mStep, mTribe and the NPC numbers, are left
    /// as they were.
    /// </summary>
    public void Initialize()
    {
        this.mIndex = 0;
        this.mSubject = string.Empty;
        this.mSummonInfo = new int[(int)EITEM_INFO_INDEX.INDEX_QUEST_SUMMON_INFO_MAX];
        this.mSolution = new int[(int)EITEM_INFO_INDEX.INDEX_QUEST_SOLUTION_MAX];
        // Zero-filled rectangular array sized [INDEX_QUEST_REWARD_DATA_MAX,
        // INDEX_QUEST_REWARD_MAX].
        this.mReward = new int[(int)EITEM_INFO_INDEX.INDEX_QUEST_REWARD_DATA_MAX, (int)EITEM_INFO_INDEX.INDEX_QUEST_REWARD_MAX];
        this.mStartSpeech = new string[(int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX];
        // The four speech arrays share one length, and each loop fills its own array so that none
        // of them keeps a null slot.
        for (int i = 0; i < (int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX; i++)
        {
            this.mStartSpeech[i] = string.Empty;
        }
        this.mProcessSpeech = new string[(int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX];
        for (int i=0; i < (int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX; i++)
        {
            this.mProcessSpeech[i] = string.Empty;
        }
        this.mSuccessSpeech = new string[(int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX];
        for (int i=0; i < (int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX; i++)
        {
            this.mSuccessSpeech[i] = string.Empty;
        }
        this.mCallSpeech = new string[(int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX];
        for (int i=0; i <(int)EITEM_INFO_INDEX.INDEX_QUEST_SPEECH_MAX; i++)
        {
            this.mCallSpeech[i] = string.Empty;
        }
    }
};
//////////////////////////////////////////////////////////////
public struct PORTAL_DATA
{
	public int mIndex;
	public float mPos_X;
	public float mPos_Y;
	public float mPos_Z;
	public float mAngle;
	public int mToZoneIndex;
	public int mToZonePortalIndex;
	public int mLimitLevel;
	public int mMinimapIcon;
	public string mDesc;

    /// <summary>
    /// Resets only mIndex and mDesc; position, angle, destination zone and portal, level limit and
    /// icon keep prior values.
    /// </summary>
    public void Initialize()
    {
        this.mIndex = 0;
        this.mDesc = string.Empty;
    }
};
//////////////////////////////////////////////////////////////
public class BANWORDS_DATA
{
    public int mIndex;
    public string mLanguageType;
    public string mBadWords;
    public string mChangeWords;

    /// <summary>
    /// Leaves every string null; Initialize must run before string members are called. As a class,
    /// instances are shared by reference, unlike the structs here.
    /// </summary>
    public BANWORDS_DATA()
    {
    }

    public void Initialize()
    {
        this.mIndex = 0;
        this.mLanguageType = string.Empty;
        this.mBadWords = string.Empty;
        this.mChangeWords = string.Empty;
    }
};
//////////////////////////////////////////////////////////////
public struct GOLD_SHOP_DATA
{
    public int mShopIndex;
    public int mBuyCost;
    public string mDescription;

    public void Initialize()
    {
        // Resets all three fields, so the result is a fully blank record.
        this.mShopIndex = 0;
        this.mBuyCost = 0;
        this.mDescription = string.Empty;
    }
};
//////////////////////////////////////////////////////////////
public struct GUILD_SHOP_DATA
{
    public int mShopIndex;
    public string mName;
    public int m2DDataNumber;
    public int mShopType;
    public int mItemIndex;
    public int mBuyCount;
    public int mBuyCostType;
    public int mBuyCost;
    public int mBuyDateType;
    public int mBuyDateCount;
    public string mDescription;

    public void Initialize()
    {
        // Every field is assigned, so Initialize yields a fully blank record regardless of prior
        // contents.
        this.mShopIndex = 0;
        this.mName = string.Empty;
        this.m2DDataNumber = 0;
        this.mShopType = 0;
        this.mItemIndex = 0;
        this.mBuyCount = 0;
        this.mBuyCostType = 0;
        this.mBuyCost = 0;
        this.mBuyDateType = 0;
        this.mBuyDateCount = 0;
        this.mDescription = string.Empty;
    }
};

//////////////////////////////////////////////////////////////
public struct RECIPE_INFO
{
    public int mIndex;
    public string mRef;
    public int[] mRecipeRes;
    public int[] mRecipeResCount;
    public int mRate;
    public int mItemIndex;   

    /// <summary>
    /// mRef is not assigned here, so it stays null on a default value and keeps its old text on a
    /// reused one.
    /// </summary>
    public void Initialize()
    {
        this.mIndex = 0;
        // Both arrays use the INDEX_RECIPE_MAX bound, so any index valid in mRecipeRes is valid in
        // mRecipeResCount.
        this.mRecipeRes = new int[(int)EITEM_INFO_INDEX.INDEX_RECIPE_MAX];
        this.mRecipeResCount = new int[(int)EITEM_INFO_INDEX.INDEX_RECIPE_MAX];
        this.mRate = 0;
        this.mItemIndex = 0;
    }
};
