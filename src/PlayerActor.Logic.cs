/*
 * Drives one player avatar each frame and sends its actions to the server. Logic is the per-frame
 * entry point. It places the overhead name panel, ticks cooldown timers shared on UtilitySetting,
 * refreshes the name colour and guild-war icons, dispatches to the A_ motion handler chosen by
 * AvatarInfo.mG_ACTION_INFO.mIndex, throttles coordinate updates, respawns missing buff effects
 * and ends a community link when the target moves out of range. Skill casting and swim changes
 * build a G_ACTION_INFO from the current action, send it through S02_NETWORK_OBJECT, and only
 * after that update local motion. Most server-sending paths act only when ClientIndex is 0, the
 * avatar this client controls.
 */
using System;
using System.Linq;
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Sends an area skill cast for the local avatar and returns true only when every check and
	/// send succeeds. The checks run in a fixed order: controlled avatar, mLifeInfo[1] above zero,
	/// action allowed, skill owned, then mana. A false result means no local state changed, though
	/// a potion may already have been used.
	/// </summary>
	public bool DO_REGION_ATTACK_SKILL(int tSkillIndex)
	{
		if (ClientIndex != 0)
		{
			return false;
		}
		if (AvatarInfo.mLifeInfo[1] <= 0)
		{
			return false;
		}
		if (!CHECK_ACTION_COMMAND_POSSIBLE(true))
		{
			return false;
		}
		if (!CheckSkillExist(tSkillIndex))
		{
			return false;
		}
		// When current mana (mManaInfo[1]) is below this skill's cost at its learned grade, a mana
		// potion from a hotkey slot is used before casting.
		if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
		{
			int useManaPotionSlotIndex = GetUseManaPotionSlotIndex();
			// -1 means there is no usable potion slot, so the cast is refused with a message.
			if (useManaPotionSlotIndex == -1)
			{
				s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
				return false;
			}
			// The hotkey request takes a one-based slot, hence the +1. A failed send stops the
			// cast.
			if (!S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(useManaPotionSlotIndex + 1))
			{
				return false;
			}
			s01GlobalObj.PLAY_UI_EFFECT_SOUND(89);
			// GetNextManaSize gives the mana expected once this potion applies. If even that falls
			// short, the cast is refused, although the potion request has already gone out.
			if (GetNextManaSize(useManaPotionSlotIndex) < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
			{
				s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
				return false;
			}
		}
		// This object only packs the arguments for the send below. It is not assigned to
		// AvatarInfo here.
		G_ACTION_INFO g_ACTION_INFO = new G_ACTION_INFO();
		g_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
		g_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
		g_ACTION_INFO.mCoord_1 = new float[3];
		g_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		g_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		g_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		// Both coordinates are the current position, so the cast is sent as stationary, with speed
		// 0 and no target object.
		g_ACTION_INFO.mCoord_2 = new float[3];
		g_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
		g_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
		g_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
		g_ACTION_INFO.mSpeed = 0f;
		g_ACTION_INFO.mSkillIndex = tSkillIndex;
		g_ACTION_INFO.mTargetObjectSort = 0;
		g_ACTION_INFO.mTargetObjectServerIndex = 0;
		g_ACTION_INFO.mTargetObjectUniqueNumber = 0;
		if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_ACTION_INFO.mIndex, g_ACTION_INFO.mFront, g_ACTION_INFO.mCoord_1[0], g_ACTION_INFO.mCoord_1[1], g_ACTION_INFO.mCoord_1[2], g_ACTION_INFO.mCoord_2[0], g_ACTION_INFO.mCoord_2[1], g_ACTION_INFO.mCoord_2[2], g_ACTION_INFO.mSpeed, g_ACTION_INFO.mSkillIndex, g_ACTION_INFO.mTargetObjectSort, g_ACTION_INFO.mTargetObjectServerIndex, g_ACTION_INFO.mTargetObjectUniqueNumber))
		{
			return false;
		}
		// If the avatar is in a move action when the cast is accepted, its local motion becomes 3
		// + (mWeapon - 1). For example, weapon 1 gives motion 3 and weapon 2 gives motion 4, which
		// Logic dispatches to A_003 or A_004.
		if (CHECK_MOVE_ACTION_STATE())
		{
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(false, false, false, false, false);
		}
		return true;
	}

	/// <summary>
	/// Applies a shadow setting to every equipped part model and skips parts that are null. The
	/// local avatar (ClientIndex 0) always uses true and ignores the argument; other avatars take
	/// the argument.
	/// </summary>
	public void ReSetShadowCastState(bool shadowCastState)
	{
		if (ClientIndex == 0)
		{
			shadowState = true;
		}
		else
		{
			shadowState = shadowCastState;
		}
		if (null != mHEAD)
		{
			SetShadowState(mHEAD);
		}
		if (null != mFACE)
		{
			SetShadowState(mFACE);
		}
		if (null != mBODY)
		{
			SetShadowState(mBODY);
		}
		if (null != mFOOT)
		{
			SetShadowState(mFOOT);
		}
		if (null != mWEAPON)
		{
			SetShadowState(mWEAPON);
		}
		if (null != mCAPE)
		{
			SetShadowState(mCAPE);
		}
		if (null != mDECO_1)
		{
			SetShadowState(mDECO_1);
		}
		if (null != mDECO_2)
		{
			SetShadowState(mDECO_2);
		}
		if (null != mCOSTUME)
		{
			SetShadowState(mCOSTUME);
		}
		if (null != mPET)
		{
			SetShadowState(mPET);
		}
	}

	/// <summary>
	/// Spawns the pet level-up effect at the pet's position and rotation. mPET must be set, because
	/// its transform is read without a check. In asset bundle mode the effect loads by bare name;
	/// otherwise it loads from the PET folder path.
	/// </summary>
	public void PetLevelUpFX()
	{
		string path = string.Empty;
		if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
		{
			path = "PET_levelupFX";
		}
		else
		{
			path = "PET/PET_levelupFX";
		}
		GameObject gameObject = AssetLoad.CreateCommonNameEffect(path);
		UtilitySetting.SetPosObj(gameObject, mPET.transform.position, mPET.transform.rotation);
	}

	/// <summary>
	/// Switches the local avatar to motion 109 when its current position and height count as on
	/// water, and returns whether the switch happened. The state is sent first and copied into
	/// AvatarInfo only after the send succeeds, so a failed send leaves local motion unchanged.
	/// </summary>
	private bool ChangeSwimIDLEState()
	{
		if (ClientIndex != 0)
		{
			return false;
		}
		if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight()))
		{
			// Both coordinates are the current position with speed 0, so this swim state is
			// stationary.
			G_ACTION_INFO g_ACTION_INFO = new G_ACTION_INFO();
			g_ACTION_INFO.mIndex = 109;
			g_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
			g_ACTION_INFO.mCoord_1 = new float[3];
			g_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			g_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			g_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			g_ACTION_INFO.mCoord_2 = new float[3];
			g_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			g_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			g_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			g_ACTION_INFO.mSpeed = 0f;
			g_ACTION_INFO.mSkillIndex = 0;
			g_ACTION_INFO.mTargetObjectSort = 0;
			g_ACTION_INFO.mTargetObjectServerIndex = 0;
			g_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_ACTION_INFO.mIndex, g_ACTION_INFO.mFront, g_ACTION_INFO.mCoord_1[0], g_ACTION_INFO.mCoord_1[1], g_ACTION_INFO.mCoord_1[2], g_ACTION_INFO.mCoord_2[0], g_ACTION_INFO.mCoord_2[1], g_ACTION_INFO.mCoord_2[2], g_ACTION_INFO.mSpeed, g_ACTION_INFO.mSkillIndex, g_ACTION_INFO.mTargetObjectSort, g_ACTION_INFO.mTargetObjectServerIndex, g_ACTION_INFO.mTargetObjectUniqueNumber))
			{
				return false;
			}
			AvatarInfo.mG_ACTION_INFO.Assign(g_ACTION_INFO);
			PLAY_MOTION(false, false, true, false, false);
			if (ClientIndex == 0)
			{
				s01GlobalObj.mAUTO_MOVE_STATE = false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Follows the same flow as ChangeSwimIDLEState but for motion 110. It keeps the current
	/// destination in mCoord_2 and moves at speed 3.5, which GetMotionSpeed turns into a playback
	/// rate of 1 + (3.5 - 7) * 0.025 = 0.9125.
	/// </summary>
	private bool ChangeSwimMOVEState()
	{
		if (ClientIndex != 0)
		{
			return false;
		}
		if (S04_UTILITY_OBJECT.Instance.IsCurrCheckOnWater(new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]), GetObjectHeight()))
		{
			G_ACTION_INFO g_ACTION_INFO = new G_ACTION_INFO();
			g_ACTION_INFO.mIndex = 110;
			g_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;
			g_ACTION_INFO.mCoord_1 = new float[3];
			g_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
			g_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
			g_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];
			g_ACTION_INFO.mCoord_2 = new float[3];
			g_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_2[0];
			g_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_2[1];
			g_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_2[2];
			g_ACTION_INFO.mSpeed = 3.5f;
			g_ACTION_INFO.mSkillIndex = 0;
			g_ACTION_INFO.mTargetObjectSort = 0;
			g_ACTION_INFO.mTargetObjectServerIndex = 0;
			g_ACTION_INFO.mTargetObjectUniqueNumber = 0;
			if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(g_ACTION_INFO.mIndex, g_ACTION_INFO.mFront, g_ACTION_INFO.mCoord_1[0], g_ACTION_INFO.mCoord_1[1], g_ACTION_INFO.mCoord_1[2], g_ACTION_INFO.mCoord_2[0], g_ACTION_INFO.mCoord_2[1], g_ACTION_INFO.mCoord_2[2], g_ACTION_INFO.mSpeed, g_ACTION_INFO.mSkillIndex, g_ACTION_INFO.mTargetObjectSort, g_ACTION_INFO.mTargetObjectServerIndex, g_ACTION_INFO.mTargetObjectUniqueNumber))
			{
				return false;
			}
			AvatarInfo.mG_ACTION_INFO.Assign(g_ACTION_INFO);
			PLAY_MOTION(false, false, true, false, false);
			if (ClientIndex == 0)
			{
				s01GlobalObj.mAUTO_MOVE_STATE = false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Builds the animation name for a motion index, padded to three digits: 7 gives "A_007" and
	/// 112 gives "A_112".
	/// </summary>
	private string MotionToString(int MotionIndex)
	{
		return $"A_{MotionIndex:D3}";
	}

	/// <summary>
	/// Maps movement speed to animation playback rate at 0.025 per unit above or below 7. Speed 7
	/// gives 1.0 and speed 11 gives 1.1. Speed 15 is special-cased to 1.5, where the formula would
	/// give 1.2.
	/// </summary>
	private float GetMotionSpeed()
	{
		if (AvatarInfo.mG_ACTION_INFO.mSpeed == 15f)
		{
			return 1.5f;
		}
		return 1f + (AvatarInfo.mG_ACTION_INFO.mSpeed - 7f) * 0.125f * 0.2f;
	}

	/// <summary>
	/// Shows the guild badge on the overhead panel when the avatar has a guild name; an empty name
	/// hides it. The badge uses the tribe emblem as its background and the guild mark sort and
	/// colour for the icon. Either way, the in-game character panel's tribe symbol is refreshed
	/// when that UI exists.
	/// </summary>
	public void Set_GuildIcon()
	{
		if (AvatarInfo.mGuildName == string.Empty)
		{
			uiInfo.Obj_GuildIcon.SetActive(value: false);
		}
		else
		{
			uiInfo.Sp_TribeBG.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(AvatarInfo.mTribe[0]);
			uiInfo.Sp_GuildIcon.spriteName = UtilitySetting.Get_GuildIconSpriteName(AvatarInfo.mGuildMarkSort);
			uiInfo.Sp_GuildIcon.color = UtilitySetting.Get_GuildColor(AvatarInfo.mGuildMarkColor);
			uiInfo.Obj_GuildIcon.SetActive(value: true);
		}
		if (UIInGame.Instance != null)
		{
			UIInGame.Instance.UICharacterInfo.SetTribeSymbol();
		}
	}

	/// <summary>
	/// Reports whether the lock-on marker is shown, and treats a missing panel or marker as not
	/// shown.
	/// </summary>
	public bool IsActiveLockOnIcon()
	{
		if (null == uiInfo)
		{
			return false;
		}
		if (null == uiInfo.LockOnIcon)
		{
			return false;
		}
		return uiInfo.LockOnIcon.gameObject.activeSelf;
	}

	/// <summary>
	/// Shows or hides the lock-on marker. With no panel or no marker it does nothing.
	/// </summary>
	public void SetActiveLockOnIcon(bool isActive)
	{
		if (!(null == uiInfo) && !(null == uiInfo.LockOnIcon))
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, uiInfo.LockOnIcon.gameObject);
			if (isActive)
			{
				// Without a guild, the marker's second child is shown and LockOnIcon2 is hidden;
				// with a guild, the two are swapped.
				if (AvatarInfo.mGuildName == string.Empty)
				{
					uiInfo.LockOnIcon.gameObject.SetActive(value: true);
					uiInfo.LockOnIcon.transform.GetChild(1).gameObject.SetActive(value: true);
					uiInfo.LockOnIcon2.SetActive(value: false);
				}
				else
				{
					uiInfo.LockOnIcon.transform.GetChild(1).gameObject.SetActive(value: false);
					uiInfo.LockOnIcon2.SetActive(value: true);
				}
			}
			else
			{
				// Hiding the marker also hides LockOnIcon2.
				uiInfo.LockOnIcon2.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Clears both columns of buff slots 11 and 12 when column 1 of that slot is above zero, then
	/// refreshes the buff display if the in-game UI exists. These slots lie outside the 0–10 range
	/// that Logic spawns effects for.
	/// </summary>
	public void ResetLockAndFreeSkill()
	{
		if (AvatarInfo.mSkillBuffInfo[11, 1] > 0)
		{
			AvatarInfo.mSkillBuffInfo[11, 0] = 0;
			AvatarInfo.mSkillBuffInfo[11, 1] = 0;
		}
		if (AvatarInfo.mSkillBuffInfo[12, 1] > 0)
		{
			AvatarInfo.mSkillBuffInfo[12, 0] = 0;
			AvatarInfo.mSkillBuffInfo[12, 1] = 0;
		}
		if (null != UIInGame.Instance)
		{
			UIInGame.Instance.UICharacterInfo.UpdateCharacterBuffInfo();
		}
	}

	/// <summary>
	/// Sets this object's active state and skips the call when the state already matches.
	/// </summary>
	private void setActivateGO(bool isActive)
	{
		if (null != base.gameObject)
		{
			if (base.gameObject.activeSelf == isActive)
			{
				return;
			}
			base.gameObject.SetActive(isActive);
		}
	}

	/// <summary>
	/// Per-frame update for this avatar, with tTime as the elapsed time. It runs in this order:
	/// overhead panel and name colour first, then the motion handler, then coordinate sync, buff
	/// effects, zone and potion checks, community range and the battle timer.
	/// </summary>
	public void Logic(float tTime)
	{
		if (mSKELETON != null)
		{
			// The local avatar uses the lower, skeleton-based anchor (type 0) during motions 96–99
			// and 51–54, and during the motions of its Attack03 and Attack08 skills for its tribe
			// and weapon. Every other case uses the standard anchor above the head.
			if (ClientIndex == 0)
			{
				if (AvatarInfo.mG_ACTION_INFO.mIndex == 96 || AvatarInfo.mG_ACTION_INFO.mIndex == 97 || AvatarInfo.mG_ACTION_INFO.mIndex == 98 || AvatarInfo.mG_ACTION_INFO.mIndex == 99 || AvatarInfo.mG_ACTION_INFO.mIndex == 51 || AvatarInfo.mG_ACTION_INFO.mIndex == 52 || AvatarInfo.mG_ACTION_INFO.mIndex == 53 || AvatarInfo.mG_ACTION_INFO.mIndex == 54 || AvatarInfo.mG_ACTION_INFO.mIndex == GetSkillMotionIndex(s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)) || AvatarInfo.mG_ACTION_INFO.mIndex == GetSkillMotionIndex(s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon)))
				{
					updateForHeadHudFollowing(0);
				}
				else
				{
					updateForHeadHudFollowing(1);
				}
			}
			else
			{
				updateForHeadHudFollowing(1);
			}
		}
		TimeForMotion += tTime;
		// Shared hosin skill cooldown, kept on UtilitySetting and ticked only by the local avatar.
		// HOSIN_UI_AMOUNT falls from 1 to 0; for example, a limit of 10 after 2.5 seconds gives
		// 0.75. On reaching the limit, the timer stops and resets.
		if (ClientIndex == 0 && UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE)
		{
			UtilitySetting.DELTA_HOSIN_USE_T += tTime;
			UtilitySetting.HOSIN_UI_AMOUNT = 1f - UtilitySetting.DELTA_HOSIN_USE_T / UtilitySetting.LIMIT_HOSIN_USE_DELAY_T;
			if (UtilitySetting.DELTA_HOSIN_USE_T >= UtilitySetting.LIMIT_HOSIN_USE_DELAY_T)
			{
				UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE = false;
				UtilitySetting.DELTA_HOSIN_USE_T = 0f;
				UtilitySetting.HOSIN_UI_AMOUNT = 0f;
			}
		}
		// Counts down only while the value is not negative, so it stops at its first value below
		// zero. For example, 0.01 minus a 0.016 frame leaves -0.006.
		if (mPostTimeForLifeCoolTime >= 0f)
		{
			mPostTimeForLifeCoolTime -= tTime;
		}
		if (mSKELETON != null)
		{
			updateForOutLawStateForNameLabel();
		}
		// Dispatches to the handler for the current motion index, and the timed handlers also
		// receive tTime. Indices 100 and 101 reuse A_002. Indices with no case, such as 19, 23 and
		// 27, run no handler.
		if (mSKELETON != null && null != mModelAnim)
		{
			switch (AvatarInfo.mG_ACTION_INFO.mIndex)
			{
			case 1:
				A_001();
				break;
			case 2:
				A_002();
				break;
			case 3:
				A_003();
				break;
			case 4:
				A_004();
				break;
			case 5:
				A_005();
				break;
			case 6:
				A_006(tTime);
				break;
			case 7:
				A_007(tTime);
				break;
			case 8:
				A_008(tTime);
				break;
			case 9:
				A_009(tTime);
				break;
			case 10:
				A_010();
				break;
			case 11:
				A_011();
				break;
			case 12:
				A_012();
				break;
			case 13:
				A_013();
				break;
			case 14:
				A_014();
				break;
			case 15:
				A_015();
				break;
			case 16:
				A_016();
				break;
			case 17:
				A_017();
				break;
			case 18:
				A_018();
				break;
			case 20:
				A_020();
				break;
			case 21:
				A_021();
				break;
			case 22:
				A_022();
				break;
			case 24:
				A_024();
				break;
			case 25:
				A_025();
				break;
			case 26:
				A_026();
				break;
			case 28:
				A_028();
				break;
			case 29:
				A_029();
				break;
			case 30:
				A_030();
				break;
			case 31:
				A_031(tTime);
				break;
			case 32:
				A_032();
				break;
			case 33:
				A_033(tTime);
				break;
			case 34:
				A_034();
				break;
			case 35:
				A_035();
				break;
			case 36:
				A_036();
				break;
			case 37:
				A_037();
				break;
			case 38:
				A_038();
				break;
			case 39:
				A_039();
				break;
			case 40:
				A_040();
				break;
			case 41:
				A_041();
				break;
			case 42:
				A_042();
				break;
			case 43:
				A_043();
				break;
			case 44:
				A_044();
				break;
			case 45:
				A_045();
				break;
			case 46:
				A_046();
				break;
			case 47:
				A_047();
				break;
			case 48:
				A_048();
				break;
			case 49:
				A_049();
				break;
			case 50:
				A_050(tTime);
				break;
			case 51:
				A_051();
				break;
			case 52:
				A_052(tTime);
				break;
			case 53:
				A_053();
				break;
			case 54:
				A_054(tTime);
				break;
			case 55:
				A_055();
				break;
			case 56:
				A_056();
				break;
			case 57:
				A_057();
				break;
			case 58:
				A_058();
				break;
			case 59:
				A_059();
				break;
			case 60:
				A_060();
				break;
			case 61:
				A_061();
				break;
			case 62:
				A_062();
				break;
			case 63:
				A_063();
				break;
			case 64:
				A_064();
				break;
			case 65:
				A_065();
				break;
			case 66:
				A_066();
				break;
			case 67:
				A_067();
				break;
			case 68:
				A_068();
				break;
			case 69:
				A_069();
				break;
			case 70:
				A_070();
				break;
			case 71:
				A_071();
				break;
			case 72:
				A_072();
				break;
			case 73:
				A_073();
				break;
			case 74:
				A_074();
				break;
			case 75:
				A_075();
				break;
			case 76:
				A_076();
				break;
			case 77:
				A_077();
				break;
			case 78:
				A_078();
				break;
			case 79:
				A_079();
				break;
			case 80:
				A_080();
				break;
			case 81:
				A_081();
				break;
			case 82:
				A_082();
				break;
			case 83:
				A_083();
				break;
			case 84:
				A_084();
				break;
			case 85:
				A_085();
				break;
			case 86:
				A_086();
				break;
			case 87:
				A_087();
				break;
			case 88:
				A_088();
				break;
			case 89:
				A_089();
				break;
			case 90:
				A_090();
				break;
			case 91:
				A_091();
				break;
			case 92:
				A_092();
				break;
			case 93:
				A_093();
				break;
			case 94:
				A_094();
				break;
			case 95:
				A_095();
				break;
			case 96:
				A_096();
				break;
			case 97:
				A_097(tTime);
				break;
			case 98:
				A_098(tTime);
				break;
			case 99:
				A_099();
				break;
			case 100:
				A_002();
				break;
			case 101:
				A_002();
				break;
			case 102:
				A_102();
				break;
			case 103:
				A_103();
				break;
			case 104:
				A_104(tTime);
				break;
			case 105:
				A_105(tTime);
				break;
			case 106:
				A_106();
				break;
			case 107:
				A_107(tTime);
				break;
			case 108:
				A_108(tTime);
				break;
			case 109:
				A_109();
				break;
			case 110:
				A_110(tTime);
				break;
			case 111:
				A_111();
				break;
			case 112:
				A_112();
				break;
			}
		}
		// Single-pass block in which each break exits early. Only the local avatar, and only while
		// in a move action, sends coordinates.
		while (true)
		{
			if (ClientIndex != 0)
			{
				break;
			}
			if (!CHECK_MOVE_ACTION_STATE())
			{
				break;
			}
			// Sends the position at most once every 0.5 seconds. Subtracting 0.5 instead of
			// zeroing keeps the remainder, so 0.53 leaves 0.03. A failed send keeps the full time,
			// so the send is retried next frame.
			mT_COORD_TIME += tTime;
			if (!(mT_COORD_TIME < 0.5f))
			{
				if (!S02_NETWORK_OBJECT.Instance.T_COORD(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					break;
				}
				mT_COORD_TIME -= 0.5f;
			}
			break;
		}
		// For each active buff slot 0–10 (column 0 non-zero), searches the 100 effect slots for a
		// valid effect of sort 8 with this slot index that this avatar owns (sort 1, same
		// ObjectIndex and UniqueNumber). Reaching 100 means no such effect exists, so one is
		// created. This avoids duplicates while restoring any missing effect.
		for (int i = 0; i < 11; i++)
		{
			if (AvatarInfo.mSkillBuffInfo[i, 0] == 0)
			{
				continue;
			}
			int num = 0;
			while (num < 100 && (!inGameManager.Effects[num].mValidState || inGameManager.Effects[num].mSortValue_1 != 8 || inGameManager.Effects[num].mSortValue_2 != i || inGameManager.Effects[num].mMasterObjectSort != 1 || inGameManager.Effects[num].mMasterObjectServerIndex != ObjectIndex || inGameManager.Effects[num].mMasterObjectUniqueNumber != UniqueNumber))
			{
				num++;
			}
			if (num == 100)
			{
				inGameManager.CREATE_EFFECT_OBJECT(8, i, ClientIndex, 1, ObjectIndex, UniqueNumber, AvatarInfo.mG_ACTION_INFO);
			}
		}
		CheckZoneMove();
		CheckLifeAutoDrinkPotion();
		// While community state is 1 or 2 and a target is set, finds that target among the players
		// and sends T_COMMUNITY with 2 once the target is more than 10 units from Players[0]. An
		// unset target (-1) returns at once, which also skips the battle-state timer below for
		// that frame.
		if (AvatarInfo.mCommunityObjectInfo[0] == 1 || AvatarInfo.mCommunityObjectInfo[0] == 2)
		{
			if (s01GlobalObj.tTargetAvatarObjectIndex == -1 || s01GlobalObj.tTargetAvatarObjectUniqIndex == -1)
			{
				return;
			}
			if (null != inGameManager && inGameManager.Players != null)
			{
				for (int j = 0; j < inGameManager.Players.Length; j++)
				{
					if (inGameManager.Players[j].mValidState && inGameManager.Players[j].ObjectIndex == s01GlobalObj.tTargetAvatarObjectIndex && inGameManager.Players[j].UniqueNumber == s01GlobalObj.tTargetAvatarObjectUniqIndex && Vector3.Distance(inGameManager.Players[0].GetCoord1(), inGameManager.Players[j].GetCoord1()) > 10f)
					{
						S02_NETWORK_OBJECT.Instance.T_COMMUNITY(2, s01GlobalObj.tTargetAvatarObjectIndex, s01GlobalObj.tTargetAvatarObjectUniqIndex);
						break;
					}
				}
			}
		}
		// Battle state clears itself after BATTLE_STATE_CHANNEL_MOVE_DELAY_T of scaled time. This
		// timer uses Time.deltaTime times GLOBAL_DELTA_T instead of tTime.
		if (ClientIndex == 0 && UtilitySetting.AVATAR_IS_BATTLE_STATE)
		{
			UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
			if (UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T >= UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_T)
			{
				UtilitySetting.AVATAR_IS_BATTLE_STATE = false;
				UtilitySetting.BATTLE_STATE_CHANNEL_MOVE_DELAY_DELTA_T = 0f;
			}
		}
	}

	/// <summary>
	/// Places the overhead UI panel by projecting a world point through the world camera into
	/// viewport space and back out through the UI camera. Type 0 anchors at half the object height
	/// plus the y of the skeleton's first child. Type 1 anchors at the full object height above the
	/// avatar's y. Both types also place the pet beside the avatar, at 1.5 times its radius and at
	/// its full height.
	/// </summary>
	private void updateForHeadHudFollowing(int type)
	{
		if (uiInfo == null)
		{
			return;
		}
		if (type == 0)
		{
			if (null != mSKELETON)
			{
				mHairPos = mSKELETON.transform.GetChild(0).transform.position;
			}
			Vector3 position = uiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(new Vector3(GetCoord1().x, GetObjectHeight() / 2f + mHairPos.y, GetCoord1().z)));
			if (null != mPET)
			{
				mPET.transform.localPosition = new Vector3(GetObjectRadius() * 1.5f, GetObjectHeight(), 0f);
			}
			// A negative viewport z means the point is behind the world camera, so the panel is
			// hidden.
			if (position.z >= 0f)
			{
				uiInfo.UIObj.transform.position = new Vector3(position.x - 0.15f, position.y - 0.25f, 0f);
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isactive: true, uiInfo.UIObj);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isactive: false, uiInfo.UIObj);
			}
		}
		else
		{
			Vector3 position2 = uiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(new Vector3(GetCoord1().x, GetObjectHeight() + GetCoord1().y, GetCoord1().z)));
			if (null != mPET)
			{
				mPET.transform.localPosition = new Vector3(GetObjectRadius() * 1.5f, GetObjectHeight(), 0f);
			}
			if (position2.z >= 0f)
			{
				uiInfo.UIObj.transform.position = new Vector3(position2.x - 0.15f, position2.y - 0.3f, 0f);
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isactive: true, uiInfo.UIObj);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(isactive: false, uiInfo.UIObj);
			}
		}
	}

	/// <summary>
	/// Updates the guild-war icons and the name colour every frame. Each icon's activeSelf is
	/// checked before SetActive, so unchanged icons are not toggled again.
	/// </summary>
	private void updateForOutLawStateForNameLabel()
	{
		if (uiInfo == null || null == uiInfo.UIObj)
		{
			return;
		}
		// In zone 22 while mTribeOccupationBattleState is 2, and in zones 80–85, both guild icons
		// are hidden whatever the war lists hold.
		if ((s01GlobalObj.mZONE_NUMBER == 22 && s01GlobalObj.mG_WORLD_INFO.mTribeOccupationBattleState == 2) || (s01GlobalObj.mZONE_NUMBER >= 80 && s01GlobalObj.mZONE_NUMBER <= 85))
		{
			if (uiInfo.GuildWarIcon.activeSelf)
			{
				uiInfo.GuildWarIcon.gameObject.SetActive(value: false);
			}
			if (uiInfo.GuildDeclareIcon.gameObject.activeSelf)
			{
				uiInfo.GuildDeclareIcon.gameObject.SetActive(value: false);
			}
		}
		else if (s01GlobalObj.mG_GUILD_INFO.mWarName.Count((string x) => x == AvatarInfo.mGuildName && x != string.Empty) > 0)
		{
			// This avatar's guild is on the war list. For other avatars, the war icon shows when
			// the local player has a guild, and both icons hide when the local player has none.
			// For the local avatar (ClientIndex 0), this branch and the next leave the icons as
			// they are.
			if (ClientIndex != 0)
			{
				if (s01GlobalObj.mG_GUILD_INFO.mGuildName != string.Empty)
				{
					if (!uiInfo.GuildWarIcon.activeSelf)
					{
						uiInfo.GuildWarIcon.gameObject.SetActive(value: true);
					}
					if (uiInfo.GuildDeclareIcon.gameObject.activeSelf)
					{
						uiInfo.GuildDeclareIcon.gameObject.SetActive(value: false);
					}
				}
				else
				{
					if (uiInfo.GuildWarIcon.activeSelf)
					{
						uiInfo.GuildWarIcon.gameObject.SetActive(value: false);
					}
					if (uiInfo.GuildDeclareIcon.gameObject.activeSelf)
					{
						uiInfo.GuildDeclareIcon.gameObject.SetActive(value: false);
					}
				}
			}
		}
		else if (s01GlobalObj.mG_GUILD_INFO.mRecvWarName.Count((string x) => x == AvatarInfo.mGuildName && x != string.Empty) > 0 || s01GlobalObj.mG_GUILD_INFO.mSendWarName.Count((string x) => x == AvatarInfo.mGuildName && x != string.Empty) > 0)
		{
			// A pending war declaration for this avatar's guild, received or sent, shows the
			// declare icon instead, under the same local-guild rule.
			if (ClientIndex != 0)
			{
				if (s01GlobalObj.mG_GUILD_INFO.mGuildName != string.Empty)
				{
					if (!uiInfo.GuildDeclareIcon.activeSelf)
					{
						uiInfo.GuildDeclareIcon.gameObject.SetActive(value: true);
					}
					if (uiInfo.GuildWarIcon.activeSelf)
					{
						uiInfo.GuildWarIcon.gameObject.SetActive(value: false);
					}
				}
				else
				{
					if (uiInfo.GuildDeclareIcon.activeSelf)
					{
						uiInfo.GuildDeclareIcon.gameObject.SetActive(value: false);
					}
					if (uiInfo.GuildWarIcon.activeSelf)
					{
						uiInfo.GuildWarIcon.gameObject.SetActive(value: false);
					}
				}
			}
		}
		else
		{
			// With no war relation, both icons are hidden.
			if (uiInfo.GuildDeclareIcon.activeSelf)
			{
				uiInfo.GuildDeclareIcon.gameObject.SetActive(value: false);
			}
			if (uiInfo.GuildWarIcon.activeSelf)
			{
				uiInfo.GuildWarIcon.gameObject.SetActive(value: false);
			}
		}
		// Name colour follows a priority: any outlaw points give red, a ready state of zero gives
		// the tribe colour, and any other ready state gives magenta.
		if (AvatarInfo.mOutlawPoint > 0)
		{
			if (uiInfo.NameLabel.color != Color.red)
			{
				nameLabelColor = Color.red;
				nameLabelColor.a = 1f;
				uiInfo.NameLabel.color = nameLabelColor;
			}
		}
		else if (AvatarInfo.mOutlawReadyState == 0)
		{
			outLawReadyStateDeltaT = 0f;
			if (ClientIndex != 0)
			{
				// Other avatars are white when they share the tribe of the currently selected
				// entry in mG_AVATAR_INFO. Otherwise they are coloured by their tribe: 1, 2, or
				// any other value.
				if (s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == AvatarInfo.mTribe[0])
				{
					nameLabelColor = Color.white;
				}
				else if (AvatarInfo.mTribe[0] == 1)
				{
					nameLabelColor = UtilitySetting.NameColor_Jung;
				}
				else if (AvatarInfo.mTribe[0] == 2)
				{
					nameLabelColor = UtilitySetting.NameColor_Sa;
				}
				else
				{
					nameLabelColor = UtilitySetting.NameColor_Ma;
				}
			}
			else
			{
				nameLabelColor = Color.white;
			}
			if (uiInfo.NameLabel.color != nameLabelColor)
			{
				uiInfo.NameLabel.color = nameLabelColor;
			}
		}
		else
		{
			// Counts time in the outlaw ready state; the count resets to 0 whenever the ready
			// state returns to 0. During the last 5 seconds of mOutlawReadyTime the name blinks,
			// with its alpha toggling every 0.1 seconds. With a ready time of 15, at 12.34 the
			// tenths count is 123, which is odd and gives alpha 1. At 12.45 it is 124, which gives
			// alpha 0.
			outLawReadyStateDeltaT += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
			if (outLawReadyStateDeltaT >= AvatarInfo.mOutlawReadyTime - 5f)
			{
				nameLabelColor = Color.magenta;
				if ((int)(outLawReadyStateDeltaT * 10f) % 2 == 0)
				{
					nameLabelColor.a = 0f;
				}
				else
				{
					nameLabelColor.a = 1f;
				}
				uiInfo.NameLabel.color = nameLabelColor;
			}
			else if (uiInfo.NameLabel.color != Color.magenta)
			{
				nameLabelColor = Color.magenta;
				nameLabelColor.a = 1f;
				uiInfo.NameLabel.color = nameLabelColor;
			}
		}
	}
}
