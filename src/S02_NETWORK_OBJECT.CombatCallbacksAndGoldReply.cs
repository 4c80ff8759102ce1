/*
 * Handles two server replies. The combat callback reads the selected level combat index and checks
 * that entry's state and time in the world info. If any check fails it clears popups and stops;
 * otherwise it marks the player as occupied by the network and calls T_ZONE_1. The gold reply
 * reads three 4-byte integers from mRecvBuffer_1 and clears mWaitForGoldPacket. It then updates
 * the current avatar's dates according to the result and command type, hides server loading and
 * shows the result popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	private void onCallbackLevelCombat_ResponseOk()
    {
		int lTribeLevelBattle_Index = UtilitySetting.Get_LevelCombatIndex();
		// A negative index means no level combat is selected, so popups are cleared without a
		// message.
		if(lTribeLevelBattle_Index < 0)
        {
			if(null != UIController.Instance)
				UIController.Instance.ClearPopup();
			return;
        }
		// Entry needs a state of exactly 1 at this index.
		if(S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleState[lTribeLevelBattle_Index] != 1)
        {
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("지금은 참가할 수 없습니다.");
			if (null != UIController.Instance)
				UIController.Instance.ClearPopup();
			return;
			
		}

		// Together with the next check, time must be 1 to 5 inclusive; for example, 0 or 6 both
		// show the message and return.
		if (S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleTime[lTribeLevelBattle_Index] < 1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("지금은 참가할 수 없습니다.");
			if (null != UIController.Instance)
				UIController.Instance.ClearPopup();
			return;
		}
		if (S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeLevelBattleTime[lTribeLevelBattle_Index] > 5)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("지금은 참가할 수 없습니다.");
			if (null != UIController.Instance)
				UIController.Instance.ClearPopup();
			return;
		}
		Debug.Log("세력쟁 장소로 이동");

		// The flag is set before T_ZONE_1 is called.
		S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork = true;
		T_ZONE_1(5, 0);

	}
	private void onCallbackPvpResponse_Cancel()
    {
		if (null != UIController.Instance)
			UIController.Instance.ClearPopup();
	}
	private void R_BUY_GOLD_MONEY_OK()
	{
		int i;

		byte[] btBuffer32 = new byte[4];

		int lPacketResult = 0;
		int lPacketCommandType = 0;
		int lPacketCommandUpdateDate = 0;

		// Fields start at byte 8: result is at 8–11, command type at 12–15 and update date at
		// 16–19, each read in the machine's byte order.
		i = 8;

		Array.Copy(mRecvBuffer_1, i, btBuffer32, 0, 4);
		lPacketResult = System.BitConverter.ToInt32(btBuffer32, 0);
		i = i + 4;

		Array.Copy(mRecvBuffer_1, i, btBuffer32, 0, 4);
		lPacketCommandType = System.BitConverter.ToInt32(btBuffer32, 0);
		i = i + 4;

		Array.Copy(mRecvBuffer_1, i, btBuffer32, 0, 4);
		lPacketCommandUpdateDate = System.BitConverter.ToInt32(btBuffer32, 0);
		i = i + 4;

		// Cleared for every result code, before any branch runs.
		mWaitForGoldPacket = false;

		if(lPacketResult == 1)
		{
			//구매할수 없는 사용자
        } 
		else if(lPacketResult == 2)
        {
			//아이템을 인식할수 없음, Play Store에 있는 정보와 다른 정보 입니다.
			BroadCastMessenger.Broadcast(2104);

		}
		else if (lPacketResult == 3)
        {
			if(lPacketCommandType == 0)
            {
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPremiumDungeonDate = lPacketCommandUpdateDate;
			}
			// 팝업메세지
			BroadCastMessenger.Broadcast(2105);
			
		}
		else if (lPacketResult == 4)
		{
			if (lPacketCommandType == 0)
			{

				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mDayGoldBuyDate = lPacketCommandUpdateDate;

				// Reuses i, since the parse offset is no longer needed; all 20 entries are reset
				// to 0.
				for(i = 0; i < 20; ++i)
                {
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mDayGoldAddDate[i] = 0;
                }
				// 팝업메세지
				BroadCastMessenger.Broadcast(2106);
			}
		}

		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}

		// The popup gets the raw type and result, including codes 1, 2 and any unlisted value.
		if(null != UIController.Instance && null != IAPManager.Instance)
        {
			UIController.Instance.SetActiveGoldBuyConfirmResultPopup(lPacketCommandType, lPacketResult);
        }

	}


}
