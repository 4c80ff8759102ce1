/*
 * Unpacks one avatar record from the receive buffer mRecvBuffer_1 into slot tAvatarInfoIndex of
 * mG_AVATAR_INFO_FOR_PACKET. The record is a fixed, byte-packed sequence of 4-byte ints and floats
 * and fixed-width code page 949 text fields, read in exactly the order they sit in the buffer. The
 * single method keeps one running offset, advances it field by field, writes each decoded value
 * into the record, and returns the offset just past the record so the caller can keep reading the
 * same buffer. Besides those two class fields, it uses only the S04_UTILITY_OBJECT singleton,
 * which finishes each decoded string.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// The record always has the same length: summing every read below gives 16501 bytes, so the
	/// result is tRecvDataIndex + 16501. Every array inside the target record (mLogoutInfo,
	/// mSkillInfo, mEquipInfo with each mSocketInfo, mInventoryInfo, and the rest) must already be
	/// allocated with at least the lengths the loops use. Otherwise indexing throws partway
	/// through, and the record is left half-filled.
	/// </summary>
	int PACKET_TO_G_AVATAR_INFO( int tRecvDataIndex, int tAvatarInfoIndex )
	{
		// Shared counter for every loop below; each loop resets it, so no value carries from one
		// block to the next.
		int i;

		//int
		byte[] tByte4 = new byte[4];

		//char
		byte[] tByte21 = new byte[21];
        // Scratch buffers, one per field width (4, 21 and 101 bytes), reused for every field of
        // that width. Each Array.Copy fills the whole buffer, so no bytes from a previous field
        // survive into the next decode.
        byte[] tByte101 = new byte[101];

        //int
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// BitConverter reads in the host machine's byte order, so the sender's byte order must
		// match the platform this runs on.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mDeleteTime = BitConverter.ToInt32(tByte4, 0);
		// Every read is paired with an advance of exactly the bytes it consumed. Changing any one
		// width or dropping any one advance shifts every later field and silently corrupts the
		// rest of the record.
		tRecvDataIndex += 4;

		//char
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte101, 0, 101);
		// All 101 bytes are decoded, including whatever follows the text inside the slot. The
		// decoded string goes through GET_VALID_STRING, and that result is what gets stored.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mID = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte101, 0, tByte101.Length));
        // Relative to the start of the record, the offset is now 4 + 101 = 105.
        tRecvDataIndex += 101;

        //char
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
		// Same decode path as mID, but the field is 21 bytes wide.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
		// The offset is now 126, which is not a multiple of 4. The ints that follow therefore sit
		// at unaligned positions, and the layout has no padding between fields.
		tRecvDataIndex += 21;

        //int
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// Three consecutive ints (login time, admin state, gold money) take the offset from 126 to
		// 138.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mLoginTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mAdminState = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGoldMoney = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;

        //float
        for ( i = 0; i < 7; ++i )
        {
            // Seven 4-byte values are decoded as floats with ToSingle, not as ints, so mLogoutInfo
            // needs at least 7 slots. These 28 bytes bring the offset to 166.
            Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
            mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mLogoutInfo[i] = BitConverter.ToSingle(tByte4, 0);
            tRecvDataIndex += 4;
        }
        
		//int
        Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// From here through mDayGoldBuyDate there are ten ints (two play-time slots, two
		// kill-point slots and six single values), 40 bytes in all, ending at offset 206.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPlayTime[0] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPlayTime[1] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mKillPlayerPoint[0] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mKillPlayerPoint[1] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mContributionPoint = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// This value is still read and stored. Its 4 bytes must be consumed either way, or every
		// later field would be read 4 bytes early.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mNotUsed = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPeaceChannelTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPremiumDungeonDate = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPremiumDungeonTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mDayGoldBuyDate = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		for ( i = 0; i < 20; ++i )
		{
			// Twenty ints fill mDayGoldAddDate, 80 bytes in all, moving the offset from 206 to
			// 286.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mDayGoldAddDate[i] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// Six gacha ints run to offset 310, and the five hide and outlaw ints after them run to
		// 330.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGachaBoxInfo_1 = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGachaBoxInfo_2 = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGachaBoxInfo_3 = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGachaBoxInfo_4 = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGachaBoxInfo_5 = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGachaBoxInfo_6 = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mHideState = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mOutlawState = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mOutlawPoint = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mOutlawReadyState = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mOutlawReadyTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// Two tribe slots plus seventeen single ints through mSkillPoint make 19 ints, 76 bytes in
		// all, ending at offset 406.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTribe[0] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTribe[1] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGender = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mHead = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mFace = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeapon = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mLevel = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mExperience = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mExperiencePenalty = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mStatPoint = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mVitality = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mKi = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mStrength = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWisdom = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mLifePotion = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mManaPotion = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mStrengthPotion = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWisdomPotion = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mSkillPoint = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		for (i = 0; i < 100; ++i)
		{
			// Skill data arrives as 100 pairs in row order: entry i's two ints are adjacent.
			// mSkillInfo must be at least [100, 2]. These 800 bytes take the offset from 406 to
			// 1206.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mSkillInfo[i, 0] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mSkillInfo[i, 1] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		for (i = 0; i < 12; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Each equipment slot is 11 ints (44 bytes) in this order: index, duplication,
			// improve, melt, socket number, five socket values, experience. Twelve slots take 528
			// bytes, from 1206 to 1734. The same 44-byte item layout is repeated below for the
			// weapon, the inventory and the trade slots.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mIndex = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mDuplication = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mImprove = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mMelt = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// The socket count does not limit the reads that follow. All five socket values are
			// always read, whatever number arrives here.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mSocketNumber = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Each mEquipInfo element's mSocketInfo array must already hold at least 5 entries.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mSocketInfo[0] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mSocketInfo[1] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mSocketInfo[2] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mSocketInfo[3] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mSocketInfo[4] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mEquipInfo[i].mExperience = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		//weapon
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// The weapon is one more 44-byte item block, in the same field order as an equipment slot,
		// ending at offset 1778.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mIndex = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mDuplication = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mImprove = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mMelt = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mSocketNumber = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mSocketInfo[0] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mSocketInfo[1] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mSocketInfo[2] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mSocketInfo[3] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mSocketInfo[4] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mWeaponInfo.mExperience = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		//sliver
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// Together with the next int, this moves the offset from 1778 to 1786.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventorySilverMoney = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// This value is stored but does not control the loop below. The loop always reads 300
		// inventory entries, so all 300 slots occupy space in the buffer whatever this value is.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfoSize = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		for (i = 0; i < 300; ++i)
		{
			// 300 item blocks of 44 bytes each make 13200 bytes, most of the record, moving the
			// offset from 1786 to 14986.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mIndex = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mDuplication = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mImprove = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mMelt = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mSocketNumber = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mSocketInfo[0] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mSocketInfo[1] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mSocketInfo[2] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mSocketInfo[3] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mSocketInfo[4] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mInventoryInfo[i].mExperience = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// Brings the offset to 14990, where the trade item blocks begin.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeSilverMoney = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;

		for (i = 0; i < 5; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Five trade item blocks of 44 bytes each make 220 bytes, ending at offset 15210.
			// mTradeInfo and each of its mSocketInfo arrays must be allocated to these sizes.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mIndex = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mDuplication = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mImprove = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mMelt = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mSocketNumber = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mSocketInfo[0] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mSocketInfo[1] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mSocketInfo[2] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mSocketInfo[3] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mSocketInfo[4] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mTradeInfo[i].mExperience = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// Two item hotkeys and two recovery ratios follow. The ratios are read as ints, not
		// floats. These 16 bytes end at offset 15226.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mItemHotkeyInfo[0] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mItemHotkeyInfo[1] = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mAutoRecoveryLifeRatio = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mAutoRecoveryManaRatio = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		for (i = 0; i < 12; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Twelve skill hotkey ints, 48 bytes, take the offset to 15274.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mSkillHotkeyInfo[i] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		for (i = 0; i < 5; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Five quest ints, 20 bytes, take the offset to 15294.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mQuestInfo[i] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		for (i = 0; i < 7; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Seven community option ints, 28 bytes, take the offset to 15322.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mCommunityOptionInfo[i] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		for (i = 0; i < 12; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Twelve auto-hunt ints, 48 bytes, take the offset to 15370.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mAutoHuntInfo[i] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}
		//shop
		for (i = 0; i < 30; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			// Thirty rows of three adjacent ints, so mBuyCashItemInfo must be at least [30, 3].
			// These 360 bytes end at offset 15730.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mBuyCashItemInfo[i, 0] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mBuyCashItemInfo[i, 1] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mBuyCashItemInfo[i, 2] = BitConverter.ToInt32(tByte4, 0);
			tRecvDataIndex += 4;
		}

		//party
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// One int, taking the offset to 15734.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPartyGatherTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		for  (i=0; i<30; ++i)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
			// Thirty fixed 21-byte name slots, each decoded on its own from a fresh copy into
			// tByte21. These 630 bytes end at offset 16364.
			mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mFriendInfo[i] = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
			tRecvDataIndex += 21;
		}
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
		// Two more 21-byte names follow, the party name and then the unite name, ending at offset
		// 16406.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mPartyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
		tRecvDataIndex += 21;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mUniteName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
		tRecvDataIndex += 21;

		//guild
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// The guild section mixes ints with 21-byte names, so the order below must match the
		// buffer exactly. Two time ints bring the offset to 16414.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildCreateTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildPermitTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
		// This 21-byte name sits between the two pairs of guild time ints and ends at offset
		// 16435.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildNameForPermit = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
		tRecvDataIndex += 21;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// The enter and leave time ints bring the offset to 16443.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildEnterTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildLeaveTime = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
		// The guild name ends at offset 16464. The three ints after it end at 16476.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
		tRecvDataIndex += 21;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildMarkSort = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildMarkColor = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildMemberRole = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte21, 0, 21);
		// The last text field, ending at offset 16497.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildMemberCallName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding( 949 ).GetString(tByte21, 0, tByte21.Length));
		tRecvDataIndex += 21;


		Array.Copy(mRecvBuffer_1, tRecvDataIndex, tByte4, 0, 4);
		// The final 4 bytes of the record, ending at relative offset 16501.
		mG_AVATAR_INFO_FOR_PACKET[tAvatarInfoIndex].mGuildFlagState = BitConverter.ToInt32(tByte4, 0);
		tRecvDataIndex += 4;

		// The result is an absolute position in mRecvBuffer_1, not a length. A record that starts
		// at offset 10 returns 16511, and subtracting the starting offset gives the fixed 16501.
		return tRecvDataIndex;
	}
}
