/*
 * Decodes server replies about skill points, outlaw status, auto-recovery ratios, inventory,
 * equipment, trade slots and hotkeys from mRecvBuffer_1. It writes the values into the current
 * avatar's record in S01_GLOBAL_OBJECT and refreshes any matching open panels. Every handler reads
 * consecutive 4-byte integers from byte 8 onward, in the order the server packs them, with
 * BitConverter's host byte order. Reply handlers clear mWaitForItemPacket before they check the
 * error code. UI refreshes run inside try/catch blocks that discard exceptions, so a missing panel
 * can't undo state that was already stored.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Global;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Reply to spending a skill point: the error code is at byte 8 and a point value at byte 12.
	/// Nothing is changed unless the error code is 0.
	/// </summary>
	private void R_USE_SKILL_POINT_OK()
	{
		int _index;
		byte[] _buf = new byte[4];
		// Payload fields start at byte 8. Each field is a 4-byte int, so _index moves forward by 4
		// after each read; the same layout rule holds for every handler below.
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _error_code = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _point = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		// The flag is cleared before the error check, so a failed reply also drops it.
		this.mWaitForItemPacket = false;
		if (_error_code != 0)
		{
			return;
		}
		try
		{
			if (null != UIController.Instance)
			{
				// The lookup can return null when the character panel isn't open in the play
				// scene; the null checks let the refresh be skipped silently.
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
				if (null != tUIObj)
				{
					UICharacterPanel characterPanel = tUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
					if (null != characterPanel)
					{
						characterPanel.Skill.UpdateSkillInfoList();
					}
				}
				
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(385));
				
				UIObj topMenuUiObj;
				topMenuUiObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
				if (null != topMenuUiObj)
				{
					UITopMenu playSceneTopMenu = topMenuUiObj.CurrSceneUIObj.GetComponent<UITopMenu>();
					if (null != playSceneTopMenu)
					{
						playSceneTopMenu.UpdateTopMenu();
					}
				}
				
			}
		}
		catch (Exception e)
		{
			e.ToString();
		}
		// This runs after the try block, so the loading indicator is turned off even when a panel
		// refresh threw. It is only reached on success, because the error path returned earlier.
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	/// <summary>
	/// Updates kill points and outlaw fields for one player actor. The packet holds nine ints in
	/// this order: object type, object index, unique number, two kill-point values, outlaw state,
	/// outlaw point, ready state and ready time.
	/// </summary>
	private void R_OBJECT_OUTLAW_INFO()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _obj_type = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _obj_index = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _unique_number = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int killPointWithoutRev = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int killPointWithRev = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _outlaw_state = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _outlaw_point = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _outlaw_ready_state = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _outlaw_ready_time = BitConverter.ToInt32(_buf, 0);
		_index += 4;

        int _actor_index = 0;
        // Linear scan of the 300 actor slots that stops at the first valid slot matching both
        // object index and unique number. When no slot matches, _actor_index ends at 300 and the
        // guard below skips every write.
        for (; _actor_index < 300; _actor_index++)
        {
            if (PlayerActors[_actor_index].mValidState)
            {
                if (PlayerActors[_actor_index].ObjectIndex == _obj_index &&
                    PlayerActors[_actor_index].UniqueNumber == _unique_number)
                {
                    break;
                }
            }
        }

        if (_actor_index < 300)
        {
            // Actor slot 0 is handled as the current avatar, so its values are also copied into
            // the global avatar record, which other handlers such as R_OUTLAW_STATE_OK read.
            if (_actor_index == 0)
            {
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[0] = killPointWithoutRev;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKillPlayerPoint[1] = killPointWithRev;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState = _outlaw_state;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint = _outlaw_point;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawReadyState = _outlaw_ready_state;
                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawReadyTime = _outlaw_ready_time;
            }
            PlayerActors[_actor_index].AvatarInfo.mKillPlayerPoint[0] = killPointWithoutRev;
            PlayerActors[_actor_index].AvatarInfo.mKillPlayerPoint[1] = killPointWithRev;
            PlayerActors[_actor_index].AvatarInfo.mOutlawState = _outlaw_state;
            PlayerActors[_actor_index].AvatarInfo.mOutlawPoint = _outlaw_point;
            PlayerActors[_actor_index].AvatarInfo.mOutlawReadyState = _outlaw_ready_state;
            PlayerActors[_actor_index].AvatarInfo.mOutlawReadyTime = _outlaw_ready_time;
        }
	}

	/// <summary>
	/// On success, sets the outlaw button from the stored global mOutlawState; the _outlaw_state
	/// value decoded from this packet isn't what is passed to the button.
	/// </summary>
	private void R_OUTLAW_STATE_OK()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _error_code = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _outlaw_state = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		this.mWaitForItemPacket = false;
		if (_error_code != 0)
		{
			return;
		}
		if (null != UI_InGame)
		{
			UI_InGame.SetActivateOutLawBtn(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawState);
		}
	}

	/// <summary>
	/// Stores the life and mana auto-recovery ratios on the current avatar, but only when the error
	/// code is 0.
	/// </summary>
	private void R_AUTO_RECOVERY_RATIO_OK()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _error_code = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _auto_recovery_life_ratio = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _auto_recovery_mana_ratio = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		this.mWaitForItemPacket = false;
		if (_error_code != 0)
		{
			return;
		}
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryLifeRatio = _auto_recovery_life_ratio;
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoRecoveryManaRatio = _auto_recovery_mana_ratio;
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}

	/// <summary>
	/// Applies one inventory change. _position is a reason code that selects the side effects
	/// (messages, news, hotkey broadcasts, panel refresh). _inventory_index picks the slot, and a
	/// negative value means the packet carries a currency total instead of an item.
	/// </summary>
	private void R_INVENTORY_INFO()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _inventory_index = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		// Item block of twelve ints: index, duplication, improve, melt, socket number, five socket
		// values and experience. With the two header ints it ends at byte 64, and R_EQUIP_INFO and
		// R_TRADE_INFO use the same block.
		ITEM_FACTOR _item_info = new ITEM_FACTOR();
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mIndex = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mDuplication = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mImprove = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mMelt = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketNumber = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		_item_info.mSocketInfo = new int[5];
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[0] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[1] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[2] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[3] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[4] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mExperience = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		// Position 35 records the item currently in the slot into LoseItemFactors when that list
		// exists. This read must stay above the Assign further down, which overwrites the slot.
		if (_position == 35 && this.LoseItemFactors != null && _inventory_index != -1)
		{
			ITEM_FACTOR mLoseItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[_inventory_index];
			this.LoseItemFactors.Add(mLoseItem);
		}
		// Currency branch: mDuplication holds the new total, not a delta, and any slot index below
		// zero lands here.
		if (_inventory_index < 0)
		{
			if (_position == 1)
			{
				// The gain shown is the new total minus the stored silver, for example stored 100
				// and packet 250 gives 150. It must be computed before the silver field is
				// overwritten below.
				int diff = _item_info.mDuplication - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney;
				string tempStr = string.Format("{0} 은화를 주웠습니다.", diff);
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(tempStr);
				S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(4);
			}
			// These positions update gold; every other negative-index position overwrites silver
			// instead.
			if (_position == 37 || _position == 38 || _position == 39 || _position == 40 || _position == 60 || _position == 66 || _position == 67 || _position == 69 || _position == 72)
			{
				if (_position == 67)
				{
					// Same delta rule for gold at position 67, shown with thousands separators
					// through {0:n0}, for example 1234567 shows as 1,234,567.
					int diff = _item_info.mDuplication - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney;
					string tempStr = string.Format("금화 {0:n0}을 분배 받았습니다.", diff);
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(tempStr);
				}
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGoldMoney = _item_info.mDuplication;
			}
			else
			{
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney = _item_info.mDuplication;
			}
			// No null check on UIController.Instance here; the surrounding catch absorbs any
			// exception, so the stored money survives a failed refresh.
			try
			{
				UIObj topMenuUiObj;
				topMenuUiObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "TopMenu");
				if (null != topMenuUiObj)
				{
					UITopMenu playSceneTopMenu = topMenuUiObj.CurrSceneUIObj.GetComponent<UITopMenu>();
					if (null != playSceneTopMenu)
					{
						playSceneTopMenu.UpdateTopMenu();
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}
		else
		{
			// Positions 3, 49 and 50 show an acquisition message. Items whose GET_EQUIP_INFO_2
			// value is 1 report the count difference against the stored slot (stored 5, new 8
			// gives 3), and other items report 1. This comparison depends on running before the
			// Assign below.
			if (_position == 3 || _position == 49 || _position == 50)
			{
				string _item_use_message = string.Empty;
				int _acq_item_value = 0;
				if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(_item_info.mIndex) == 1)
				{
					_acq_item_value = _item_info.mDuplication - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[_inventory_index].mDuplication;
				}
				else
				{
					_acq_item_value = 1;
				}
				S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(UtilitySetting.GetItemMsg(_item_info.mIndex, _acq_item_value));
			}
			// Positions 3, 49 and 52 post ITEM_GET news for items whose type info is 4, excluding
			// three listed indexes. When the equip info is 1 or 8, only the enumerated item
			// indexes produce news.
			if (_position == 3 || _position == 49 || _position == 52)
			{
				if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_ITEM_DATA(_item_info.mIndex) == 4 && _item_info.mIndex != 1501 && _item_info.mIndex != 1505 && _item_info.mIndex != 1509)
				{
					if (S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(_item_info.mIndex) != 1 && S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(_item_info.mIndex) != 8)
					{
						Instance.T_NEWS((int)E_NEWS_TYPE.ITEM_GET, _item_info.mIndex, _item_info.mImprove, _item_info.mMelt, _item_info.mExperience);
					}
					else if (_item_info.mIndex == 5008 || _item_info.mIndex == 5108 ||
						_item_info.mIndex == 5208 || _item_info.mIndex == 5308 ||
						_item_info.mIndex == 5408 || _item_info.mIndex == 5508 ||
						_item_info.mIndex == 5608 || _item_info.mIndex == 5708 || _item_info.mIndex == 5808)
					{
						Instance.T_NEWS((int)E_NEWS_TYPE.ITEM_GET, _item_info.mIndex, _item_info.mImprove, _item_info.mMelt, _item_info.mExperience);
					}
				}
			}
			// The slot is overwritten here through Assign. _inventory_index comes straight from
			// the packet and is not range-checked, and this line sits outside any try block.
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[_inventory_index].Assign(_item_info);
			// For these positions, potion types 2 and 4 trigger both an auto-hotkey update (type
			// plus item index) and a plain hotkey update, so hotkey bars can relink to the new
			// stack.
			if (_position == 3 || _position == 4 ||
				_position == 11 || _position == 12 ||
				_position == 18 || _position == 20 ||
				_position == 32 || _position == 36 ||
				_position == 42 || _position == 47 ||
				_position == 49 || _position == 50 || _position == 51)
			{
				int _type = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(_item_info.mIndex);
				if (_type == 2 || _type == 4)
				{
					BroadCastMessenger<int, int>.Broadcast((int)BroadCastMessageType.AutoHotKeyUpdate, _type, _item_info.mIndex);
					BroadCastMessenger<int>.Broadcast((int)BroadCastMessageType.HotKeyUpdate, _item_info.mIndex);
				}
			}
			// Position 5 refreshes hotkeys only, whatever the potion type.
			if (_position == 5)
			{
				BroadCastMessenger<int>.Broadcast((int)BroadCastMessageType.HotKeyUpdate, _item_info.mIndex);
			}
			// Position 6 makes the in-game UI re-evaluate whether the warp button is shown.
			if (_position == 6)
			{
				if (null != UI_InGame)
				{
					this.UI_InGame.IsShowWarpBtnActive();
				}
			}
			// Position 48 hands the decoded item to listeners of the GM recall-equipment message.
			if (_position == 48)
			{
				BroadCastMessenger<ITEM_FACTOR>.Broadcast((int)BroadCastMessageType.GMCommand_RecallEquip, _item_info);
			}
			// An item out of a box or an event reward goes to the screen that shows what came out.
			if (_position == 51)
			{
				BroadCastMessenger<ITEM_FACTOR>.Broadcast(BroadCastEventType.GET_GACHA_ITEM_INFO, _item_info);
			}
			try
			{
				// Positions 4 and 18 skip the panel refresh; every other position pushes the item
				// into the open equipment scroll view and the costume combine panel.
				if (_position != 4 && _position != 18)
				{
					UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UICharacter");
					if (null != tUIObj)
					{
						UICharacterPanel characterPanel = tUIObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
						if (null != characterPanel)
						{
							// The scroll view is only touched while the character panel's
							// GameObject is active.
							if (characterPanel.gameObject.activeSelf)
							{
								characterPanel.Equipment.ItemScrollView.Update_ScrollView(_item_info, _inventory_index);
							}
						}
					}
					UIObj tUIObj2 = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "Costume_recipe");
					if (null != tUIObj2)
					{
						UICostumeCombine tUICostumeCombine = tUIObj2.CurrSceneUIObj.GetComponent<UICostumeCombine>();
						if (null != tUICostumeCombine && tUICostumeCombine.gameObject.activeSelf)
						{
							tUICostumeCombine.UpdateCostumeDataInfo(_item_info, _inventory_index);
						}
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}
	}

	/// <summary>
	/// Applies one equipment slot change, using the same item block layout as R_INVENTORY_INFO but
	/// with an equip slot in place of the inventory index.
	/// </summary>
	private void R_EQUIP_INFO()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _equip_slot = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		ITEM_FACTOR _item_info = new ITEM_FACTOR();
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mIndex = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mDuplication = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mImprove = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mMelt = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketNumber = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		_item_info.mSocketInfo = new int[5];
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[0] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[1] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[2] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[3] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[4] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mExperience = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		// Position 10 records the item being replaced into LoseItemFactors, but only when the slot
		// was occupied (mIndex not 0). This read happens before the Assign below.
		if (_position == 10 && this.LoseItemFactors != null)
		{
			// Slot 12 is mapped to the separate mWeaponInfo field; every other slot number indexes
			// the mEquipInfo array directly, without a range check.
			if (_equip_slot != 12)
			{
				ITEM_FACTOR mLoseItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[_equip_slot];
				if (mLoseItem.mIndex != 0)
				{
					this.LoseItemFactors.Add(mLoseItem);
				}
			}
			else
			{
				ITEM_FACTOR mLoseItem = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo;
				if (mLoseItem.mIndex != 0)
				{
					this.LoseItemFactors.Add(mLoseItem);
				}
			}
		}
		if (_equip_slot != 12)
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mEquipInfo[_equip_slot].Assign(_item_info);
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeaponInfo.Assign(_item_info);
		}
	}

	/// <summary>
	/// Updates one side of a trade, chosen by _position. Position 2 sets own silver, 4 sets an own
	/// cart slot, 6 sets the partner's silver and 8 sets a partner cart slot. Any other position is
	/// decoded and then ignored.
	/// </summary>
	private void R_TRADE_INFO()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _trade_inventory_index = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		ITEM_FACTOR _item_info = new ITEM_FACTOR();
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mIndex = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mDuplication = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mImprove = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mMelt = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketNumber = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		_item_info.mSocketInfo = new int[5];
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[0] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[1] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[2] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[3] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mSocketInfo[4] = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		_item_info.mExperience = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		if (_position == 2)
		{
			// For position 2 the silver total is carried in the item block's mDuplication, and the
			// top menu is refreshed along with the trade window.
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeSilverMoney = _item_info.mDuplication;
			try
			{
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(
					UtilitySetting.E_SCENE_TYPE.PLAY,
					"TopMenu"
				);
				if (null != tUIObj)
				{
					UITopMenu tUITopMenu = tUIObj.CurrSceneUIObj.GetComponent<UITopMenu>();
					if (null != tUITopMenu)
					{
						tUITopMenu.UpdateTopMenu();
					}
				}
				UIObj tUIObj2 = UIController.Instance.FindCurrentSceneActivatUIObjByName(
					UtilitySetting.E_SCENE_TYPE.PLAY,
					"UITrade"
				);
				if (null != tUIObj2)
				{
					UITrade tUITrade = tUIObj2.CurrSceneUIObj.GetComponent<UITrade>();
					if (null != tUITrade)
					{
						tUITrade.UpdataSilverMoney();
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}
		else if (_position == 4)
		{
			// Only position 4 writes to stored avatar state; positions 6 and 8 pass the decoded
			// values straight to the trade window without storing them.
			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTradeInfo[_trade_inventory_index].Assign(_item_info);
			try
			{
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(
					UtilitySetting.E_SCENE_TYPE.PLAY,
					"UITrade"
				);
				if (null != tUIObj)
				{
					UITrade tUITrade = tUIObj.CurrSceneUIObj.GetComponent<UITrade>();
					if (null != tUITrade)
					{
						tUITrade.UpdataTradeCartItem();
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}
		else if (_position == 6)
		{
			try
			{
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(
					UtilitySetting.E_SCENE_TYPE.PLAY,
					"UITrade"
				);
				if (null != tUIObj)
				{
					UITrade tUITrade = tUIObj.CurrSceneUIObj.GetComponent<UITrade>();
					if (null != tUITrade)
					{
						// For the partner positions, _trade_inventory_index is forwarded as the
						// first argument together with the decoded amount or item.
						tUITrade.UpdateTargetSilverMoney(_trade_inventory_index, _item_info.mDuplication);
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}
		else if (_position == 8)
		{
			try
			{
				UIObj tUIObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(
					UtilitySetting.E_SCENE_TYPE.PLAY,
					"UITrade"
				);
				if (null != tUIObj)
				{
					UITrade tUITrade = tUIObj.CurrSceneUIObj.GetComponent<UITrade>();
					if (null != tUITrade)
					{
						tUITrade.UpdateTargetTradeCartItem(_trade_inventory_index, _item_info);
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}
	}

	/// <summary>
	/// Stores one item hotkey link. _pos is used directly as a zero-based index into
	/// mItemHotkeyInfo.
	/// </summary>
	private void R_ITEM_HOTKEY_INFO()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _pos = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _link_position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[_pos] = _link_position;
	}

	/// <summary>
	/// Reply to using an item hotkey. Here the decoded _pos is one-based, so the lookup reads
	/// mItemHotkeyInfo[_pos - 1]; for example, pos 1 reads entry 0. The stored link value is passed
	/// on as an item index to get the potion type.
	/// </summary>
	private void R_USE_ITEM_HOTKEY_OK()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _error_code = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _pos = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		this.mWaitForItemPacket = false;
		// When the error code is nonzero, only the wait flag changes; no UI reset or broadcast
		// happens.
		if (_error_code == 0)
		{
			int _type = S03_DATA_OBJECT.Instance.GET_POTION_TYPE_1_WITH_ITEM_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[_pos - 1]);
			if (_type == (int)UtilitySetting.E_POTION_KIND.NOMAL ||
				_type == (int)UtilitySetting.E_POTION_KIND.WARP)
			{
				if (null != this.InGameManager)
				{
					// Normal and warp potions start a 3-second cooldown on actor slot 0, but only
					// when InGameManager exists. They also reset use-item slot 1, while mana
					// potions reset slot 2.
					this.PlayerActors[0].mPostTimeForLifeCoolTime = 3f;
					this.PlayerActors[0].isCoolTime = true;
				}
				if (null != this.UI_InGame)
				{
					this.UI_InGame.UIUseItem.Reset(1);
				}
			}
			else if (_type == (int)UtilitySetting.E_POTION_KIND.MANA)
			{
				if (null != this.UI_InGame)
				{
					this.UI_InGame.UIUseItem.Reset(2);
				}
			}
			else if (_type == (int)UtilitySetting.E_POTION_KIND.NONE)
			{
				if (null != this.UI_InGame)
				{
					this.UI_InGame.UIUseItem.InitializeSetData();
				}
			}
			// The broadcast carries the original one-based _pos, not the array index used above.
			BroadCastMessenger<int>.Broadcast((int)BroadCastMessageType.UseHotKey, _pos);
			return;
		}
	}

	/// <summary>
	/// Reply to assigning an item hotkey. It does not write mItemHotkeyInfo itself; on success it
	/// hands the position and link to CompleteSetHotKey listeners.
	/// </summary>
	private void R_SET_ITEM_HOTKEY_OK()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _error_code = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _pos = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _link_position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		this.mWaitForItemPacket = false;
		if (_error_code != 0)
		{
			return;
		}
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
		BroadCastMessenger<int, int>.Broadcast((int)BroadCastMessageType.CompleteSetHotKey, _pos, _link_position);
	}

	/// <summary>
	/// Stores one skill hotkey link, with _pos used directly as the array index, as in
	/// R_ITEM_HOTKEY_INFO.
	/// </summary>
	private void R_SKILL_HOTKEY_INFO()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _pos = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _link_position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[_pos] = _link_position;
	}

	/// <summary>
	/// Reply to assigning a skill hotkey. On success it resets the in-game skill buttons and
	/// broadcasts SkillPanelOpen so the panel can redraw. The decoded position and link are not
	/// written to avatar state here.
	/// </summary>
	private void R_SET_SKILL_HOTKEY_OK()
	{
		int _index;
		byte[] _buf = new byte[4];
		_index = 8;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _error_code = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _pos = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		Array.Copy(mRecvBuffer_1, _index, _buf, 0, 4);
		int _link_position = BitConverter.ToInt32(_buf, 0);
		_index += 4;
		
		this.mWaitForItemPacket = false;
		if (_error_code != 0)
		{
			return;
		}
		if (null != this.UI_InGame)
		{
			UI_InGame.UISkillBtns.Reset();
		}
		try
		{
			// Exceptions thrown by SkillPanelOpen listeners are caught, so the loading indicator
			// below is still turned off.
			BroadCastMessenger.Broadcast((int)BroadCastMessageType.SkillPanelOpen);
		}
		catch (Exception e)
		{
			e.ToString();
		}
		if (null != UIController.Instance)
		{
			UIController.Instance.SetActiveServerLoadingSequence(false);
		}
	}
}
