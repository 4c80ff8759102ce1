  /*
   * Decodes fixed-layout binary records from the shared receive buffer mRecvBuffer_1 into four
   * holder objects: member info with its mailbox, gold shop list, silver shop list and world info.
   * Each method takes the byte offset where its record starts, reads the fields in a fixed order
   * into the matching ...FOR_PACKET object, and returns the offset just past the last byte it
   * consumed, so a caller can chain decoders along one buffer. Numbers are read with BitConverter
   * in the machine's byte order. Text fields are fixed-width, decoded with code page 949 and
   * passed through S04_UTILITY_OBJECT.Instance.GET_VALID_STRING. Every loop count and field width
   * is fixed in the code rather than read from the data, so the sender's layout must match byte
   * for byte.
   */
  using System.Text;
using System;
using System.IO.Compression;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Consumes 222 header bytes (mIDType 4, mID 101, mGOOGLE_IDENTIFIER 101, then four 4-byte
	/// ints) and 50 mailbox entries of 125 bytes each, 6472 bytes in all; starting at offset 10 it
	/// returns 6482. mMailboxInfo must have at least 50 elements and each mItemSocketInfo at least
	/// 5. If mRecvBuffer_1 holds too few bytes, Array.Copy throws ArgumentException, and the fields
	/// already read keep their new values.
	/// </summary>
	private int PACKET_TO_G_MEMBER_INFO(int tRecvDataIndex)
	{
		int loop0;

		// Each buffer is one byte longer than the width of its smallest field. The 5-byte integer
		// buffer only ever gets 4 bytes, and ToInt32 reads just those 4. The string buffers are
		// filled to their full length (21, 31 and 101 bytes), so every decode covers exactly the
		// bytes just copied.
		byte[] temBuffer_4  = new byte[4+1];
		byte[] temBuffer_Sender  = new byte[20+1];
		byte[] temBuffer_Title  = new byte[30+1];
		byte[] temBuffer_101  = new byte[100+1];

		// The integer is decoded from the temporary copy rather than straight from mRecvBuffer_1.
		// Advancing tRecvDataIndex by the same width right after each read is what keeps every
		// later field aligned.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_MEMBER_INFO_FOR_PACKET.mIDType = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		// The whole 101-byte field is decoded, trailing padding included, before GET_VALID_STRING
		// gets the raw string. Because each copy overwrites all 101 bytes, reusing temBuffer_101
		// for the next field cannot leak text from the previous one.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_101, 0, 101);
		this.mG_MEMBER_INFO_FOR_PACKET.mID = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_101, 0, temBuffer_101.Length));
		tRecvDataIndex += 101;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_101, 0, 101);
		this.mG_MEMBER_INFO_FOR_PACKET.mGOOGLE_IDENTIFIER = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_101, 0, temBuffer_101.Length));
		tRecvDataIndex += 101;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_MEMBER_INFO_FOR_PACKET.mBlockType = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_MEMBER_INFO_FOR_PACKET.mBlockInfo = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_MEMBER_INFO_FOR_PACKET.mAdminState = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_MEMBER_INFO_FOR_PACKET.mGoldMoney = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		// Mailbox entries follow the header back to back. Entry n starts 222 + 125 * n bytes after
		// the method's starting offset; entry 2, for example, starts at 472.
		for (loop0 = 0; loop0 < 50; loop0++)
		{
			// temBuffer_Sender is reused for both 21-byte name fields in the entry, sender here
			// and receiver below. The 31-byte title uses its own buffer.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_Sender, 0, 21);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mSender = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_Sender, 0, temBuffer_Sender.Length));
			tRecvDataIndex += 21;
			
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_Title, 0, 31);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mTitle = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_Title, 0, temBuffer_Title.Length));
			tRecvDataIndex += 31;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mSendTime = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mLimitTime = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			// The receiver comes after the two time integers, 60 bytes into the entry, not next to
			// the sender. The read order here must match the wire order.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_Sender, 0, 21);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mReceiver = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_Sender, 0, temBuffer_Sender.Length));
			tRecvDataIndex += 21;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemIndex = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemDuplication = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemImprove = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemMelt = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemSocketNumber = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			// The five socket slots are read one at a time from consecutive 4-byte fields, index 0
			// first, 101 bytes into the entry. After them comes the experience value, which ends
			// the entry at 125 bytes.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemSocketInfo[0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemSocketInfo[1] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemSocketInfo[2] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemSocketInfo[3] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemSocketInfo[4] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_MEMBER_INFO_FOR_PACKET.mMailboxInfo[loop0].mItemExperience = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		
		// This is the offset of the first byte after the member record, for whichever decoder runs
		// next.
		return tRecvDataIndex;
	}

	/// <summary>
	/// Reads 300 gold-shop entries of 137 bytes each: a 4-byte index, a 101-byte name, then eight
	/// 4-byte ints. That totals 41100 bytes, so mShopGoldInfo must have at least 300 elements.
	/// There is no end marker; unused slots are read like any other.
	/// </summary>
	private int PACKET_TO_G_SHOP_GOLD_INFO(int tRecvDataIndex)
	{
		int loop0;

		byte[] temBuffer_4  = new byte[4+1];
		byte[] temBuffer_101  = new byte[100+1];

		// Entry n begins 137 * n bytes after the starting offset; entry 3, for example, begins at
		// byte 411.
		for (loop0 = 0; loop0 < 300; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mShopIndex = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
			
			// The name sits between mShopIndex and m2DDataNumber. It is the only text field in the
			// entry and uses the same 101-byte width as the member ID.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_101, 0, 101);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_101, 0, temBuffer_101.Length));
			tRecvDataIndex += 101;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].m2DDataNumber = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mShopType = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mItemIndex = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mItemDuplication = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mGoldMoney = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mDateLimitType = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mDateLimitCount = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_GOLD_INFO_FOR_PACKET.mShopGoldInfo[loop0].mRemainNum = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		// The returned offset is the start offset plus 41100.
		return tRecvDataIndex;
	}

	/// <summary>
	/// Reads 300 silver-shop entries of three 4-byte ints each, 12 bytes per entry and 3600 bytes
	/// in all. It returns the start offset plus 3600, and mShopSilverInfo must have at least 300
	/// elements.
	/// </summary>
	private int PACKET_TO_G_SHOP_SILVER_INFO(int tRecvDataIndex)
	{
		int loop0;

		byte[] temBuffer_4  = new byte[4+1];

		// The field order within each entry is index, type, then item index. Entry n starts at 12
		// * n.
		for (loop0 = 0; loop0 < 300; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_SILVER_INFO_FOR_PACKET.mShopSilverInfo[loop0].mShopIndex = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_SILVER_INFO_FOR_PACKET.mShopSilverInfo[loop0].mShopType = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_SHOP_SILVER_INFO_FOR_PACKET.mShopSilverInfo[loop0].mItemIndex = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		// The offset returned here points just past the last entry.
		return tRecvDataIndex;
	}

	/// <summary>
	/// Consumes 1508 bytes. The parts are the world number (4), three 4-element float arrays (48),
	/// the 6-slot tribe battle block (408), the occupation block (148) and five 3x5x3 dungeon
	/// arrays (900).
	/// </summary>
	private int PACKET_TO_G_WORLD_INFO(int tRecvDataIndex)
	{
		int loop0, loop1, loop2;

		byte[] temBuffer_4  = new byte[4+1];
		byte[] temBuffer_21  = new byte[20+1];

		// mWorldNumber
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mWorldNumber = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		// These three float arrays are read with ToSingle instead of ToInt32. Each is a separate
		// run of four values, one full array after another, not interleaved.
		for (loop0 = 0; loop0 < 4; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mEventTribeLevelExperienceUpRatioInfo[loop0] = BitConverter.ToSingle(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		for (loop0 = 0; loop0 < 4; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mEventTribePetExperienceUpRatioInfo[loop0] = BitConverter.ToSingle(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		for (loop0 = 0; loop0 < 4; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mEventTribeItemDropUpRatioInfo[loop0] = BitConverter.ToSingle(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		// Each 6-element array in this block is sent whole before the next starts. All of
		// mTribeLevelBattleState comes first, then all of mTribeLevelBattleTime.
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleState[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleTime[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		// Tribe Battle
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			// The 6x4 arrays are filled row by row, with the second index varying fastest. Element
			// [2, 3], for example, is the 12th value of its array, 44 bytes into it. Each such
			// array occupies 96 bytes.
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleMaxPerson[loop0, 0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleMaxPerson[loop0, 1] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleMaxPerson[loop0, 2] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleMaxPerson[loop0, 3] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleNowPerson[loop0, 0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleNowPerson[loop0, 1] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleNowPerson[loop0, 2] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleNowPerson[loop0, 3] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleRemainTime[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		// The per-person and point arrays share the 6x4 shape and row-major order. The 6-element
		// arrays between them take 24 bytes each.
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattlePoint[loop0, 0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattlePoint[loop0, 1] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattlePoint[loop0, 2] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;

			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattlePoint[loop0, 3] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleWinTime[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		for (loop0 = 0; loop0 < 6; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeLevelBattleWinTribe[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		// Tribe Occupation
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleState = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleTime = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		// The occupation block is mostly single values. Only the max-person and now-person arrays
		// repeat, four ints each.
		for (loop0 = 0; loop0 < 4; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleMaxPerson[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}
		for (loop0 = 0; loop0 < 4; loop0++)
		{
			Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
			this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleNowPerson[loop0] = BitConverter.ToInt32(temBuffer_4, 0);
			tRecvDataIndex += 4;
		}

		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleRemainTime = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleOccupatioTribe = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		// The guild and avatar names are 21-byte fields decoded like the mailbox names. They
		// appear twice, once for the occupying side and once for the winning side, each pair
		// followed by 4-byte time and tribe values.
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_21, 0, 21);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleOccupatioGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_21, 0, temBuffer_21.Length));
		tRecvDataIndex += 21;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_21, 0, 21);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleOccupatioAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_21, 0, temBuffer_21.Length));
		tRecvDataIndex += 21;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleOccupatioTime = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleWinTime = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleWinTribe = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_21, 0, 21);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleWinGuildName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_21, 0, temBuffer_21.Length));
		tRecvDataIndex += 21;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_21, 0, 21);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleWinAvatarName = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(temBuffer_21, 0, temBuffer_21.Length));
		tRecvDataIndex += 21;
	
		Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
		this.mG_WORLD_INFO_FOR_PACKET.mTribeOccupationBattleRewardTime = BitConverter.ToInt32(temBuffer_4, 0);
		tRecvDataIndex += 4;

		// The five dungeon arrays are each sent whole, 45 ints and 180 bytes apiece, with the last
		// index varying fastest. For example, mDungeonRaidState[1, 2, 0] is value (1 * 5 + 2) * 3
		// + 0 = 21, which sits 84 bytes into its array.
		for (loop0 = 0; loop0 < 3; loop0++)
		{
			for (loop1 = 0; loop1 < 5; loop1++)
			{
				for (loop2 = 0; loop2 < 3; loop2++)
				{
					Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
					this.mG_WORLD_INFO_FOR_PACKET.mDungeonRaidState[loop0, loop1, loop2] = BitConverter.ToInt32(temBuffer_4, 0);
					tRecvDataIndex += 4;
				}
			}
		}

		for (loop0 = 0; loop0 < 3; loop0++)
		{
			for (loop1 = 0; loop1 < 5; loop1++)
			{
				for (loop2 = 0; loop2 < 3; loop2++)
				{
					Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
					this.mG_WORLD_INFO_FOR_PACKET.mDungeonRaidTime[loop0, loop1, loop2] = BitConverter.ToInt32(temBuffer_4, 0);
					tRecvDataIndex += 4;
				}
			}
		}
		
		for (loop0 = 0; loop0 < 3; loop0++)
		{
			for (loop1 = 0; loop1 < 5; loop1++)
			{
				for (loop2 = 0; loop2 < 3; loop2++)
				{
					Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
					this.mG_WORLD_INFO_FOR_PACKET.mDungeonRaidMaxPerson[loop0, loop1, loop2] = BitConverter.ToInt32(temBuffer_4, 0);
					tRecvDataIndex += 4;
				}
			}
		}

		for (loop0 = 0; loop0 < 3; loop0++)
		{
			for (loop1 = 0; loop1 < 5; loop1++)
			{
				for (loop2 = 0; loop2 < 3; loop2++)
				{
					Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
					this.mG_WORLD_INFO_FOR_PACKET.mDungeonRaidNowPerson[loop0, loop1, loop2] = BitConverter.ToInt32(temBuffer_4, 0);
					tRecvDataIndex += 4;
				}
			}
		}

		for (loop0 = 0; loop0 < 3; loop0++)
		{
			for (loop1 = 0; loop1 < 5; loop1++)
			{
				for (loop2 = 0; loop2 < 3; loop2++)
				{
					Array.Copy(mRecvBuffer_1, tRecvDataIndex, temBuffer_4, 0, 4);
					this.mG_WORLD_INFO_FOR_PACKET.mDungeonRaidRemainTime[loop0, loop1, loop2] = BitConverter.ToInt32(temBuffer_4, 0);
					tRecvDataIndex += 4;
				}
			}
		}
		
		// The offset returned is the start offset plus 1508.
		return tRecvDataIndex;
	}
}
