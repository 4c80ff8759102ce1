/*
 * Handles server reply packets for options, potions, item moves between inventory, equipment,
 * world, trade and shop, shop listings and ranking. Each handler reads consecutive 4-byte integers
 * from mRecvBuffer_1, starting right after the P_SOCKET.OUT_MSG_HEADER_SIZE header, with the
 * result code usually first. Most handlers clear mWaitForItemPacket. They then write the parsed
 * values into the current avatar's entry in S01_GLOBAL_OBJECT or into a PlayerActor, show a result
 * message, and refresh whichever UI windows UIController reports as active in the PLAY scene. Many
 * of them also broadcast an event carrying the result, and then switch off the server loading
 * sequence.
 */
using UnityEngine;
using System;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    #region SYSTEM

    /// <summary>
    /// Reads a result code, an option index and a new state. A nonzero result only clears the wait
    /// flag and hides the loading indicator. On success the state is stored at that index in the
    /// current avatar's mCommunityOptionInfo, and the pair is passed to the GameOptionSetting held
    /// in content slot 1 of the option window, if that window is open.
    /// </summary>
    private void R_SET_COMMUNITY_OPTION_INFO_OK()
	{
		int tIndex = 0;
		byte[] tErrorCode = new byte[4];
		byte[] tCommunityType = new byte[4];
		byte[] tCommunityState = new byte[4];
		int tReturnValue = 0;
		int tCommunityTypeValue = 0;
		int tCommunityStateValue = 0;
		
		// The fields sit back to back as 4-byte ints. With a header of H bytes, the result code is
		// at H, the type at H+4 and the state at H+8. BitConverter.ToInt32 reads each one in the
		// machine's byte order.
		tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tCommunityType, 0, sizeof(int));
		tCommunityTypeValue = BitConverter.ToInt32(tCommunityType, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tCommunityState, 0, sizeof(int));
		tCommunityStateValue = BitConverter.ToInt32(tCommunityState, 0);
		tIndex += sizeof(int);
		
		// The flag is cleared before the result is checked, so a rejected reply releases the wait
		// just as an accepted one does.
		mWaitForItemPacket = false;
		if(tReturnValue != 0)
		{
			if(null != UIController.Instance)
			{
				UIController.Instance.SetActiveServerLoadingSequence(false);
			}
			return;
		}
		// An out-of-range type returns here without hiding the server loading indicator.
		if(tCommunityTypeValue < 0 || tCommunityTypeValue >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo.Length)
		{
			return;
		}
		// 옵션 설정 설정값 초기화.
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo[tCommunityTypeValue] = tCommunityStateValue;
		
		// 게임 옵션 설정 UI 갱신.
		try
		{
			if(null != UIController.Instance)
			{
				// The lookup returns null when the option window is not active in the PLAY scene.
				// The UI refresh is then skipped, but the stored array already holds the new
				// state.
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");
				if(null != tUIObj)
				{
					UIOption tUIOption = tUIObj.CurrSceneUIObj.GetComponent<UIOption>();
					if(null != tUIOption)
					{
						// Content slot 1 is expected to carry a GameOptionSetting. A wrong index
						// or a missing component throws here, and the catch below absorbs the
						// exception.
						tUIOption.uiObjContents[1].GetComponent<GameOptionSetting>().UpdataOptionData(tCommunityTypeValue, tCommunityStateValue);
					}
				}
			}
		}
		catch(Exception tException)
		{
			// The exception is only turned into a string and dropped. That lets a failed UI
			// refresh still reach the loading-indicator call below.
			tException.ToString();
		}
		
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}
	
	/// <summary>
	/// Uses the same three-field layout and flow as the community option reply. The state goes into
	/// the current avatar's mAutoHuntInfo, and the refresh targets the AutoHuntingOptionSetting in
	/// content slot 2 of the option window.
	/// </summary>
	private void R_SET_AUTO_HUNT_INFO_OK()
	{
		int tIndex_0 = 0;
		byte[] tErrorCode_0 = new byte[4];
		byte[] tCommunityType_0 = new byte[4];
		byte[] tCommunityState_0 = new byte[4];
		int tReturnValue_0 = 0;
		int tCommunityTypeValue_0 = 0;
		int tCommunityStateValue_0 = 0;
		
		tIndex_0 = P_SOCKET.OUT_MSG_HEADER_SIZE;
		Array.Copy(mRecvBuffer_1, tIndex_0, tErrorCode_0, 0, sizeof(int));
		tReturnValue_0 = BitConverter.ToInt32(tErrorCode_0, 0);
		tIndex_0 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_0, tCommunityType_0, 0, sizeof(int));
		tCommunityTypeValue_0 = BitConverter.ToInt32(tCommunityType_0, 0);
		tIndex_0 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_0, tCommunityState_0, 0, sizeof(int));
		tCommunityStateValue_0 = BitConverter.ToInt32(tCommunityState_0, 0);
		tIndex_0 += sizeof(int);
		
		mWaitForItemPacket = false;
		if(tReturnValue_0 != 0)
		{
			return;
		}
		// The index is checked against the array length before the write. With a length of 4,
		// indices 0 to 3 are stored, while -1 or 4 end the handler with nothing changed.
		if(tCommunityTypeValue_0 < 0 || tCommunityTypeValue_0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo.Length)
		{
			return;
		}
		// 옵션 설정 설정값 초기화.
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[tCommunityTypeValue_0] = tCommunityStateValue_0;
		
		// 자동 사냥 옵션 설정 UI 갱신.
		try
		{
			if(null != UIController.Instance)
			{
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");
				if(null != tUIObj)
				{
					UIOption tUIOption = tUIObj.CurrSceneUIObj.GetComponent<UIOption>();
					if(null != tUIOption)
					{
						// Slot 2 of uiObjContents is the auto-hunt tab, where the community reply
						// uses slot 1. A mismatch here throws into the catch below.
						tUIOption.uiObjContents[2].GetComponent<AutoHuntingOptionSetting>().UpdataOptionData(tCommunityTypeValue_0, tCommunityStateValue_0);
					}
				}
			}
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}
	
	/// <summary>
	/// Potion packets carry no result code, only a potion type and a count. This handler leaves the
	/// wait flags and the loading indicator untouched.
	/// </summary>
	private void R_POTION_STAT_INFO()
	{
		int tIndex = 0;
		byte[] tPotionType = new byte[4];
		byte[] tPotion = new byte[4];
		int tPotionTypeValue = 0;
		int tPotionValue = 0;

		tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		Array.Copy(mRecvBuffer_1, tIndex, tPotionType, 0, sizeof(int));
		tPotionTypeValue = BitConverter.ToInt32(tPotionType, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tPotion, 0, sizeof(int));
		tPotionValue = BitConverter.ToInt32(tPotion, 0);
		tIndex += sizeof(int);

		// The matching field is overwritten, not incremented. For example, type LIFE with value 7
		// sets mLifePotion to 7. A type that matches none of the four enum values is ignored.
		if(tPotionTypeValue == (int)UtilitySetting.E_POTION_TYPE.LIFE)
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLifePotion = tPotionValue;
		}
		else if(tPotionTypeValue == (int)UtilitySetting.E_POTION_TYPE.MANA)
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mManaPotion = tPotionValue;
		}
		else if(tPotionTypeValue == (int)UtilitySetting.E_POTION_TYPE.STRENGTH)
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrengthPotion = tPotionValue;
		}
		else if(tPotionTypeValue == (int)UtilitySetting.E_POTION_TYPE.WISDOM)
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdomPotion = tPotionValue;
		}
		else
		{
		}
	}
	
	/// <summary>
	/// The avatar index is read only to keep the offset right. The result is shown as message 419 on
	/// 0 and 420 on anything else; the recipe window hears it as made (2) or failed (1), with the slot.
	/// </summary>
	private void R_USE_INVENTORY_ITEM_OK()
	{
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		byte[] tAvatarIndex = new byte[4];
		byte[] tInventorySlotNumber = new byte[4];
		int tReturnValue = 0;
		int tAvatarIndexValue = 0;
		int tInventorySlotNumberValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tAvatarIndex, 0, sizeof(int));
		tAvatarIndexValue = BitConverter.ToInt32(tAvatarIndex, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tInventorySlotNumber, 0, sizeof(int));
		tInventorySlotNumberValue = BitConverter.ToInt32(tInventorySlotNumber, 0);
		tIndex += sizeof(int);
		// The slot number is read so it can be forwarded to the recipe event below. The wait flag
		// is cleared before either message is shown.
		mWaitForItemPacket = false;
		if(tReturnValue == 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(419));
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(420), Color.red);
		}
		
		// Both broadcasts go out whatever the result. Listeners of event 22 receive the raw code,
		// so a code of 3 arrives as 3, while the recipe event gets the collapsed value.
		BroadCastMessenger<int>.Broadcast(22, tReturnValue);
		BroadCastMessenger<int, int>.Broadcast(BroadCastType.RECIPE_USE_RESULT, tReturnValue == 0 ? 2 : 1, tInventorySlotNumberValue);
		// The click sound plays on success and failure alike.
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_MOUSE_CLICK_BUTTON);
		
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	/// <summary>
	/// Reads a result code, a slot type and a slot index. The result selects message 396 or 397
	/// (shown in red). The slot type alone decides which window is refreshed afterwards.
	/// </summary>
	private void R_INVENTORY_TO_WORLD_OK()
	{
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		byte[] tSlotType = new byte[4];
		byte[] tSlotIndex = new byte[4];
		int tReturnValue = 0;
		int tSlotTypeValue = 0;
		int tSlotIndexValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tSlotType, 0, sizeof(int));
		tSlotTypeValue = BitConverter.ToInt32(tSlotType, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tSlotIndex, 0, sizeof(int));
		tSlotIndexValue = BitConverter.ToInt32(tSlotIndex, 0);
		tIndex += sizeof(int);
		mWaitForItemPacket = false;
		
		if(tReturnValue == 0)
		{
			//  성공
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(396));
		}
		else
		{
			// 실패
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(397), Color.red);
		}
		
		// Item Info UI 갱신
		if(tSlotTypeValue == (int)UtilitySetting.E_Please_Select_The_Inventory_Slot.ITEM_THROW_AWAY)
		{
			// A slot type equal to ITEM_THROW_AWAY refreshes only the top menu. Any other value
			// refreshes the throw-away item view inside the character panel instead.
			try
			{
				// UIController.Instance is used here without a null check. If it is missing, the
				// resulting exception is absorbed by the catch, and the later null-checked call
				// skips the loading indicator.
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
				if(null != tUIObj)
				{
					UITopMenu tUITopMenu = tUIObj.CurrSceneUIObj.GetComponent<UITopMenu>();
					if(null != tUITopMenu)
					{
						tUITopMenu.UpdateTopMenu();
					}
				}
			}
			catch(Exception tException)
			{
				tException.ToString();
			}
		}
		else
		{
			try
			{
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
				if(null != tUIObj)
				{
					UICharacterPanel tUICharacterPanel = tUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
					if(null != tUICharacterPanel)
					{
						tUICharacterPanel.Equipment.ItemThrowAwayInfo.UpdateThrowAwayItem();
					}
				}
			}
			catch(Exception tException)
			{
				tException.ToString();
			}
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	// 오브젝트별 장비 적용 패킷
	private void R_OBJECT_EQUIP_INFO()
	{
		// The layout is fixed at fifteen 4-byte ints (60 bytes) after the header. First come the
		// result, object index, unique number and equip slot. Then come the ITEM_FACTOR fields:
		// index, duplication, improve, melt, socket number, five socket entries and experience.
		// Unlike the other item replies, this handler leaves mWaitForItemPacket untouched.
		int tIndex_1 = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode_1 = new byte[4];
		byte[] tObjectIndex = new byte[4];
		byte[] tUniqueNumber = new byte[4];
		byte[] tEquipType = new byte[4];
		ITEM_FACTOR tItemFactor = new ITEM_FACTOR();
		int tReturnValue_1 = 0;
		int tObjectIndexValue;
		int tUniqueNumberValue;
		int tEquipTypeValue;
		
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tReturnValue_1 = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tObjectIndex, 0, sizeof(int));
		tObjectIndexValue = BitConverter.ToInt32(tObjectIndex, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tUniqueNumber, 0, sizeof(int));
		tUniqueNumberValue = BitConverter.ToInt32(tUniqueNumber, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tEquipType, 0, sizeof(int));
		tEquipTypeValue = BitConverter.ToInt32(tEquipType, 0);
		tIndex_1 += sizeof(int);
		
		// tErrorCode_1 is reused as a 4-byte scratch buffer for every remaining field. Reuse works
		// because each value is converted before the next copy overwrites it.
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mIndex = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mDuplication = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mImprove = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mMelt = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mSocketNumber = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		
		// socket info
		tItemFactor.mSocketInfo = new int[5];
		// Exactly five socket entries are read, whatever mSocketNumber holds, so the offset after
		// this block is always 20 bytes further on.
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mSocketInfo[0] = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mSocketInfo[1] = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mSocketInfo[2] = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mSocketInfo[3] = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mSocketInfo[4] = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tItemFactor.mExperience = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);

		// 해당 오브젝트가 설치 유무 체크
		if(tReturnValue_1 == 1)
		{
			// Only a result code of 1 applies the equipment; any other value leaves the packet
			// parsed but unused. The scan takes the first PlayerActors entry that is valid and
			// matches both the object index and the unique number.
			PlayerActor tTargetObj = null;
			for(int i=0 ; i<PlayerActors.Length ; i++)
			{
				// 유효한 객체만 비교
				if(PlayerActors[i].mValidState == false)continue;
				
				// object check
				if(tObjectIndexValue != PlayerActors[i].ObjectIndex)continue;
				
				// uniquenumber check
				if(tUniqueNumberValue == PlayerActors[i].UniqueNumber)
				{
					tTargetObj = PlayerActors[i];
					break;
				}
			}

			if(null == tTargetObj)
			{
				// When no valid actor matches both keys, the equipment update is dropped.
				return;
			}

			if(tEquipTypeValue < 0 || tEquipTypeValue >= tTargetObj.AvatarInfo.mEquipInfo.Length || tEquipTypeValue >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo.Length)
			{
				// The slot index must fit both the target actor's mEquipInfo and the local
				// avatar's, because either may be written below. For example, with lengths of 10
				// and 10, slot 10 is rejected.
				return;
			}
			
			// 리스트 내부에 대상이 발견되면 장비 적용
			// 다른 오브젝트에 해당하는 장비이기때문에 해당오브젝트의 전개인포를 적용시킨다.
			if(tEquipTypeValue == (int)UtilitySetting.EQUIP_INFO.WEAPON)
			{
				// The item's second type value is mapped to a weapon type. 13, 17 and 19 give 1;
				// 14, 16 and 20 give 2; 15, 18 and 21 give 3. Any other value leaves 0; for
				// example, type 16 sets mWeapon to 2. The lookup can be repeated up to nine times
				// for one item.
				int tWeaponTypeValue = 0;
				if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 13)
				{
					tWeaponTypeValue = 1;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 14)
				{
					tWeaponTypeValue = 2;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 15)
				{
					tWeaponTypeValue = 3;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 16)
				{
					tWeaponTypeValue = 2;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 17)
				{
					tWeaponTypeValue = 1;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 18)
				{
					tWeaponTypeValue = 3;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 19)
				{
					tWeaponTypeValue = 1;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 20)
				{
					tWeaponTypeValue = 2;
				}
				else if(S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_ITEM_DATA(tItemFactor.mIndex) == 21)
				{
					tWeaponTypeValue = 3;
				}
				
				// 자신의 캐릭터이면 로컬 정보도 변경
				if(PlayerActors[0].ObjectIndex == tTargetObj.ObjectIndex && PlayerActors[0].UniqueNumber == tTargetObj.UniqueNumber)
				{
					// PlayerActors[0] is compared as the local player. When it is the target, the
					// global avatar info gets the same weapon type and slot data, so the local
					// record and the actor stay alike.
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon = tWeaponTypeValue;
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[tEquipTypeValue].Assign(tItemFactor);
				}
				// 타임 오브젝트의 전개정보를 변경
				tTargetObj.AvatarInfo.mWeapon = tWeaponTypeValue; 
				tTargetObj.AvatarInfo.mEquipInfo[tEquipTypeValue].Assign(tItemFactor);
				// This runs after the slot data has been assigned, so the actor is reset with the
				// new item factor in place.
				tTargetObj.ResetForceEquipment(tEquipTypeValue);
			}
			else
			{
				if(tEquipTypeValue == (int)UtilitySetting.EQUIP_INFO.WEAPON)
				{
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.I_LOCK_ON);
				}
				else
				{
					// 일반 아이템 착용
					S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(12);
				}
				
				// 자신의 캐릭터이면 로컬 정보도 변경
				if(PlayerActors[0].ObjectIndex == tTargetObj.ObjectIndex && PlayerActors[0].UniqueNumber == tTargetObj.UniqueNumber)
				{
					// For non-weapon slots, mWeapon is left as it was; only the equip slot and the
					// actor's equipment reset change.
					S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[tEquipTypeValue].Assign(tItemFactor);
				}
				tTargetObj.AvatarInfo.mEquipInfo[tEquipTypeValue].Assign(tItemFactor);
				tTargetObj.ResetForceEquipment(tEquipTypeValue);
			}
		}
	}
	
	private void R_INVENTORY_TO_EQUIP_OK()
	{
		// Reads a result code, an inventory slot and an item slot type. Both the action and item
		// wait flags are cleared. The assemble sound plays before the result is checked, so it
		// plays on failure too. Success shows message 392 and updates the option window; failure
		// shows 393 in red.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		byte[] tInventorySlotNumber = new byte[4];
		byte[] tItemSlotType = new byte[4];
		int tReturnValue = 0;
		int tInventorySlotValue = 0;
		int tItemSlotTypeValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tInventorySlotNumber, 0, sizeof(int));
		tInventorySlotValue = BitConverter.ToInt32(tInventorySlotNumber, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tItemSlotType, 0, sizeof(int));
		tItemSlotTypeValue = BitConverter.ToInt32(tItemSlotType, 0);
		tIndex += sizeof(int);
		mWaitForActionPacket = false;
		mWaitForItemPacket = false;

		// This reset for slot type 12 runs before the result is examined, so it happens even when
		// equipping failed. It is skipped when UI_InGame is null.
		if(tItemSlotTypeValue == 12 && null != UI_InGame)
		{
			// 빠른 장착에서 씀
			UI_InGame.UIUseItem.uiSecondaryWeaponSet.Reset();
		}
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_ASSEMBLE_ITEM);
		
		if(tReturnValue == 0)
		{
			//  성공
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(392));
			try
			{
				// Only a successful equip refreshes the option window's data.
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");
				if(null != tUIObj)
				{
					UIOption tUIOption = tUIObj.CurrSceneUIObj.GetComponent<UIOption>();
					if(null != tUIOption)
					{
						// 아이템 장착시, 해제시
						tUIOption.UpdateData();
					}
				}
			}
			catch(Exception tException)
			{
				tException.ToString();
			}
		}
		else
		{
			// 실패
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(393), Color.red);
		}
		
		// Item Info UI 갱신
		try
		{
			// The character panel and the inventory are refreshed on both outcomes, each in its
			// own try block.
			UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
			if(null != tUIObj)
			{
				UICharacterPanel tUICharacterPanel = tUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
				if(null != tUICharacterPanel)
				{
					tUICharacterPanel.UpdateEquipmentInfo();
				}
			}
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		try
		{
			// Because this try block is separate, the inventory still refreshes when the character
			// panel refresh above throws.
			UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven");
			if(null != tUIObj)
			{
				UIInven tUIInven = tUIObj.CurrSceneUIObj.GetComponent<UIInven>();
				if(null != tUIInven)
				{
					tUIInven.UpdateItem();
				}
			}
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	/// <summary>
	/// Equip to inventory ok.
	/// </summary>
	private void R_EQUIP_TO_INVENTORY_OK()
	{
		// Same three-field layout as the equip reply, and it shares messages 392 and 393 with it.
		// Both wait flags are cleared and the assemble sound plays before the result is checked.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		byte[] tInventorySlotNumber = new byte[4];
		byte[] tItemSlotType = new byte[4];
		int tReturnValue = 0;
		int tInventorySlotValue = 0;
		int tItemSlotTypeValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tInventorySlotNumber, 0, sizeof(int));
		tInventorySlotValue = BitConverter.ToInt32(tInventorySlotNumber, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tItemSlotType, 0, sizeof(int));
		tItemSlotTypeValue = BitConverter.ToInt32(tItemSlotType, 0);
		tIndex += sizeof(int);
		mWaitForActionPacket = false;
		mWaitForItemPacket = false;
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_ASSEMBLE_ITEM);
		
		if(tReturnValue == 0)
		{
			//  성공
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(392));
		}
		else
		{
			// 실패
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(393), Color.red);
		}
		
		// 빠른 장착에서 씀
		if(tItemSlotTypeValue == 300 && null != UI_InGame)
		{
			// Here the quick-equip reset is keyed to slot type 300, while the equip reply uses 12.
			// The reset happens after the result message, on either outcome.
			UI_InGame.UIUseItem.uiSecondaryWeaponSet.Reset();
		}

		// Item Info UI 갱신 

		// UICharacterPanel 갱신 
		try
		{
			// The character panel's equipment item view is refreshed here, not the full
			// UpdateEquipmentInfo used by the equip reply.
			UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
			if(null != tUIObj)
			{
				UICharacterPanel tUICharacterPanel = tUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
				if(null != tUICharacterPanel)
				{
					tUICharacterPanel.Equipment.UpdateEquipmentItem();
				}
			}
			
			// UIInven갱신 
			tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven");
			// This lookup shares a try block with the character panel refresh. An exception there
			// skips the inventory update.
			if(null != tUIObj)
			{
				UIInven tUIInven = tUIObj.CurrSceneUIObj.GetComponent<UIInven>();
				if(null != tUIInven)
				{
					tUIInven.UpdateItem();
				}
			}
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}
	
	/// <summary>
	/// Inventory to trade ok.
	/// </summary>
	private void R_INVENTORY_TO_TRADE_OK()
	{
		// Reads four fields: a result code, a source slot type, a target slot type and a target
		// slot index. Only the result and source slot type are used after parsing. The result
		// selects message 399 or 400.
		int tIndex_1 = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode_1 = new byte[4];
		byte[] tSourceSizeType = new byte[4];
		byte[] tTargetSlotType = new byte[4];
		byte[] tTargetSlotIndex = new byte[4];
		int tReturnValue_1 = 0;
		int tSourceSlotTypeValue = 0;
		int tTargetSlotTypeValue = 0;
		int tTargetSlotIndexValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tReturnValue_1 = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tSourceSizeType, 0, sizeof(int));
		tSourceSlotTypeValue = BitConverter.ToInt32(tSourceSizeType, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tTargetSlotType, 0, sizeof(int));
		tTargetSlotTypeValue = BitConverter.ToInt32(tTargetSlotType, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tTargetSlotIndex, 0, sizeof(int));
		tTargetSlotIndexValue = BitConverter.ToInt32(tTargetSlotIndex, 0);
		tIndex_1 += sizeof(int);
		mWaitForItemPacket = false;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_ASSEMBLE_ITEM);
		
		if(tReturnValue_1 == 0)
		{
			//  성공
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(399));
		}
		else
		{
			// 실패
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(400), Color.red);
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
		// Event 27 is raised after the loading indicator is switched off. It carries the result
		// code and the source slot type, for example (0, 5) for a successful move from slot type
		// 5.
		BroadCastMessenger<int, int>.Broadcast(27, tReturnValue_1, tSourceSlotTypeValue);
	}

	/// <summary>
	/// Trade to inventory ok.
	/// </summary>
	private void R_TRADE_TO_INVENTORY_OK()
	{
		// Uses the same four-field layout as the inventory-to-trade reply but shows message 401 or
		// 402. It raises no event, so only the message and the loading indicator react to it.
		int tIndex_1 = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode_1 = new byte[4];
		byte[] tSourceSizeType = new byte[4];
		byte[] tTargetSlotType = new byte[4];
		byte[] tTargetSlotIndex = new byte[4];
		int tReturnValue_1 = 0;
		int tSourceSlotTypeValue = 0;
		int tTargetSlotTypeValue = 0;
		int tTargetSlotIndexValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex_1, tErrorCode_1, 0, sizeof(int));
		tReturnValue_1 = BitConverter.ToInt32(tErrorCode_1, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tSourceSizeType, 0, sizeof(int));
		tSourceSlotTypeValue = BitConverter.ToInt32(tSourceSizeType, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tTargetSlotType, 0, sizeof(int));
		tTargetSlotTypeValue = BitConverter.ToInt32(tTargetSlotType, 0);
		tIndex_1 += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex_1, tTargetSlotIndex, 0, sizeof(int));
		tTargetSlotIndexValue = BitConverter.ToInt32(tTargetSlotIndex, 0);
		tIndex_1 += sizeof(int);
		mWaitForItemPacket = false;
		
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_ASSEMBLE_ITEM);
		
		if(tReturnValue_1 == 0)
		{
			//  성공
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(401));
		}
		else
		{
			// 실패
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(402), Color.red);
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}
	
	private void R_INVENTORY_TO_SHOP_OK()
	{
		// Reads a result code, an item action and an inventory slot. The result selects message
		// 394 or 395. The top menu and the sell view in the character panel are refreshed on
		// either result, inside one try block.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		byte[] tItemAction = new byte[4];
		byte[] tInventorySlotNumber = new byte[4];
		int tReturnValue = 0;
		int tItemActionValue = 0;
		int tInventorySlotNumberValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tItemAction, 0, sizeof(int));
		tItemActionValue = BitConverter.ToInt32(tItemAction, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tInventorySlotNumber, 0, sizeof(int));
		tInventorySlotNumberValue = BitConverter.ToInt32(tInventorySlotNumber, 0);
		tIndex += sizeof(int);
		
		mWaitForItemPacket = false;
		
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_ASSEMBLE_ITEM);
		
		if(tReturnValue == 0)
		{
			//  성공
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(394));
		}
		else
		{
			// 실패
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(395), Color.red);
		}
		
		// Item Info UI 갱신
		try
		{
			UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
			if(null != tUIObj)
			{
				UITopMenu tUITopMenu = tUIObj.CurrSceneUIObj.GetComponent<UITopMenu>();
				if(null != tUITopMenu)
				{
					tUITopMenu.UpdateTopMenu();
				}
			}
			
			// This second lookup sits in the same try block as the top menu. An exception in the
			// top menu refresh skips the sell-item refresh.
			tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
			if(null != tUIObj)
			{
				UICharacterPanel tUICharacterPanel = tUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
				if(null != tUICharacterPanel)
				{
					tUICharacterPanel.Equipment.ItemThrowAwayInfo.UpdateSellItem();
				}
			}
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	private void R_SHOP_TO_INVENTORY_OK()
	{
		// Reads five fields: result code, item action, shop tab type, shop slot and inventory
		// slot. Result 1 shows message 380 in red. Result 2 shows nothing and plays no sound.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		byte[] tItemAction = new byte[4];
		byte[] tShopTabType = new byte[4];
		byte[] tShopSlotNumber = new byte[4];
		byte[] tInventorySlotNumber = new byte[4];
		int tReturnValue = 0;
		int tItemActionValue = 0;
		int tShopTabTypeValue = 0;
		int tShopSlotNumberValue = 0;
		int tInventorySlotNumberValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tItemAction, 0, sizeof(int));
		tItemActionValue = BitConverter.ToInt32(tItemAction, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tShopTabType, 0, sizeof(int));
		tShopTabTypeValue = BitConverter.ToInt32(tShopTabType, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tShopSlotNumber, 0, sizeof(int));
		tShopSlotNumberValue = BitConverter.ToInt32(tShopSlotNumber, 0);
		tIndex += sizeof(int);
		Array.Copy(mRecvBuffer_1, tIndex, tInventorySlotNumber, 0, sizeof(int));
		tInventorySlotNumberValue = BitConverter.ToInt32(tInventorySlotNumber, 0);
		tIndex += sizeof(int);
		
		mWaitForItemPacket = false;
		try
		{
			// resultvalue
			if(tReturnValue == 1)
			{
				// 구매 골드 부족
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(380), Color.red);
			}
			else if(tReturnValue == 2)
			{
				// 인벤토리 공간 부족
			}
			else
			{
				// Every result other than 1 and 2, not only 0, takes this path. It plays the
				// assemble sound, shows message 381 and refreshes the top menu.
				S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)A_SOUND_PATH.eEFFECT_SOUND_PATH.B_ASSEMBLE_ITEM);
				
				// 구매 성공
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(381));
				// Top menu ui 갱신
				try
				{
					UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
					if(null != tUIObj)
					{
						UITopMenu tUITopMenu = tUIObj.CurrSceneUIObj.GetComponent<UITopMenu>();
						if(null != tUITopMenu)
						{
							tUITopMenu.UpdateTopMenu();
						}
					}
				}
				catch(Exception tException)
				{
					// This inner catch logs through Debug.Log. The outer catch below only discards
					// its exception.
					Debug.Log(tException.ToString());
				}
			}
			
			// Event 2103 is sent for every result, with the shop slot (the item asked for), so the
			// event shop can count that item down.
			BroadCastMessenger<int , int> .Broadcast(2103, tReturnValue , tShopSlotNumberValue);
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}
	
	private void R_SHOP_GOLD_INFO_OK()
	{
		// PACKET_TO_G_SHOP_GOLD_INFO continues parsing from the offset just after the result code
		// and returns the next offset. It runs before the result check, so the body is consumed
		// even for a rejected reply.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		int tReturnValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		
		tIndex = PACKET_TO_G_SHOP_GOLD_INFO(tIndex);
		
		mWaitForItemPacket = false;
		// Only a zero result raises event 2101, which carries mG_SHOP_GOLD_INFO_FOR_PACKET. This
		// handler does not touch the loading indicator.
		if(tReturnValue != 0)
		{
			return;
		}
		
		BroadCastMessenger<G_SHOP_GOLD_INFO>.Broadcast(2101, mG_SHOP_GOLD_INFO_FOR_PACKET);
	}
	
	private void R_SHOP_SILVER_INFO_OK()
	{
		// Follows the same parse-then-check order as the gold listing reply, using
		// PACKET_TO_G_SHOP_SILVER_INFO.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		int tReturnValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		
		tIndex = PACKET_TO_G_SHOP_SILVER_INFO(tIndex);
		
		mWaitForItemPacket = false;
		if(tReturnValue != 0)
		{
			return;
		}
		
		try
		{
			// On success, the open shop window receives mG_SHOP_GOLD_INFO's silver counterpart,
			// mG_SHOP_SILVER_INFO_FOR_PACKET.
			UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName (UtilitySetting.E_SCENE_TYPE.PLAY, "UIShop");
			if(null != tUIObj)
			{
				UIShop tUIShop = tUIObj.CurrSceneUIObj.GetComponent<UIShop>();
				if(null != tUIShop)
				{
					// 상점 은화  데이타 reset시켜주기
					tUIShop.UpdateShopSilverItemResetData(mG_SHOP_SILVER_INFO_FOR_PACKET);
				}
			}
			// Event 2100 carries no payload. Because it sits in the same try block as the shop
			// window update, an exception in that update skips the event.
			BroadCastMessenger.Broadcast(2100);
		}
		catch(Exception tException)
		{
			tException.ToString();
		}
		
		// UI 서버 Sync검사
		if(null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	#endregion

	#region RANKING
	private void R_RANK_INFO_OK()
	{
		// Follows the same shape as the gold listing reply: PACKET_TO_G_RANK_INFO parses the body
		// before the result check, and only a zero result broadcasts mG_RANK_INFO_FOR_PACKET as
		// event 2500. The loading indicator is left as it is.
		int tIndex = P_SOCKET.OUT_MSG_HEADER_SIZE;
		byte[] tErrorCode = new byte[4];
		int tReturnValue = 0;
		
		Array.Copy(mRecvBuffer_1, tIndex, tErrorCode, 0, sizeof(int));
		tReturnValue = BitConverter.ToInt32(tErrorCode, 0);
		tIndex += sizeof(int);
		
		tIndex = PACKET_TO_G_RANK_INFO(tIndex);
		
		mWaitForItemPacket = false;
		if(tReturnValue != 0)
		{
			return;
		}
		
		BroadCastMessenger<G_RANK_INFO>.Broadcast(2500, mG_RANK_INFO_FOR_PACKET);
	}
	#endregion

}
