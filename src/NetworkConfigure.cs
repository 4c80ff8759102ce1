/// <summary>
/// Defines serializable value types for party, guild, ranking, action and per-object (avatar, NPC,
/// monster, item) data, each pairing Initialize, which allocates fixed-size arrays and sets strings
/// to string.Empty, with Assign, which copies a source value field by field. Assign writes into the
/// receiver's existing arrays instead of replacing them, so Initialize must run on the receiver
/// first, and the source must carry arrays at least as long as the sizes Initialize uses. Composite
/// types call Initialize and Assign on their nested values: G_RANK_INFO on each ranking factor, and
/// the avatar, NPC, monster and item types on their embedded G_ACTION_INFO. Because elements are
/// copied rather than array references, the receiver keeps its own arrays and never shares them
/// with the source.
/// </summary>
[System.Serializable]
public struct G_PARTY_INFO
{
	public string mPartyName;

	public string mUniteName;

	public int mMemberNum;

	public int mItemRule;

	public int mSearchRule;

	/// <summary>
	/// Holds 5 slots after Initialize; Assign reads and writes exactly indexes 0 to 4, so both
	/// sides need at least 5 elements.
	/// </summary>
	public string[] mMemberName;

	/// <summary>
	/// Only the two strings and the name array are set, so mMemberNum, mItemRule and mSearchRule
	/// keep whatever they held; on a default value they are 0, on a reused value they keep old
	/// numbers.
	/// </summary>
	public void Initialize()
	{
		mPartyName = string.Empty;
		mUniteName = string.Empty;
		mMemberName = new string[5];
		for (int i = 0; i < 5; i++)
		{
			mMemberName[i] = string.Empty;
		}
	}

	/// <summary>
	/// The parameter is a struct copy, but its mMemberName field still points at the caller's
	/// array, and the loop copies each name into this value's own array. If Initialize has not run
	/// here, mMemberName is null and the loop throws after the scalar fields were already
	/// overwritten.
	/// </summary>
	public void Assign(G_PARTY_INFO tG_PARTY_INFO)
	{
		mPartyName = tG_PARTY_INFO.mPartyName;
		mUniteName = tG_PARTY_INFO.mUniteName;
		mMemberNum = tG_PARTY_INFO.mMemberNum;
		mItemRule = tG_PARTY_INFO.mItemRule;
		mSearchRule = tG_PARTY_INFO.mSearchRule;
		for (int i = 0; i < 5; i++)
		{
			mMemberName[i] = tG_PARTY_INFO.mMemberName[i];
		}
	}
}
[System.Serializable]
public struct G_GUILD_INFO
{
	public string mGuildName;

	public int mMarkSort;

	public int mMarkColor;

	public int mTribe;

	public int mFoundation;

	public string mMaster;

	public int mGrade;

	public int mPerson;

	/// <summary>
	/// Two-slot array after Initialize; Assign copies indexes 0 and 1 only, and the same holds for
	/// mMoneySafe.
	/// </summary>
	public int[] mScore;

	public int[] mMoneySafe;

	public int mGoldSafe;

	public int mShopTime;

	public int mShopStep;

	public string mNotice;

	public int[] mDonationTimeInfo;

	public string[] mDonationNameInfo;

	public int[] mDonationSizeInfo;

	public int[] mPermitTimeInfo;

	public string[] mPermitNameInfo;

	public int[] mPermitLevelInfo;

	public string[] mMemberName;

	public int[] mMemberLevel;

	public int[] mMemberRole;

	/// <summary>
	/// Sized 50 by 10 in Initialize, one row for each of the 50 member slots, and Assign copies
	/// each row with the same index it uses for mMemberName, mMemberLevel and the other member
	/// arrays.
	/// </summary>
	public int[,] mMemberPower;

	public string[] mMemberCallName;

	public int[] mMemberLoginTime;

	public int mDelegationTime;

	public string mDelegationName;

	public int[] mSendAllianceTime;

	public string[] mSendAllianceName;

	public int[] mRecvAllianceTime;

	public string[] mRecvAllianceName;

	public string[] mAllianceName;

	public int[] mBrokenAllianceTime;

	public string[] mBrokenAllianceName;

