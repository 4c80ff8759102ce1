/*
 * Decodes one server news packet held in mRecvBuffer_1 and turns it into a chat announcement, a UI
 * update or a BroadCastMessenger message. R_NEWS_INFO reads a 4-byte news code at offset 8 and
 * takes exactly one branch of an if/else-if chain keyed on E_NEWS_CODE. Each branch moves a
 * cursor, mOrder, through its own fixed layout of 4-byte integers and 21-byte code page 949
 * strings. Decoded values go to shared singletons: S03_DATA_OBJECT for item and monster lookups,
 * S01_GLOBAL_OBJECT for the local guild, the local avatar and message display, and UIController
 * for open screens. The method keeps no state between calls, and the buffer must already hold the
 * whole packet when it runs.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	//======================================================================//
	//[ 소식 정보 ]
	//======================================================================//
	void R_NEWS_INFO()
	{
		// mOrder is the read cursor into mRecvBuffer_1. Every read copies from mOrder and then
		// advances it by the number of bytes consumed, so fields must be read in exactly the order
		// the sender wrote them. Skipping, adding or reordering one read shifts every later field
		// of that branch and corrupts all values after it.
		int mOrder = 0;
		// Scratch buffer for every 4-byte integer field. Each Array.Copy overwrites all four
		// bytes, so nothing from the previous field reaches the next BitConverter.ToInt32.
		byte[] bTempValue = new byte[4];
		// Scratch buffer for every text field. Each name or message occupies exactly 21 bytes in
		// the packet whatever the length of the text, and all 21 bytes are decoded. Changing this
		// size moves the offset of every field that follows the first string in any branch.
		byte[] bTempValue_1 = new byte[21];
		// Decoding starts at byte offset 8; the first eight bytes of mRecvBuffer_1 are not read by
		// this method.
		mOrder = 8;

		//----------------------------------------------------------------------//
		//[ 소식 타입 ]
		Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
		// BitConverter reads the four bytes in the machine's native byte order, so the packet's
		// integers must arrive in that same order. Bytes 8 to 11 hold the news code, and mOrder
		// becomes 12 on the next line.
		int nTemPacketType = BitConverter.ToInt32(bTempValue, 0);
		// From here on every branch starts reading at offset 12.
		mOrder += bTempValue.Length;
		//----------------------------------------------------------------------//
		int nMakerTribe_1;
		// The locals below are declared once and assigned only inside the branches that use them.
		// Each branch reads its own subset, and C# definite-assignment rules stop a branch from
		// using one it has not set.
		int nMakerTribe_2;
		// sMakerName and sNickName are filled by the item and monster branches, always in that
		// order on the wire.
		string sMakerName;
		string sNickName;
		// Built fresh in every branch that carries an item, so no values survive from an earlier
		// packet.
		ITEM_FACTOR ItemFactor;
		string sGuildName;
		string sGuildName_1;
		// NickName, NickName_1 and NickName_2 pair with sGuildName, sGuildName_1 and sGuildName_2
		// in the PK and ranking branches.
		string NickName;
		string sGuildName_2;
		string NickName_1;
		string NickName_2;
		// Filled only by the three monster branches; the grid value packs a channel number and a
		// map number.
		int nMonsterGridIndex;
		int nMonsterIndex;

		// Point, Point_1 and Point_2, together with Tribe_1 to Tribe_6, hold the three entries of
		// the COMBAT_LEVEL_RANK branch: two tribe values and one point value per entry.
		int Point;
		int Point_1;
		int Point_2;
		// PortalIndex and PortalLevel are filled only by the KILL_MONSTER_PORTAL_USE branch.
		int PortalIndex;
		int PortalLevel;
		int Tribe_1;
		int Tribe_2;
		int Tribe_3;
		int Tribe_4;
		int Tribe_5;
		int Tribe_6;
		// Trailing integer of the COMBAT_LEVEL_RANK payload. It is handed to
		// UICombat.Set_LevelCombat_Rank after the three entries are copied in.
		int nLevelCombatRank;

		// The chain tests the code against each E_NEWS_CODE value in turn. A code that matches
		// none of them falls through with nothing read past offset 12 and nothing shown.
		// ITEM_IMPROVE layout: two tribe integers, two 21-byte strings, then the 44-byte item
		// block. That is 94 bytes after the code, so the cursor ends at 106.
		if (nTemPacketType == (int)E_NEWS_CODE.ITEM_IMPROVE) //[ 아이템 합성, 강화, 조각 합성 ]
		{
			//[ 제작자 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// Each Array.Copy needs mRecvBuffer_1 to hold at least mOrder plus four bytes. A
			// shorter buffer makes Array.Copy throw ArgumentException, and the method stops at
			// that field without showing anything.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 제작자 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// The second tribe integer follows the first directly; after it mOrder is 20.
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 길드 명 ]
			sMakerName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			// The 21 bytes are decoded with code page 949, the Korean double-byte encoding, so one
			// Hangul syllable takes two bytes. The raw decoded text, including any padding bytes,
			// is passed through GET_VALID_STRING before it is used.
			sMakerName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			// After the first string mOrder is 41, and after the second it is 62.
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 닉네임 ]
			sNickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			// This nickname is the name printed at the start of the ITEM_IMPROVE announcement.
			sNickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 장비 정보 ]
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// mIndex drives every later lookup in this branch: item type, name, grade tag and
			// costume option count.
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			// mSocketInfo always gets five slots here, regardless of the mSocketNumber just read.
			// All five integers are on the wire and must be read to keep the cursor aligned.
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// mExperience is the last field of the item block and is passed to
			// GET_MAX_COSTUME_OptionCount below.
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// The first announcement is shown only for items whose GET_TYPE_INFO_1_WITH_ITEM_DATA
			// result is 4. The item name is prefixed with the tag string returned by
			// UtilitySetting.GetItemGradeColor_Hex.
			if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemFactor.mIndex) == 4) //[ 코스튬 임시 루틴 ]
			{
				// {0} takes the nickname and {1}{2} take the tag and the item name. The bracketed
				// tags stay in the text handed to SHOW_MESSAGE_3.
				string sTemp = string.Format("[000000][b]{0}[/b]님이 [-]{1}{2} [000000]극성 강화 성공![-]", sNickName, UtilitySetting.GetItemGradeColor_Hex(ItemFactor.mIndex), S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemFactor.mIndex));
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
			}

			// This check does not depend on the one above, so an item that passes both produces
			// two SHOW_MESSAGE_3 calls. A result of 3 or more from GET_MAX_COSTUME_OptionCount,
			// computed from the index and mExperience, triggers this message. Here the name is
			// prefixed with the fixed literal tag instead of the grade lookup.
			if (S03_DATA_OBJECT.Instance.GET_MAX_COSTUME_OptionCount(ItemFactor.mIndex, ItemFactor.mExperience) >= 3)
			{
				string sTemp = string.Format("[000000][b]{0}[/b]님이 [-]{1}{2} [000000]극성 강화 성공![-]", sNickName, "[E300C5]", S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemFactor.mIndex));
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_RANDOM_INSERT) //[ 아이템 합성, 강화, 조각 합성 ]
		{
			//[ 제작자 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// ITEM_RANDOM_INSERT uses the same 94-byte layout as ITEM_IMPROVE: two tribes, two
			// names, then the item block.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 제작자 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 길드 명 ]
			sMakerName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sMakerName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 닉네임 ]
			sNickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			// This nickname fills {0} of the acquisition message below.
			sNickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 장비 정보 ]
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// All three conditions must hold: item type 4 and an equip-info value that is neither
			// EXP nor RAISING. GET_EQUIP_INFO_2_WITH_ITEM_DATA is looked up once for each
			// comparison. This announcement goes through SHOW_MESSAGE_4, not SHOW_MESSAGE_3.
			if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemFactor.mIndex) == 4 //[ 코스튬 임시 루틴 ]
				&& S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemFactor.mIndex) != (int)E_ITEM_EQUIP_TYPE_2.EXP
				&& S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemFactor.mIndex) != (int)E_ITEM_EQUIP_TYPE_2.RAISING)
			{
				// {0} is the nickname, {1} the grade tag and {2} the item name. The text then
				// closes the tag with '[-]' and ends with a trailing space.
				string sNewsInfo = string.Format("[{0}]님이 {1}{2}[-] 획득!! ", sNickName, UtilitySetting.GetItemGradeColor_Hex(ItemFactor.mIndex), S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemFactor.mIndex));
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_4(sNewsInfo);
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_MAKE_INSERT) //[ 아이템 제작 ]
		{
			//[ 제작자 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// ITEM_MAKE_INSERT shares the 94-byte layout of the two branches above.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 제작자 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 길드 명 ]
			sMakerName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sMakerName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 닉네임 ]
			sNickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sNickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 장비 정보 ]
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// Type-4 items are split two ways. Items whose equip-info value is neither EXP nor
			// RAISING are always announced. Items that are EXP or RAISING are announced only when
			// the index is one of the nine values listed below.
			if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(ItemFactor.mIndex) == 4) //[ 코스튬 임시 루틴 ]
			{
				if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemFactor.mIndex) != (int)E_ITEM_EQUIP_TYPE_2.EXP
					&& S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(ItemFactor.mIndex) != (int)E_ITEM_EQUIP_TYPE_2.RAISING)
				{
					// Same text and the same SHOW_MESSAGE_4 call as the ITEM_RANDOM_INSERT branch.
					string sNews = string.Format("[{0}]님이 {1}{2}[-] 획득!! ", sNickName, UtilitySetting.GetItemGradeColor_Hex(ItemFactor.mIndex), S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemFactor.mIndex));
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_4(sNews);
				}
				else if (ItemFactor.mIndex == 5008
						|| ItemFactor.mIndex == 5108 
						|| ItemFactor.mIndex == 5208
						|| ItemFactor.mIndex == 5308
						|| ItemFactor.mIndex == 5408
						|| ItemFactor.mIndex == 5508
						|| ItemFactor.mIndex == 5608
						|| ItemFactor.mIndex == 5708
						|| ItemFactor.mIndex == 5808)
				{
					// Builds the same text as the first path, so a reader cannot tell from the
					// message which path produced it.
					string sNews = string.Format("[{0}]님이 {1}{2}[-] 획득!! ", sNickName, UtilitySetting.GetItemGradeColor_Hex(ItemFactor.mIndex), S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(ItemFactor.mIndex));
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_4(sNews);
				}
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.WAR_CLAN_DECLARATION)
		{
			// WAR_CLAN_DECLARATION carries only two 21-byte guild names, 42 bytes after the code,
			// so the cursor ends at 54.
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;

			// The first name fills {0}, the guild declaring war, and the second fills {1}, the
			// guild it is declared on. Swapping the reads would reverse who declares on whom.
			string sTemp = string.Format("[000000]<{0}>문파가 <{1}>문파에게 전쟁을 선포하였습니다! ", sGuildName, sGuildName_1);
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.WAR_CLAN_ACCEPT) //[ 문파 선전 포고 ]
		{
			// WAR_CLAN_ACCEPT has the same 42-byte layout; this branch only decodes the two names.
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.WAR_CLAN_END_ACCEPT) //[ 문파 선전 포고 ]
		{
			// WAR_CLAN_END_ACCEPT uses the same two-name layout.
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;

			// The text states that war between the two guilds has begun, with the names in wire
			// order.
			string sTemp = string.Format("[000000]<{0}>문파와 <{1}>문파의 전쟁이 시작되었습니다.", sGuildName, sGuildName_1);
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.WAR_CLAN_END_CANCEL) //[ 문파 선전 포고 ]
		{
			// WAR_CLAN_END_CANCEL uses the same two-name layout.
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;

			// By default the text announces that the first guild surrendered in its war with the
			// second.
			string sTemp = string.Format("[000000]<{0}>문파가 <{1}>문파 전쟁에서 항복하였습니다.", sGuildName, sGuildName_1);

			// When the local guild name, mG_GUILD_INFO.mGuildName, equals the second name, the
			// text is rebuilt as a victory for that guild, with {1} placed first. With names A and
			// B and a local guild of B, the line says B won against A. The comparison is exact,
			// ordinal and case-sensitive, so an untrimmed decoded name would not match.
			if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName == sGuildName_1)
			{
				sTemp = string.Format("[000000]<{1}>문파가 <{0}>문파 전쟁에서 승리하였습니다.", sGuildName, sGuildName_1);
			}

			// Only one of the two texts is shown, never both.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.WAR_CLAN_BATTLE_START) //[ 문파 선전 포고 ]
		{
			// WAR_CLAN_BATTLE_START uses the same two-name layout, with a war-started message
			// worded slightly differently from END_ACCEPT.
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;

			string sTemp = string.Format("[000000]<{0}>문파와 <{1}>문파와의 전쟁이 시작되었습니다.", sGuildName, sGuildName_1);
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.WAR_USER_PK_START) //[ 캐릭터 선전 포고 ]
		{
			// WAR_USER_PK_START carries four 21-byte strings, 84 bytes in all: one side's guild
			// and nickname, then the other side's guild and nickname.
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			NickName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;

			// Scans every slot of the local guild's mWarName array and skips empty slots.
			// Chat_GuildWar runs once for each slot naming either guild. If the array names both
			// guilds, or holds one name twice, the chat line is sent more than once. With no match
			// the event produces no output.
			for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Length; i++)
			{
				if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[i] != string.Empty)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[i] == sGuildName || S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[i] == sGuildName_1)
					{
						// Arguments follow wire order: first guild, first nickname, second guild,
						// second nickname.
						UI_InGame.UIIngameChat.Chat_GuildWar(sGuildName, NickName, sGuildName_1, NickName_1);
					}
				}
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.MONSTER_ATTACK_CASTLE_GUILD) //[ 필드 보스가 공격 받고 있습니다. ]
		{
			//[ 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// MONSTER_ATTACK_CASTLE_GUILD layout: two tribe integers, guild name, nickname, a grid
			// integer and a monster index. That is 58 bytes after the code, ending at 70.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 소속 문파 명 ]
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 닉네임 ]
			sNickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			// The nickname is printed last in the message, after the guild in angle brackets.
			sNickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 채널 번호 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// The grid value packs two numbers. Its quotient by 100 is printed as the channel and
			// its remainder is passed to FindMapName. For 1203 this gives channel 12 and map 3.
			nMonsterGridIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 몬스터 인덱스 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// The monster index is range-checked before it is used for the tribe value or the name
			// lookup.
			nMonsterIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			if (nMonsterIndex > (int)E_MONSTER_INDEX.S_VOLCANO_RESELLING || nMonsterIndex < (int)E_MONSTER_INDEX.S_SOLID_RESELLING)
			{
				// Monster indexes outside the S_SOLID_RESELLING to S_VOLCANO_RESELLING range, with
				// both ends included, end the whole method here with no message.
				return;
			}

			// The index is offset by 652 and reduced modulo 4. For indexes of 652 or more the
			// result lies between 0 and 3; for example, 657 gives 5 % 4 = 1. That value is treated
			// as the monster's tribe.
			int nMonsterTribe = (nMonsterIndex - 652) % 4;

			// The announcement appears only when this value equals the first mTribe entry of the
			// avatar at CURR_AVATAR_INDEX. Otherwise the packet is consumed with no output.
			if (nMonsterTribe == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
				string sTribe = "[006BFF]";

				// The tag before the attacker's guild and name is chosen from nMakerTribe_1. A
				// value matching none of the three cases keeps the initial tag.
				switch (nMakerTribe_1) //[ 제작자 종족 ]
				{
					case (int)E_TRIBE.HUMAN:
						sTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.DEMON:
						sTribe = "[6500FF]";
						break;
					case (int)E_TRIBE.ANGEL:
						sTribe = "[9A0000]";
						break;
				}

				string sMonsterTribe = "[006BFF]";

				// LION and BEAR map to the same tag as the initial value, so only CAT and DOG
				// change it. Any other value keeps the initial tag.
				switch (nMonsterTribe)
				{
					case (int)E_TRIBE.LION:
						sMonsterTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.BEAR:
						sMonsterTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.CAT:
						sMonsterTribe = "[6500FF]";
						break;
					case (int)E_TRIBE.DOG:
						sMonsterTribe = "[9A0000]";
						break;
				}

				// Placeholders: {0} is the channel, {1} the map name, {2}{3} the monster tag and
				// GetMonsterName result, and {4}<{5}>{6} the attacker tag, guild in angle brackets
				// and nickname.
				string sTemp = string.Format("[000000]{0}채널 {1}의 {2}{3}[-]이 {4}<{5}>{6}[-]에게 공격받고 있습니다.", nMonsterGridIndex/100, UtilitySetting.FindMapName(nMonsterGridIndex%100), sMonsterTribe, S03_DATA_OBJECT.Instance.GetMonsterName(nMonsterIndex), sTribe, sGuildName, sNickName);

				// When GET_VALID_STRING yields an empty guild name, the line is rebuilt without
				// the angle-bracketed part, so the attacker appears by nickname alone.
				if (sGuildName == string.Empty)
				{
					sTemp = string.Format("[000000]{0}채널 {1}의 {2}{3}[-]이 {4}{5}[-]에게 공격받고 있습니다.", nMonsterGridIndex/100, UtilitySetting.FindMapName(nMonsterGridIndex%100), sMonsterTribe, S03_DATA_OBJECT.Instance.GetMonsterName(nMonsterIndex), sTribe, sNickName);
				}

				// Exactly one of the two texts reaches SHOW_MESSAGE_3.
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.KILL_MONSTER_PORTAL_USE) //[ 필드 보스가 사망했습니다. ]
		{
			//[ 포탈 인덱스 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// KILL_MONSTER_PORTAL_USE carries two integers, 8 bytes in all.
			PortalIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 포탈 레벨 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			PortalLevel = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// The portal index and level go straight to InGameManager.SetGuardAroundPortal; this
			// branch shows no message.
			InGameManager.SetGuardAroundPortal(PortalIndex, PortalLevel);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.BROADCAST_CHANGE_CHANNEL_NEWS)
		{
			// BROADCAST_CHANGE_CHANNEL_NEWS carries a single 21-byte string. At most 21 bytes of
			// text can arrive: 21 single-byte characters, or 10 two-byte Hangul syllables in code
			// page 949.
			string strMsg = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			strMsg = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;

			// The decoded text is handed to BroadCastMessenger<string> under
			// PRIVATE_CHAT_BROAD_CAST_MSG; nothing is shown directly here.
			BroadCastMessenger<string>.Broadcast((int)E_MessageIndex.PRIVATE_CHAT_BROAD_CAST_MSG, strMsg);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.COMBAT_LEVEL_RANK) 
		{
			// COMBAT_LEVEL_RANK carries three entries followed by one rank integer. Each entry is
			// tribe, tribe, guild, nickname and point, 54 bytes. The whole payload is 166 bytes
			// after the code, so the cursor ends at 178.
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Tribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Tribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// Each entry ends with its point integer before the next entry's tribes begin.
			Point = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Tribe_3 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Tribe_4 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			sGuildName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			NickName_1 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName_1 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Point_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Tribe_5 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Tribe_6 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			sGuildName_2 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName_2 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			NickName_2 = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName_2 = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			Point_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// The rank integer comes after all three entries; reading it earlier would shift it
			// into the first entry.
			nLevelCombatRank = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// The decoded ranking is applied only when the UICombat screen is active in the PLAY
			// scene and its object carries a UICombat component. Otherwise the values are dropped
			// and are not kept for later.
			UIObj tempUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICombat");

			if (null != tempUIObj)
			{
				UICombat tempUI = tempUIObj.CurrSceneUIObj.GetComponent<UICombat>();

				if (null != tempUI)
				{
					// Entries are written to slots 0, 1 and 2 in wire order, so
					// LevelCombatRankInfo must hold at least three elements.
					tempUI.LevelCombatRankInfo[0].Tribe_1 = Tribe_1;
					tempUI.LevelCombatRankInfo[0].Tribe_2 = Tribe_2;
					tempUI.LevelCombatRankInfo[0].GuildName = sGuildName;
					tempUI.LevelCombatRankInfo[0].NickName = NickName;
					tempUI.LevelCombatRankInfo[0].Point = Point;

					tempUI.LevelCombatRankInfo[1].Tribe_1 = Tribe_3;
					tempUI.LevelCombatRankInfo[1].Tribe_2 = Tribe_4;
					tempUI.LevelCombatRankInfo[1].GuildName = sGuildName_1;
					tempUI.LevelCombatRankInfo[1].NickName = NickName_1;
					tempUI.LevelCombatRankInfo[1].Point = Point_1;

					tempUI.LevelCombatRankInfo[2].Tribe_1 = Tribe_5;
					tempUI.LevelCombatRankInfo[2].Tribe_2 = Tribe_6;
					tempUI.LevelCombatRankInfo[2].GuildName = sGuildName_2;
					tempUI.LevelCombatRankInfo[2].NickName = NickName_2;
					tempUI.LevelCombatRankInfo[2].Point = Point_2;
					// Set_LevelCombat_Rank is called last, after all three slots are filled.
					tempUI.Set_LevelCombat_Rank(nLevelCombatRank);
				}
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.MONSTER_ATTACK_CASTLE_USER) //[ 수호석이 공격 받고 있습니다. ]
		{
			//[ 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// MONSTER_ATTACK_CASTLE_USER uses the same 58-byte layout, range check, tribe filter
			// and message as MONSTER_ATTACK_CASTLE_GUILD.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 소속 문파 명 ]
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 닉네임 ]
			sNickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sNickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 채널 번호 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// Same packing as above: the quotient by 100 is the channel and the remainder is the
			// map.
			nMonsterGridIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 몬스터 인덱스 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMonsterIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			if (nMonsterIndex > (int)E_MONSTER_INDEX.S_VOLCANO_RESELLING || nMonsterIndex < (int)E_MONSTER_INDEX.S_SOLID_RESELLING)
			{
				// Out-of-range monster indexes end the method with no message.
				return;
			}

			// Same tribe derivation as above: the index minus 652, taken modulo 4.
			int nMonsterTribe = (nMonsterIndex - 652) % 4;

			// Only players whose avatar tribe matches the derived value see this line.
			if (nMonsterTribe == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
				string sTribe = "[006BFF]";

				// The attacker tag comes from nMakerTribe_1, with the same three cases and default
				// as above.
				switch (nMakerTribe_1) //[ 제작자 종족 ]
				{
					case (int)E_TRIBE.HUMAN:
						sTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.DEMON:
						sTribe = "[6500FF]";
						break;
					case (int)E_TRIBE.ANGEL:
						sTribe = "[9A0000]";
						break;
				}

				string sMonsterTribe = "[006BFF]";

				switch (nMonsterTribe)
				{
					case (int)E_TRIBE.LION:
						sMonsterTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.BEAR:
						sMonsterTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.CAT:
						sMonsterTribe = "[6500FF]";
						break;
					case (int)E_TRIBE.DOG:
						sMonsterTribe = "[9A0000]";
						break;
				}

				// Same placeholders as the guild variant: channel, map, monster, then attacker
				// tag, guild and nickname.
				string sTemp = string.Format("[000000]{0}채널 {1}의 {2}{3}[-]이 {4}<{5}>{6}[-]에게 공격받고 있습니다.", nMonsterGridIndex/100, UtilitySetting.FindMapName(nMonsterGridIndex%100), sMonsterTribe, S03_DATA_OBJECT.Instance.GetMonsterName(nMonsterIndex), sTribe, sGuildName, sNickName);

				// An empty decoded guild name drops the angle-bracketed guild from the text.
				if (sGuildName == string.Empty)
				{
					sTemp = string.Format("[000000]{0}채널 {1}의 {2}{3}[-]이 {4}{5}[-]에게 공격받고 있습니다.", nMonsterGridIndex/100, UtilitySetting.FindMapName(nMonsterGridIndex%100), sMonsterTribe, S03_DATA_OBJECT.Instance.GetMonsterName(nMonsterIndex), sTribe, sNickName);
				}

				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.MONSTER_DESTROY_CASTLE_USER) //[ 수호석이 파괴 되었습니다. ]
		{
			//[ 종족 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// MONSTER_DESTROY_CASTLE_USER uses the same layout and filters. Only the verb in the
			// message differs: the monster was destroyed rather than attacked.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 소속 문파 명 ]
			sGuildName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 닉네임 ]
			sNickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			sNickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			//----------------------------------------------------------------------//
			//[ 채널 번호 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMonsterGridIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			//[ 몬스터 인덱스 ]
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// The monster index is the last field; after it mOrder is 70.
			nMonsterIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			//----------------------------------------------------------------------//
			if (nMonsterIndex > (int)E_MONSTER_INDEX.S_VOLCANO_RESELLING || nMonsterIndex < (int)E_MONSTER_INDEX.S_SOLID_RESELLING)
			{
				// Out-of-range monster indexes end the method here, as in the two attack branches.
				return;
			}

			// Derives the tribe value the same way, for example index 655 gives 3 % 4 = 3.
			int nMonsterTribe = (nMonsterIndex - 652) % 4;

			// The destruction line is shown only to avatars whose first tribe entry equals that
			// value.
			if (nMonsterTribe == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
				string sTribe = "[006BFF]";

				switch (nMakerTribe_1) //[ 제작자 종족 ]
				{
					case (int)E_TRIBE.HUMAN:
						sTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.DEMON:
						sTribe = "[6500FF]";
						break;
					case (int)E_TRIBE.ANGEL:
						sTribe = "[9A0000]";
						break;
				}

				string sMonsterTribe = "[006BFF]";

				switch (nMonsterTribe)
				{
					case (int)E_TRIBE.LION:
						sMonsterTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.BEAR:
						sMonsterTribe = "[006BFF]";
						break;
					case (int)E_TRIBE.CAT:
						sMonsterTribe = "[6500FF]";
						break;
					case (int)E_TRIBE.DOG:
						sMonsterTribe = "[9A0000]";
						break;
				}

				// The channel is the grid value divided by 100 and the map is the remainder; for
				// example, grid 507 prints channel 5 and looks up map 7.
				string sTemp = string.Format("[000000]{0}채널 {1}의 {2}{3}[-]이 {4}<{5}>{6}[-]에게 파괴되었습니다.", nMonsterGridIndex/100, UtilitySetting.FindMapName(nMonsterGridIndex%100), sMonsterTribe, S03_DATA_OBJECT.Instance.GetMonsterName(nMonsterIndex), sTribe, sGuildName, sNickName);

				if (sGuildName == string.Empty)
				{
					// The no-guild variant names the destroyer by nickname only.
					sTemp = string.Format("[000000]{0}채널 {1}의 {2}{3}[-]이 {4}{5}[-]에게 파괴되었습니다.", nMonsterGridIndex/100, UtilitySetting.FindMapName(nMonsterGridIndex%100), sMonsterTribe, S03_DATA_OBJECT.Instance.GetMonsterName(nMonsterIndex), sTribe, sNickName);
				}

				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_3(sTemp);
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ADVENTURE_ABVENT_CHANCE)
		{
			// ADVENTURE_ABVENT_CHANCE has no payload past the code. It acts only if the MainMenu
			// UI is active in the PLAY scene.
			UIObj tempObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "MainMenu");

			if (null != tempObj)
			{
				UIMainMenu tempUI = tempObj.GetComponent<UIMainMenu>();

				if (null != tempUI)
				{
					// The menu is closed first and then reopened on the GUILD page at index 0. A
					// null lookup at either step skips both calls.
					tempUI.SetMenuClose();
					tempUI.SetMenuPage((int)E_TOP_MENU_TYPE.GUILD, 0);
				}
			}
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.DIRECTION_ITEM_INFOMATION) //[ 코스튬 임시 루틴 ]
		{
			// DIRECTION_ITEM_INFOMATION carries only the 44-byte item block.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// The item is broadcast as an ITEM_FACTOR under LIST_PAGE_UPDATE_NEW_CUSTUM_ITEM; no
			// text is shown here.
			BroadCastMessenger<ITEM_FACTOR>.Broadcast((int)E_MessageIndex.LIST_PAGE_UPDATE_NEW_CUSTUM_ITEM, ItemFactor);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.DIRECTION_ITEM_END) 
		{
			// DIRECTION_ITEM_END has no payload and sends the parameterless broadcast.
			BroadCastMessenger.Broadcast((int)E_MessageIndex.DIRECTION_ITEM_END);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_MAKE_INSERT_COSTUM) //[ 코스튬 임시 루틴 ]
		{
			// The costume branches put the item block first, then a 21-byte nickname and two tribe
			// integers, 73 bytes after the code. This is the reverse of the tribes-then-names
			// order used by ITEM_IMPROVE, so the two layouts cannot share reading code as written.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			// The nickname follows the item block directly; mOrder is 77 after it.
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			// The two tribe integers close the payload, leaving mOrder at 85.
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// Listeners receive the item, nickname and both tribes, in that order, under
			// LIST_PAGE_NEW_CUSTUM_ITEM.
			BroadCastMessenger<ITEM_FACTOR, string, int, int>.Broadcast((int)E_MessageIndex.LIST_PAGE_NEW_CUSTUM_ITEM, ItemFactor, NickName, nMakerTribe_1, nMakerTribe_2);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_FAIL_INSERT_COSTUM) //[ 코스튬 임시 루틴 ]
		{
			// ITEM_FAIL_INSERT_COSTUM uses the same 73-byte layout and broadcasts under
			// LIST_PAGE_FAIL_CUSTUM_ITEM.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			// Same nickname-then-tribes tail as the other costume branches.
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			BroadCastMessenger<ITEM_FACTOR, string, int, int>.Broadcast((int)E_MessageIndex.LIST_PAGE_FAIL_CUSTUM_ITEM, ItemFactor, NickName, nMakerTribe_1, nMakerTribe_2);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_RANDOM_INSERT_COSTUM) //[ 코스튬 임시 루틴 ]
		{
			// ITEM_RANDOM_INSERT_COSTUM uses the same 73-byte layout and broadcasts under
			// LIST_PAGE_CUSTUM_RANDOM_INSERT.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			BroadCastMessenger<ITEM_FACTOR, string, int, int>.Broadcast((int)E_MessageIndex.LIST_PAGE_CUSTUM_RANDOM_INSERT, ItemFactor, NickName, nMakerTribe_1, nMakerTribe_2);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_UPGRADE_COSTUM) //[ 코스튬 임시 루틴 ]
		{
			// ITEM_UPGRADE_COSTUM uses the same 73-byte layout and broadcasts under
			// LIST_PAGE_UPGRADE_ITEM_COSTUM.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			BroadCastMessenger<ITEM_FACTOR, string, int, int>.Broadcast((int)E_MessageIndex.LIST_PAGE_UPGRADE_ITEM_COSTUM, ItemFactor, NickName, nMakerTribe_1, nMakerTribe_2);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_UPGRADE_COSTUM_START) //[ 코스튬 임시 루틴 ]
		{
			// ITEM_UPGRADE_COSTUM_START adds one integer after the two tribes, 77 bytes in all. It
			// is the only branch that broadcasts five values.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			// The extra trailing integer is read last, leaving mOrder at 89, and is forwarded as
			// the fifth broadcast argument.
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			int nMakerProbabilityTemp = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			BroadCastMessenger<ITEM_FACTOR, string, int, int, int>.Broadcast((int)E_MessageIndex.LIST_PAGE_UPGRADE_ITEM_COSTUM_START, ItemFactor, NickName, nMakerTribe_1, nMakerTribe_2, nMakerProbabilityTemp);
		}
		else if (nTemPacketType == (int)E_NEWS_CODE.ITEM_UPGRADE_COSTUM_FAIL) //[ 코스튬 임시 루틴 ]
		{
			// ITEM_UPGRADE_COSTUM_FAIL uses the same 73-byte layout as the other costume branches,
			// without the START branch's extra integer.
			ItemFactor = new ITEM_FACTOR();
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mIndex = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mDuplication = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mImprove = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mMelt = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketNumber = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			ItemFactor.mSocketInfo = new int[5];
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[0] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[1] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[2] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[3] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mSocketInfo[4] = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			ItemFactor.mExperience = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			NickName = string.Empty;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue_1, 0, bTempValue_1.Length);
			NickName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(System.Text.Encoding.GetEncoding(949).GetString(bTempValue_1, 0, bTempValue_1.Length));
			mOrder += bTempValue_1.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_1 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;
			Array.Copy(mRecvBuffer_1, mOrder, bTempValue, 0, bTempValue.Length);
			nMakerTribe_2 = BitConverter.ToInt32(bTempValue, 0);
			mOrder += bTempValue.Length;

			// Four values are broadcast in wire order under LIST_PAGE_UPGRADE_ITEM_COSTUM_FAIL,
			// ending the chain.
			BroadCastMessenger<ITEM_FACTOR, string, int, int>.Broadcast((int)E_MessageIndex.LIST_PAGE_UPGRADE_ITEM_COSTUM_FAIL, ItemFactor, NickName, nMakerTribe_1, nMakerTribe_2);
		}
	}
}
