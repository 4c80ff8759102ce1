/*
 * Parses party and market reply packets held in mRecvBuffer_1 and turns them into UI messages,
 * broadcasts and cached state. Each handler skips the first 8 bytes, then reads 4-byte ints in
 * order, using num as the read cursor. Most handlers clear mWaitForPacketResult, and then hide the
 * server loading sequence or broadcast 31 with false. Market search replies come as a sequence:
 * START clears ListMarketItemInfo and broadcasts 31 true, each ITEM adds one record, and END
 * clears the wait flag and broadcasts 7000 and 31 false.
 */
using System;
using System.Text;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Reads only the result int at offset 8; any nonzero value shows a red failure message. Unlike
	/// the other replies, it leaves mWaitForPacketResult unchanged.
	/// </summary>
	private void R_PARTY_MEMBER_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		if (num2 != 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행원 정보 갱신 실패 ", Color.red);
		}
	}

	private void R_PARTY_LEAVE_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		// The wait flag is cleared before the result is checked, so both success and failure
		// release it.
		mWaitForPacketResult = false;
		if (num2 == 0)
		{
			try
			{
				// The message is shown before the UI refresh, so a later exception does not
				// suppress it.
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 동행 탈퇴 성공 ");
				// A missing LeftTopMenu or partyMachInfo skips only the UI call. Exceptions from the
				// UI call are swallowed, and the loading sequence is still hidden afterwards.
				if (null != UI_InGame)
				{
					if (null != UI_InGame.LeftTopMenu && null != UI_InGame.LeftTopMenu.partyMachInfo)
					{
						UI_InGame.LeftTopMenu.partyMachInfo.OnConfirmPartyOptionChange();
					}
				}
			}
			catch (Exception)
			{
			}
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행 탈퇴 실패 ", Color.red);
		}
		// This step sits outside the if/else and the try, so the loading sequence is hidden after
		// success, after failure and after a swallowed exception.
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	/// <summary>
	/// Follows the same pattern as the leave reply, but success only shows a message; no party UI
	/// is refreshed.
	/// </summary>
	private void R_PARTY_BANISH_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		mWaitForPacketResult = false;
		if (num2 == 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 동행 강퇴 성공 ");
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행 강퇴 실패 ", Color.red);
		}
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	/// <summary>
	/// The result int is read, but the only effect is to clear the wait flag.
	/// </summary>
	private void R_PARTY_SUMMON_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		mWaitForPacketResult = false;
	}

	/// <summary>
	/// Reads one int and has no other effect; mWaitForPacketResult is not touched.
	/// </summary>
	private void R_PARTY_SUMMON_ASK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
	}

	private void R_PEACE_CHANNEL_TIME()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int mPeaceChannelTime = BitConverter.ToInt32(array, 0);
		num += 4;
		// Writes into the avatar slot chosen by UtilitySetting.CURR_AVATAR_INDEX, so that index
		// must be valid when this packet arrives.
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPeaceChannelTime = mPeaceChannelTime;
	}

	/// <summary>
	/// Reads an object index at offset 8 and a unique number at offset 12.
	/// </summary>
	private void R_OBJECT_USE_TELEPORT()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num3 = BitConverter.ToInt32(array, 0);
		num += 4;
		int num4 = 0;
		// Scans all 300 PlayerActors slots for a valid actor that matches both values. The first
		// match gets the effect and stops the scan; with no match, nothing happens.
		while (num4 < 300)
		{
			if (PlayerActors[num4].mValidState && PlayerActors[num4].ObjectIndex == num2 && PlayerActors[num4].UniqueNumber == num3)
			{
				InGameManager.CREATE_EFFECT_OBJECT(13, 1, num4, 1, num2, num3, PlayerActors[num4].AvatarInfo.mG_ACTION_INFO);
				break;
			}
			num4++;
		}
	}

	private void R_MARKET_REGISTER_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		mWaitForPacketResult = false;
		if (num2 == 0)
		{
			// Broadcast 7004 is sent only for result 0, but broadcast 31 false is sent for every
			// result.
			BroadCastMessenger.Broadcast(7004);
		}
		BroadCastMessenger<bool>.Broadcast(31, false);
	}

	private void R_MARKET_SEARCH_START()
	{
		ListMarketItemInfo.Clear();
		BroadCastMessenger<bool>.Broadcast(31, true);
	}

	/// <summary>
	/// Field offsets: index 8, state 12, seller 16–36, item factor ints 37–56, five socket ints
	/// 57–76, experience 77, gold 81, silver 85, period 89, buyer 93–113, for 114 bytes in all.
	/// </summary>
	private void R_MARKET_SEARCH_ITEM()
	{
		MARKET_ITEMINFO item = default(MARKET_ITEMINFO);
		int num = 0;
		byte[] array = new byte[4];
		byte[] array2 = new byte[21];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mMarketInfoIndex = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mState = BitConverter.ToInt32(array, 0);
		num += 4;
		item.mSeller = string.Empty;
		Array.Copy(mRecvBuffer_1, num, array2, 0, 21);
		// The 21-byte name field is decoded with code page 949 and then passed through
		// GET_VALID_STRING. array2 is reused for the buyer field.
		item.mSeller = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(array2, 0, array2.Length));
		num += 21;
		item.mItemFactor = default(ITEM_FACTOR);
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mIndex = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mDuplication = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mImprove = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mMelt = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mSocketNumber = BitConverter.ToInt32(array, 0);
		num += 4;
		// Five socket entries are always read, whatever value mSocketNumber holds.
		item.mItemFactor.mSocketInfo = new int[5];
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mSocketInfo[0] = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mSocketInfo[1] = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mSocketInfo[2] = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mSocketInfo[3] = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mSocketInfo[4] = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mItemFactor.mExperience = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mGoldMoney = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mSilverMoney = BitConverter.ToInt32(array, 0);
		num += 4;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		item.mPeriod = BitConverter.ToInt32(array, 0);
		num += 4;
		item.mBuyer = string.Empty;
		Array.Copy(mRecvBuffer_1, num, array2, 0, 21);
		item.mBuyer = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(array2, 0, array2.Length));
		num += 21;
		// Entries are de-duplicated by mMarketInfoIndex: the first record with a given index is
		// kept, and later ones are dropped.
		if (!ListMarketItemInfo.Exists((MARKET_ITEMINFO x) => x.mMarketInfoIndex == item.mMarketInfoIndex))
		{
			ListMarketItemInfo.Add(item);
		}
	}

	private void R_MARKET_SEARCH_END()
	{
		mWaitForPacketResult = false;
		BroadCastMessenger.Broadcast(7000);
		BroadCastMessenger<bool>.Broadcast(31, false);
	}

	private void R_MARKET_BUY_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		mWaitForPacketResult = false;
		if (num2 == 0)
		{
			// This branch runs only when num2 is 0, so the broadcast value is always 0.
			BroadCastMessenger<int>.Broadcast(7002, num2);
		}
		else if (num2 == 1)
		{
			// Results 1 to 4 each show their own white message. Any other nonzero result shows
			// nothing, but 31 false is still broadcast.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("존재하지 않는 아이템입니다.", Color.white);
		}
		else if (num2 == 2)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("기간이 만료된 아이템입니다.", Color.white);
		}
		else if (num2 == 3)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("이미 팔린 아이템입니다.", Color.white);
		}
		else if (num2 == 4)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("처리할 수 없는 상황입니다.", Color.white);
		}
		BroadCastMessenger<bool>.Broadcast(31, false);
	}

	private void R_MARKET_COLLECT_OK()
	{
		int num = 0;
		byte[] array = new byte[4];
		num = 8;
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num2 = BitConverter.ToInt32(array, 0);
		num += 4;
		// The second int is the payload sent with 7003 on success. On failure it picks the
		// message: -1 means settlement failed, and any other value means sale cancellation failed.
		Array.Copy(mRecvBuffer_1, num, array, 0, 4);
		int num3 = BitConverter.ToInt32(array, 0);
		num += 4;
		mWaitForPacketResult = false;
		if (num2 == 0)
		{
			BroadCastMessenger<int>.Broadcast(7003, num3);
		}
		else
		{
			// On failure, 7005 is broadcast before the message is shown.
			BroadCastMessenger.Broadcast(7005);
			if (num3 == -1)
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("정산을 실패하였습니다.", Color.white);
			}
			else
			{
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("판매취소를 실패 하였습니다.", Color.white);
			}
		}
		BroadCastMessenger<bool>.Broadcast(31, false);
	}
}