	public int[] mSendWarTime;

	public int[] mSendWarAutoCount;

	public string[] mSendWarName;

	public int[] mRecvWarTime;

	public int[] mRecvWarAutoCount;

	public string[] mRecvWarName;

	public int[] mWarTime;

	public string[] mWarName;

	/// <summary>
	/// Sized 3 by 2, one row for each of the three war slots that mWarTime and mWarName also hold;
	/// Assign copies both columns of every row.
	/// </summary>
	public int[,] mWarPoint;

	/// <summary>
	/// Fixed sizes are 30 donation entries, 10 permit entries, 50 member entries, 2 for each
	/// alliance list, 10 broken-alliance entries and 3 for each war list. New int arrays start
	/// zero-filled, so only string arrays need loops to hold string.Empty instead of null. Scalar
	/// ints such as mGrade and mGoldSafe are not reset.
	/// </summary>
	public void Initialize()
	{
		mGuildName = string.Empty;
		mMaster = string.Empty;
		mScore = new int[2];
		mMoneySafe = new int[2];
		mNotice = string.Empty;
		mDonationTimeInfo = new int[30];
		mDonationNameInfo = new string[30];
		for (int i = 0; i < 30; i++)
		{
			mDonationNameInfo[i] = string.Empty;
		}
		mDonationSizeInfo = new int[30];
		mPermitTimeInfo = new int[10];
		mPermitNameInfo = new string[10];
		for (int i = 0; i < 10; i++)
		{
			mPermitNameInfo[i] = string.Empty;
		}
		mPermitLevelInfo = new int[10];
		mMemberName = new string[50];
		for (int i = 0; i < 50; i++)
		{
			mMemberName[i] = string.Empty;
		}
		mMemberLevel = new int[50];
		mMemberRole = new int[50];
		mMemberPower = new int[50, 10];
		mMemberCallName = new string[50];
		for (int i = 0; i < 50; i++)
		{
			mMemberCallName[i] = string.Empty;
		}
		mMemberLoginTime = new int[50];
		mDelegationName = string.Empty;
		mSendAllianceTime = new int[2];
		mSendAllianceName = new string[2];
		for (int i = 0; i < 2; i++)
		{
			mSendAllianceName[i] = string.Empty;
		}
		mRecvAllianceTime = new int[2];
		mRecvAllianceName = new string[2];
		for (int i = 0; i < 2; i++)
		{
			mRecvAllianceName[i] = string.Empty;
		}
		mAllianceName = new string[2];
		for (int i = 0; i < 2; i++)
		{
			mAllianceName[i] = string.Empty;
		}
		mBrokenAllianceTime = new int[10];
		mBrokenAllianceName = new string[10];
		for (int i = 0; i < 10; i++)
		{
			mBrokenAllianceName[i] = string.Empty;
		}
		mSendWarTime = new int[3];
		mSendWarAutoCount = new int[3];
		mSendWarName = new string[3];
		for (int i = 0; i < 3; i++)
		{
			mSendWarName[i] = string.Empty;
		}
		mRecvWarTime = new int[3];
		mRecvWarAutoCount = new int[3];
		mRecvWarName = new string[3];
		for (int i = 0; i < 3; i++)
		{
			mRecvWarName[i] = string.Empty;
		}
		mWarTime = new int[3];
		mWarName = new string[3];
		for (int i = 0; i < 3; i++)
		{
			mWarName[i] = string.Empty;
		}
		mWarPoint = new int[3, 2];
	}

