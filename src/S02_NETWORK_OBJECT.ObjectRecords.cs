/*
 * Decodes fixed-layout avatar, NPC and monster records from the shared receive buffer
 * mRecvBuffer_1 into three per-kind scratch objects. Each method starts at the byte offset it is
 * given and reads fields strictly in wire order, with no length prefixes or padding. It returns
 * the offset just past the last byte it consumed, so a caller can decode records back to back by
 * passing each result into the next call. Integers and floats are four bytes read in host byte
 * order, and text fields are fixed 21-byte slots decoded with code page 949. The scratch objects
 * are overwritten in place, so after a call they hold the most recently decoded record.
 */
using UnityEngine;
using System;
using System.Text;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Consumes exactly 926 bytes: a 21-byte name (21), 14 status ints (56), 12 equipment slots of
	/// 11 ints each (528), the affiliation block (100), two 8-byte state pairs (16), 11 buff pairs
	/// (88), a block of four ints, a text and three floats (49), the action info (52) and four
	/// life/mana ints (16). Called with 100, it returns 1026. The buffer must hold all 926 bytes
	/// from the start offset. Otherwise Array.Copy throws partway through, and the record keeps its
	/// earlier fields updated and its later ones unchanged.
	/// </summary>
	int PACKET_TO_G_OBJECT_FOR_AVATAR(int tRecvDataIndex)
	{
		Int32	i;
		// Four-byte staging area reused for every int and float read. Each copy fully overwrites
		// it, so no bytes carry over from one field to the next.
		byte[] 	tmpInt = new byte[4];
		// Staging area for the 21-byte text slots. Every string read copies all 21 bytes, so text
		// left by an earlier, longer field cannot leak into a later one.
		byte[] 	tmpByte = new byte[21];

		//:: 캐릭터 이름.
		{
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpByte, 0, 21);
			// The whole 21-byte slot is decoded, not just the part before the first zero byte, so
			// GET_VALID_STRING receives the raw decoded text of the full slot.
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tmpByte, 0, tmpByte.Length));
			// The offset always advances by the full slot width, whatever the text length, so the
			// ints that follow stay at fixed positions.
			tRecvDataIndex += 21;
		}

		//:: 유저 스테이터스 정보
		{
			// Every numeric field repeats three steps: copy four bytes, convert them, advance by
			// four. A missing or doubled advance shifts every later field and the returned offset.
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mKillPlayerPoint[0] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mKillPlayerPoint[1] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mHideState = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawState = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawPoint = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawReadyState = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mOutlawReadyTime = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mTribe[0] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mTribe[1] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGender = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mHead = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mFace = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mWeapon = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_AVATAR_FOR_PACKET.mLevel = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;

			// Each of the twelve equipment slots is 44 bytes (11 ints), in this order: index,
			// duplication, improve, melt, socket number, five socket values, experience. Slot 3
			// therefore starts 132 bytes after slot 0. mEquipInfo needs at least 12 entries, and
			// each needs a SocketInfo array of at least five.
			for(i = 0; i < 12; i++)
			{
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mIndex	     = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mDuplication   = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mImprove       = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mMelt          = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketNumber  = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				// All five socket values are read every time. The mSocketNumber value read just
				// above does not change how many bytes are consumed.
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[0] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[1] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[2] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[3] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mSocketInfo[4] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mEquipInfo[i].mExperience    = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
			}

			//:: 캐릭터 소속 단체/연합/길드 정보
			{
				// Three 21-byte names follow one another directly and take up 63 bytes before the
				// guild mark ints. The whole block is 100 bytes: four texts and four ints.
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpByte, 0, 21);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mPartyName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tmpByte, 0, tmpByte.Length));
				tRecvDataIndex += 21;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpByte, 0, 21);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mUniteName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tmpByte, 0, tmpByte.Length));
				tRecvDataIndex += 21;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpByte, 0, 21);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tmpByte, 0, tmpByte.Length));
				tRecvDataIndex += 21;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMarkSort = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMarkColor = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMemberRole = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;

				// This fourth text sits between the role int and the flag state int, so the block
				// does not separate strings from numbers.
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpByte, 0, 21);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildMemberCallName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tmpByte, 0, tmpByte.Length));
				tRecvDataIndex += 21;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mGuildFlagState= BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
			}

			//:: 무적여부
			{
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mInvincibilityState[0] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mInvincibilityState[1] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
			}

			//:: 수장 여부
			{
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mDivineAnimalState[0] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mDivineAnimalState[1] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
			}

			//:: 버프 스킬 정보
			{
				// Eleven rows of two ints fill mSkillBuffInfo row by row, [i,0] then [i,1], using
				// 88 bytes. The array needs at least 11 rows and 2 columns.
				for(i = 0; i < 11; i++)
				{
					System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
					mG_OBJECT_FOR_AVATAR_FOR_PACKET.mSkillBuffInfo[i, 0] = BitConverter.ToInt32(tmpInt, 0);
					tRecvDataIndex += 4;

					System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
					mG_OBJECT_FOR_AVATAR_FOR_PACKET.mSkillBuffInfo[i, 1] = BitConverter.ToInt32(tmpInt, 0);
					tRecvDataIndex += 4;
				}
			}

			//:: 해령 정보
			{
				// This block is 49 bytes: four ints (16), a 21-byte text (21) and three floats
				// (12).
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[0] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[1] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[2] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectInfo[3] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpByte, 0, 21);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityObjectName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tmpByte, 0, tmpByte.Length));
				tRecvDataIndex += 21;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				// The same four-byte staging buffer is read here as a single-precision float. The
				// bytes are taken as float bits, not converted from an integer value.
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityCoordInfo[0] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityCoordInfo[1] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mCommunityCoordInfo[2] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
			}

			//:: ActionInfo
			{
				// The action info is 13 four-byte values, 52 bytes in all, and has the same layout
				// in all three methods. The order is index (int), front (float), two float
				// triples, speed (float), skill index, then three target ints.
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_2[0] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_2[1] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mCoord_2[2] = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;

				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
			}

			//:: 생명력/기력
			{
				// Two life ints and then two mana ints, 16 bytes, end the avatar record.
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mLifeInfo[0] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mLifeInfo[1] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mManaInfo[0] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
				System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
				mG_OBJECT_FOR_AVATAR_FOR_PACKET.mManaInfo[1] = BitConverter.ToInt32(tmpInt, 0);
				tRecvDataIndex += 4;
			}
		}

		// The result is the start offset plus 926, which is where whatever follows this record
		// begins in the buffer.
		return tRecvDataIndex;
	}

	/// <summary>
	/// Consumes 56 bytes: a four-byte server index followed by the 52-byte action info, with no
	/// text, status or life fields. Called with 10, it returns 66. Only
	/// mG_OBJECT_FOR_NPC_FOR_PACKET is written.
	/// </summary>
	int PACKET_TO_G_OBJECT_FOR_NPC(int tRecvDataIndex)
	{
		// This record has only four-byte fields, so no text staging buffer is allocated.
		byte[] tmpInt = new byte[4];

		//:: 서버 인덱스.
		{
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
		}

		//:: ActionInfo
		{
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			// Same layout as the avatar action info, but here it begins four bytes into the
			// record, right after the index.
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;

			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;

			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_2[0] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_2[1] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mCoord_2[2] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;

			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_NPC_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
		}

		// The result is the start offset plus 56.
		return tRecvDataIndex;
	}

	/// <summary>
	/// Consumes 72 bytes: server index (4), two invincibility ints (8), the 52-byte action info and
	/// two life ints (8). Unlike the avatar record, it has no mana pair. Called with 0, it returns
	/// 72, and a second monster record decoded from there returns 144.
	/// </summary>
	int PACKET_TO_G_OBJECT_FOR_MONSTER(int tRecvDataIndex)
	{
		byte[] tmpInt = new byte[4];

		//:: 서버 인덱스.
		{
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
		}

		//:: 무적여부.
		{
			// Both invincibility ints must be read, because the action info starts only after
			// them, at start plus 12.
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mInvincibilityState[0] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mInvincibilityState[1] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
		}

		//:: ActionInfo
		{
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mFront = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;

			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[0] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[1] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_1[2] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;

			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_2[0] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_2[1] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mCoord_2[2] = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;

			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mSpeed = BitConverter.ToSingle(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mSkillIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mTargetObjectSort = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mTargetObjectServerIndex = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mG_ACTION_INFO.mTargetObjectUniqueNumber = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
		}

		//:: 생명력/기력
		{
			// The monster record ends after these two life ints, and no mana values are read.
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mLifeInfo[0] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
			System.Array.Copy(mRecvBuffer_1, tRecvDataIndex, tmpInt, 0, 4);
			mG_OBJECT_FOR_MONSTER_FOR_PACKET.mLifeInfo[1] = BitConverter.ToInt32(tmpInt, 0);
			tRecvDataIndex += 4;
		}

		// The result is the start offset plus 72.
		return tRecvDataIndex;
	}
}