	/// <summary>
	/// Every loop bound matches an Initialize size, so a source whose arrays are shorter or null
	/// throws partway, leaving fields copied before that point already overwritten. For example, a
	/// source with a 20-element mDonationTimeInfo fails at index 20, after the name, master, score
	/// and safe fields were copied.
	/// </summary>
	public void Assign(G_GUILD_INFO tG_GUILD_INFO)
	{
		mGuildName = tG_GUILD_INFO.mGuildName;
		mMarkSort = tG_GUILD_INFO.mMarkSort;
		mMarkColor = tG_GUILD_INFO.mMarkColor;
		mTribe = tG_GUILD_INFO.mTribe;
		mFoundation = tG_GUILD_INFO.mFoundation;
		mMaster = tG_GUILD_INFO.mMaster;
		mGrade = tG_GUILD_INFO.mGrade;
		mPerson = tG_GUILD_INFO.mPerson;
		mScore[0] = tG_GUILD_INFO.mScore[0];
		mScore[1] = tG_GUILD_INFO.mScore[1];
		mMoneySafe[0] = tG_GUILD_INFO.mMoneySafe[0];
		mMoneySafe[1] = tG_GUILD_INFO.mMoneySafe[1];
		mGoldSafe = tG_GUILD_INFO.mGoldSafe;
		mShopTime = tG_GUILD_INFO.mShopTime;
		mShopStep = tG_GUILD_INFO.mShopStep;
		mNotice = tG_GUILD_INFO.mNotice;
		for (int i = 0; i < 30; i++)
		{
			mDonationTimeInfo[i] = tG_GUILD_INFO.mDonationTimeInfo[i];
		}
		for (int i = 0; i < 30; i++)
		{
			mDonationNameInfo[i] = tG_GUILD_INFO.mDonationNameInfo[i];
		}
		for (int i = 0; i < 30; i++)
		{
			mDonationSizeInfo[i] = tG_GUILD_INFO.mDonationSizeInfo[i];
		}
		for (int i = 0; i < 10; i++)
		{
			mPermitTimeInfo[i] = tG_GUILD_INFO.mPermitTimeInfo[i];
		}
		for (int i = 0; i < 10; i++)
		{
			mPermitNameInfo[i] = tG_GUILD_INFO.mPermitNameInfo[i];
		}
		for (int i = 0; i < 10; i++)
		{
			mPermitLevelInfo[i] = tG_GUILD_INFO.mPermitLevelInfo[i];
		}
		for (int i = 0; i < 50; i++)
		{
			mMemberName[i] = tG_GUILD_INFO.mMemberName[i];
		}
		for (int i = 0; i < 50; i++)
		{
			mMemberLevel[i] = tG_GUILD_INFO.mMemberLevel[i];
		}
		for (int i = 0; i < 50; i++)
		{
			mMemberRole[i] = tG_GUILD_INFO.mMemberRole[i];
		}
		// The nested loop copies all 500 cells, 50 rows times 10 columns, row by row.
		for (int i = 0; i < 50; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				mMemberPower[i, j] = tG_GUILD_INFO.mMemberPower[i, j];
			}
		}
		for (int i = 0; i < 50; i++)
		{
			mMemberCallName[i] = tG_GUILD_INFO.mMemberCallName[i];
		}
		for (int i = 0; i < 50; i++)
		{
			mMemberLoginTime[i] = tG_GUILD_INFO.mMemberLoginTime[i];
		}
		mDelegationTime = tG_GUILD_INFO.mDelegationTime;
		mDelegationName = tG_GUILD_INFO.mDelegationName;
		for (int i = 0; i < 2; i++)
		{
			mSendAllianceTime[i] = tG_GUILD_INFO.mSendAllianceTime[i];
		}
		for (int i = 0; i < 2; i++)
		{
			mSendAllianceName[i] = tG_GUILD_INFO.mSendAllianceName[i];
		}
		for (int i = 0; i < 2; i++)
		{
			mRecvAllianceTime[i] = tG_GUILD_INFO.mRecvAllianceTime[i];
		}
		for (int i = 0; i < 2; i++)
		{
			mRecvAllianceName[i] = tG_GUILD_INFO.mRecvAllianceName[i];
		}
		for (int i = 0; i < 2; i++)
		{
			mAllianceName[i] = tG_GUILD_INFO.mAllianceName[i];
		}
		for (int i = 0; i < 10; i++)
		{
			mBrokenAllianceTime[i] = tG_GUILD_INFO.mBrokenAllianceTime[i];
		}
		for (int i = 0; i < 10; i++)
		{
			mBrokenAllianceName[i] = tG_GUILD_INFO.mBrokenAllianceName[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mSendWarTime[i] = tG_GUILD_INFO.mSendWarTime[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mSendWarAutoCount[i] = tG_GUILD_INFO.mSendWarAutoCount[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mSendWarName[i] = tG_GUILD_INFO.mSendWarName[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mRecvWarTime[i] = tG_GUILD_INFO.mRecvWarTime[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mRecvWarAutoCount[i] = tG_GUILD_INFO.mRecvWarAutoCount[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mRecvWarName[i] = tG_GUILD_INFO.mRecvWarName[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mWarTime[i] = tG_GUILD_INFO.mWarTime[i];
		}
		for (int i = 0; i < 3; i++)
		{
			mWarName[i] = tG_GUILD_INFO.mWarName[i];
		}
		// Copies both columns of each of the 3 war rows, 6 values in all.
		for (int i = 0; i < 3; i++)
		{
			mWarPoint[i, 0] = tG_GUILD_INFO.mWarPoint[i, 0];
			mWarPoint[i, 1] = tG_GUILD_INFO.mWarPoint[i, 1];
		}
	}
}
/// <summary>
/// Carries only scalar and string guild fields, so Assign needs no prior Initialize; Initialize
/// just replaces the two null strings with string.Empty.
/// </summary>
[System.Serializable]
public struct RANK_GUILD_INFO_FACTOR
{
	public string mGuildName;

	public int mMarkSort;

	public int mMarkColor;

	public int mTribe;

	public string mMaster;

	public int mGrade;

	public int mPerson;

	public void Initialize()
	{
		mGuildName = string.Empty;
		mMaster = string.Empty;
	}

	public void Assign(RANK_GUILD_INFO_FACTOR tRANK_GUILD_INFO_FACTOR)
	{
		mGuildName = tRANK_GUILD_INFO_FACTOR.mGuildName;
		mMarkSort = tRANK_GUILD_INFO_FACTOR.mMarkSort;
		mMarkColor = tRANK_GUILD_INFO_FACTOR.mMarkColor;
		mTribe = tRANK_GUILD_INFO_FACTOR.mTribe;
		mMaster = tRANK_GUILD_INFO_FACTOR.mMaster;
		mGrade = tRANK_GUILD_INFO_FACTOR.mGrade;
		mPerson = tRANK_GUILD_INFO_FACTOR.mPerson;
	}
}
/// <summary>
/// Like the guild factor, it has no arrays, so Assign works on a default value and Initialize only
/// sets the two strings to string.Empty.
/// </summary>
[System.Serializable]
public struct RANK_AVATAR_INFO_FACTOR
{
	public int mTribe_1;

	public int mTribe_2;

	public string mGuildName;

	public int mMarkSort;

	public int mMarkColor;

	public string mAvatarName;

	public int mLevel;

	public int mFightingPower;

	public void Initialize()
	{
		mGuildName = string.Empty;
		mAvatarName = string.Empty;
	}

	public void Assign(RANK_AVATAR_INFO_FACTOR tRANK_AVATAR_INFO_FACTOR)
	{
		mTribe_1 = tRANK_AVATAR_INFO_FACTOR.mTribe_1;
		mTribe_2 = tRANK_AVATAR_INFO_FACTOR.mTribe_2;
		mGuildName = tRANK_AVATAR_INFO_FACTOR.mGuildName;
		mMarkSort = tRANK_AVATAR_INFO_FACTOR.mMarkSort;
		mMarkColor = tRANK_AVATAR_INFO_FACTOR.mMarkColor;
		mAvatarName = tRANK_AVATAR_INFO_FACTOR.mAvatarName;
		mLevel = tRANK_AVATAR_INFO_FACTOR.mLevel;
		mFightingPower = tRANK_AVATAR_INFO_FACTOR.mFightingPower;
	}
}
/// <summary>
/// Holds five parallel tribe lists each for guild and avatar rankings, 100 guild entries and 300
/// avatar entries per tribe, for 500 and 1500 entries in all.
/// </summary>
[System.Serializable]
public struct G_RANK_INFO
{
	public int mWorldNumber;

	public RANK_GUILD_INFO_FACTOR[] mRANK_TRIBE_0_GUILD_INFO;

	public RANK_GUILD_INFO_FACTOR[] mRANK_TRIBE_1_GUILD_INFO;

	public RANK_GUILD_INFO_FACTOR[] mRANK_TRIBE_2_GUILD_INFO;

	public RANK_GUILD_INFO_FACTOR[] mRANK_TRIBE_3_GUILD_INFO;

	public RANK_GUILD_INFO_FACTOR[] mRANK_TRIBE_4_GUILD_INFO;

	public RANK_AVATAR_INFO_FACTOR[] mRANK_TRIBE_0_AVATAR_INFO;

	public RANK_AVATAR_INFO_FACTOR[] mRANK_TRIBE_1_AVATAR_INFO;

	public RANK_AVATAR_INFO_FACTOR[] mRANK_TRIBE_2_AVATAR_INFO;

	public RANK_AVATAR_INFO_FACTOR[] mRANK_TRIBE_3_AVATAR_INFO;

	public RANK_AVATAR_INFO_FACTOR[] mRANK_TRIBE_4_AVATAR_INFO;

	/// <summary>
	/// Indexing an array of structs yields the element itself, so arr[i].Initialize() updates the
	/// stored entry in place rather than a temporary copy. mWorldNumber is not reset here.
	/// </summary>
	public void Initialize()
	{
		mRANK_TRIBE_0_GUILD_INFO = new RANK_GUILD_INFO_FACTOR[100];
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_0_GUILD_INFO[i].Initialize();
		}
		mRANK_TRIBE_1_GUILD_INFO = new RANK_GUILD_INFO_FACTOR[100];
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_1_GUILD_INFO[i].Initialize();
		}
		mRANK_TRIBE_2_GUILD_INFO = new RANK_GUILD_INFO_FACTOR[100];
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_2_GUILD_INFO[i].Initialize();
		}
		mRANK_TRIBE_3_GUILD_INFO = new RANK_GUILD_INFO_FACTOR[100];
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_3_GUILD_INFO[i].Initialize();
		}
		mRANK_TRIBE_4_GUILD_INFO = new RANK_GUILD_INFO_FACTOR[100];
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_4_GUILD_INFO[i].Initialize();
		}
		mRANK_TRIBE_0_AVATAR_INFO = new RANK_AVATAR_INFO_FACTOR[300];
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_0_AVATAR_INFO[i].Initialize();
		}
		mRANK_TRIBE_1_AVATAR_INFO = new RANK_AVATAR_INFO_FACTOR[300];
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_1_AVATAR_INFO[i].Initialize();
		}
		mRANK_TRIBE_2_AVATAR_INFO = new RANK_AVATAR_INFO_FACTOR[300];
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_2_AVATAR_INFO[i].Initialize();
		}
		mRANK_TRIBE_3_AVATAR_INFO = new RANK_AVATAR_INFO_FACTOR[300];
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_3_AVATAR_INFO[i].Initialize();
		}
		mRANK_TRIBE_4_AVATAR_INFO = new RANK_AVATAR_INFO_FACTOR[300];
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_4_AVATAR_INFO[i].Initialize();
		}
	}

	/// <summary>
	/// Each entry is copied through the factor's own Assign, so this value must have been
	/// initialized and the source must have at least 100 guild and 300 avatar entries in each of
	/// the ten lists.
	/// </summary>
	public void Assign(G_RANK_INFO tG_RANK_INFO)
	{
		mWorldNumber = tG_RANK_INFO.mWorldNumber;
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_0_GUILD_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_0_GUILD_INFO[i]);
		}
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_1_GUILD_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_1_GUILD_INFO[i]);
		}
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_2_GUILD_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_2_GUILD_INFO[i]);
		}
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_3_GUILD_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_3_GUILD_INFO[i]);
		}
		for (int i = 0; i < 100; i++)
		{
			mRANK_TRIBE_4_GUILD_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_4_GUILD_INFO[i]);
		}
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_0_AVATAR_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_0_AVATAR_INFO[i]);
		}
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_1_AVATAR_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_1_AVATAR_INFO[i]);
		}
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_2_AVATAR_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_2_AVATAR_INFO[i]);
		}
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_3_AVATAR_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_3_AVATAR_INFO[i]);
		}
		for (int i = 0; i < 300; i++)
		{
			mRANK_TRIBE_4_AVATAR_INFO[i].Assign(tG_RANK_INFO.mRANK_TRIBE_4_AVATAR_INFO[i]);
		}
	}
}
/// <summary>
/// Both coordinate fields are three-element float arrays after Initialize.
/// </summary>
[System.Serializable]
public struct G_ACTION_INFO
{
	public int mIndex;

	public float mFront;

	public float[] mCoord_1;

	public float[] mCoord_2;

	public float mSpeed;

	public int mSkillIndex;

	public int mTargetObjectSort;

	public int mTargetObjectServerIndex;

	public int mTargetObjectUniqueNumber;

	/// <summary>
	/// Only mIndex and the two coordinate arrays are set; mFront, mSpeed, mSkillIndex and the
	/// target fields keep their previous values, which is why the embedding types assign default
	/// before calling this.
	/// </summary>
	public void Initialize()
	{
		mIndex = 0;
		mCoord_1 = new float[3];
		mCoord_2 = new float[3];
	}

	/// <summary>
	/// Writes three components into each existing coordinate array, so both this value and the
	/// source need arrays of at least 3 elements; a receiver that skipped Initialize throws on the
	/// first coordinate after mIndex and mFront were copied.
	/// </summary>
	public void Assign(G_ACTION_INFO tG_ACTION_INFO)
	{
		mIndex = tG_ACTION_INFO.mIndex;
		mFront = tG_ACTION_INFO.mFront;
		mCoord_1[0] = tG_ACTION_INFO.mCoord_1[0];
		mCoord_1[1] = tG_ACTION_INFO.mCoord_1[1];
		mCoord_1[2] = tG_ACTION_INFO.mCoord_1[2];
		mCoord_2[0] = tG_ACTION_INFO.mCoord_2[0];
		mCoord_2[1] = tG_ACTION_INFO.mCoord_2[1];
		mCoord_2[2] = tG_ACTION_INFO.mCoord_2[2];
		mSpeed = tG_ACTION_INFO.mSpeed;
		mSkillIndex = tG_ACTION_INFO.mSkillIndex;
		mTargetObjectSort = tG_ACTION_INFO.mTargetObjectSort;
		mTargetObjectServerIndex = tG_ACTION_INFO.mTargetObjectServerIndex;
		mTargetObjectUniqueNumber = tG_ACTION_INFO.mTargetObjectUniqueNumber;
	}
}
/// <summary>
/// Sizes after Initialize are 2 each for kill points, tribe, invincibility, divine-animal, life and
/// mana, 12 equipment slots, 13 by 2 skill-buff cells, 4 community object values and 3 community
/// coordinates.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_AVATAR
{
	public string mAvatarName;

	public int[] mKillPlayerPoint;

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

	public ITEM_FACTOR[] mEquipInfo;

	public string mPartyName;

	public string mUniteName;

	public string mGuildName;

	public int mGuildMarkSort;

	public int mGuildMarkColor;

	public int mGuildMemberRole;

	public string mGuildMemberCallName;

	public int mGuildFlagState;

	public int[] mInvincibilityState;

	public int[] mDivineAnimalState;

	public int[,] mSkillBuffInfo;

	public int[] mCommunityObjectInfo;

	public string mCommunityObjectName;

	public float[] mCommunityCoordInfo;

	public G_ACTION_INFO mG_ACTION_INFO;

	public int[] mLifeInfo;

	public int[] mManaInfo;

	/// <summary>
	/// Scalar ints such as mLevel, mHead and mGuildMarkSort are not reset here, while the embedded
	/// action info is fully reset through default before its own Initialize.
	/// </summary>
	public void Initialize()
	{
		mAvatarName = string.Empty;
		mKillPlayerPoint = new int[2];
		mTribe = new int[2];
		mEquipInfo = new ITEM_FACTOR[12];
		// Each equipment slot is initialized in place through the array element, the same pattern
		// G_RANK_INFO uses.
		for (int i = 0; i < 12; i++)
		{
			mEquipInfo[i].Initialize();
		}
		mPartyName = string.Empty;
		mUniteName = string.Empty;
		mGuildName = string.Empty;
		mGuildMemberCallName = string.Empty;
		mInvincibilityState = new int[2];
		mDivineAnimalState = new int[2];
		mSkillBuffInfo = new int[13, 2];
		mCommunityObjectInfo = new int[4];
		mCommunityObjectName = string.Empty;
		mCommunityCoordInfo = new float[3];
		// Assigning default first zeroes every action field, including mFront, mSpeed and the
		// target fields that G_ACTION_INFO.Initialize alone would leave untouched.
		mG_ACTION_INFO = default(G_ACTION_INFO);
		mG_ACTION_INFO.Initialize();
		mLifeInfo = new int[2];
		mManaInfo = new int[2];
	}

	/// <summary>
	/// Requires this value to have been initialized, since arrays, equipment slots and the embedded
	/// action info are all written in place; equipment and action info are copied through their own
	/// Assign methods.
	/// </summary>
	public void Assign(G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
	{
		mAvatarName = tG_OBJECT_FOR_AVATAR.mAvatarName;
		mKillPlayerPoint[0] = tG_OBJECT_FOR_AVATAR.mKillPlayerPoint[0];
		mKillPlayerPoint[1] = tG_OBJECT_FOR_AVATAR.mKillPlayerPoint[1];
		mHideState = tG_OBJECT_FOR_AVATAR.mHideState;
		mOutlawState = tG_OBJECT_FOR_AVATAR.mOutlawState;
		mOutlawPoint = tG_OBJECT_FOR_AVATAR.mOutlawPoint;
		mOutlawReadyState = tG_OBJECT_FOR_AVATAR.mOutlawReadyState;
		mOutlawReadyTime = tG_OBJECT_FOR_AVATAR.mOutlawReadyTime;
		mTribe[0] = tG_OBJECT_FOR_AVATAR.mTribe[0];
		mTribe[1] = tG_OBJECT_FOR_AVATAR.mTribe[1];
		mGender = tG_OBJECT_FOR_AVATAR.mGender;
		mHead = tG_OBJECT_FOR_AVATAR.mHead;
		mFace = tG_OBJECT_FOR_AVATAR.mFace;
		mWeapon = tG_OBJECT_FOR_AVATAR.mWeapon;
		mLevel = tG_OBJECT_FOR_AVATAR.mLevel;
		for (int i = 0; i < 12; i++)
		{
			mEquipInfo[i].Assign(tG_OBJECT_FOR_AVATAR.mEquipInfo[i]);
		}
		mPartyName = tG_OBJECT_FOR_AVATAR.mPartyName;
		mUniteName = tG_OBJECT_FOR_AVATAR.mUniteName;
		mGuildName = tG_OBJECT_FOR_AVATAR.mGuildName;
		mGuildMarkSort = tG_OBJECT_FOR_AVATAR.mGuildMarkSort;
		mGuildMarkColor = tG_OBJECT_FOR_AVATAR.mGuildMarkColor;
		mGuildMemberRole = tG_OBJECT_FOR_AVATAR.mGuildMemberRole;
		mGuildMemberCallName = tG_OBJECT_FOR_AVATAR.mGuildMemberCallName;
		mGuildFlagState = tG_OBJECT_FOR_AVATAR.mGuildFlagState;
		mInvincibilityState[0] = tG_OBJECT_FOR_AVATAR.mInvincibilityState[0];
		mInvincibilityState[1] = tG_OBJECT_FOR_AVATAR.mInvincibilityState[1];
		mDivineAnimalState[0] = tG_OBJECT_FOR_AVATAR.mDivineAnimalState[0];
		mDivineAnimalState[1] = tG_OBJECT_FOR_AVATAR.mDivineAnimalState[1];
		for (int i = 0; i < 11; i++)
		{
			mSkillBuffInfo[i, 0] = tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[i, 0];
			mSkillBuffInfo[i, 1] = tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[i, 1];
		}
		mCommunityObjectInfo[0] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[0];
		mCommunityObjectInfo[1] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[1];
		mCommunityObjectInfo[2] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[2];
		mCommunityObjectInfo[3] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[3];
		mCommunityObjectName = tG_OBJECT_FOR_AVATAR.mCommunityObjectName;
		mCommunityCoordInfo[0] = tG_OBJECT_FOR_AVATAR.mCommunityCoordInfo[0];
		mCommunityCoordInfo[1] = tG_OBJECT_FOR_AVATAR.mCommunityCoordInfo[1];
		mCommunityCoordInfo[2] = tG_OBJECT_FOR_AVATAR.mCommunityCoordInfo[2];
		// Inside a struct method the field refers to this value's own storage, so the nested
		// Assign updates the embedded action info directly rather than a copy.
		mG_ACTION_INFO.Assign(tG_OBJECT_FOR_AVATAR.mG_ACTION_INFO);
		mLifeInfo[0] = tG_OBJECT_FOR_AVATAR.mLifeInfo[0];
		mLifeInfo[1] = tG_OBJECT_FOR_AVATAR.mLifeInfo[1];
		mManaInfo[0] = tG_OBJECT_FOR_AVATAR.mManaInfo[0];
		mManaInfo[1] = tG_OBJECT_FOR_AVATAR.mManaInfo[1];
	}
}
/// <summary>
/// Holds only an index and action info; Initialize resets both, and Assign needs this value's
/// action coordinates to exist already.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_NPC
{
	public int mIndex;

	public G_ACTION_INFO mG_ACTION_INFO;

	public void Initialize()
	{
		mIndex = 0;
		mG_ACTION_INFO = default(G_ACTION_INFO);
		mG_ACTION_INFO.Initialize();
	}

	public void Assign(G_OBJECT_FOR_NPC tG_OBJECT_FOR_NPC)
	{
		mIndex = tG_OBJECT_FOR_NPC.mIndex;
		mG_ACTION_INFO.Assign(tG_OBJECT_FOR_NPC.mG_ACTION_INFO);
	}
}
/// <summary>
/// Invincibility and life are two-element arrays copied index by index, so the receiver must have
/// been initialized before Assign.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_MONSTER
{
	public int mIndex;

	public int[] mInvincibilityState;

	public G_ACTION_INFO mG_ACTION_INFO;

	public int[] mLifeInfo;

	public void Initialize()
	{
		mIndex = 0;
		mInvincibilityState = new int[2];
		mG_ACTION_INFO = default(G_ACTION_INFO);
		mG_ACTION_INFO.Initialize();
		mLifeInfo = new int[2];
	}

	public void Assign(G_OBJECT_FOR_MONSTER tG_OBJECT_FOR_MONSTER)
	{
		mIndex = tG_OBJECT_FOR_MONSTER.mIndex;
		mInvincibilityState[0] = tG_OBJECT_FOR_MONSTER.mInvincibilityState[0];
		mInvincibilityState[1] = tG_OBJECT_FOR_MONSTER.mInvincibilityState[1];
		mG_ACTION_INFO.Assign(tG_OBJECT_FOR_MONSTER.mG_ACTION_INFO);
		mLifeInfo[0] = tG_OBJECT_FOR_MONSTER.mLifeInfo[0];
		mLifeInfo[1] = tG_OBJECT_FOR_MONSTER.mLifeInfo[1];
	}
}
/// <summary>
/// Bundles an item, its owner type and name, and action info; Initialize resets the item and action
/// info to default before calling their own Initialize.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_ITEM
{
	public ITEM_FACTOR mITEM_FACTOR;

	public int mOwnerType;

	public string mOwnerName;

	public G_ACTION_INFO mG_ACTION_INFO;

	public void Initialize()
	{
		mITEM_FACTOR = default(ITEM_FACTOR);
		mITEM_FACTOR.Initialize();
		mOwnerName = string.Empty;
		mG_ACTION_INFO = default(G_ACTION_INFO);
		mG_ACTION_INFO.Initialize();
	}

	public void Assign(G_OBJECT_FOR_ITEM tG_OBJECT_FOR_ITEM)
	{
		// The item is copied first through its own Assign, then the owner fields, then the action
		// info, so an exception in a later step leaves the earlier ones already updated.
		mITEM_FACTOR.Assign(tG_OBJECT_FOR_ITEM.mITEM_FACTOR);
		mOwnerType = tG_OBJECT_FOR_ITEM.mOwnerType;
		mOwnerName = tG_OBJECT_FOR_ITEM.mOwnerName;
		mG_ACTION_INFO.Assign(tG_OBJECT_FOR_ITEM.mG_ACTION_INFO);
	}
}
