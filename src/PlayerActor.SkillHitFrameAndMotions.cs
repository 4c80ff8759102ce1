/*
 * Works out whether the current skill animation frame is a hit frame, and runs a set of per-frame
 * handlers for skill motions. CHECK_SKILL_ATTACK_HIT_FRAME scales TimeForMotion by 30 and compares
 * it with a small table of frame numbers for each skill index. Each A_0xx handler compares
 * TimeForMotion with the length of the current motion's animation. While the clip is still
 * playing, the handler re-aims the character and, on client 0 only, runs skill-hit processing.
 * Once the clip has ended, client 0 must first get T_G_ACTION_INFO_2 accepted. Only then does it
 * clear the target and skill fields in AvatarInfo.mG_ACTION_INFO, and every client switches mIndex
 * to the idle motion for mWeapon.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Returns true when TimeForMotion falls inside the hit window around any hit frame of the
	/// given skill. The switch fills up to three frame numbers, and the loops below test each one.
	/// A skill index with no case leaves num at 0, so both loops run zero times and the method
	/// returns false.
	/// </summary>
	private bool CHECK_SKILL_ATTACK_HIT_FRAME(int tSkillIndex)
	{
		// Number of valid entries in array. The cases only ever set 1 or 3, and it stays 0 for
		// indexes the switch does not list.
		int num = 0;
		// Fixed room for three hit frames. When num is 1, slots 1 and 2 stay 0, but the loops
		// never read past num.
		int[] array = new int[3];
		// Frame numbers are counted in the same 30-per-second units as TimeForMotion * 30f below.
		// Within a three-hit case the frames are listed in rising order.
		switch (tSkillIndex)
		{
		// Single-hit example: skill 8 has frame 9. The wide window covers scaled times 8 through
		// 14, which is TimeForMotion from about 0.267 to 0.467.
		case 8:
			num = 1;
			array[0] = 9;
			break;
		// Three-hit example: skill 9 hits at frames 14, 21 and 31. The narrow windows are 13–15,
		// 20–22 and 30–32, so TimeForMotion 0.7 (scaled 21) is a hit.
		case 9:
			num = 3;
			array[0] = 14;
			array[1] = 21;
			array[2] = 31;
			break;
		case 10:
			num = 1;
			array[0] = 21;
			break;
		case 12:
			num = 1;
			array[0] = 10;
			break;
		case 13:
			num = 3;
			array[0] = 12;
			array[1] = 20;
			array[2] = 34;
			break;
		case 14:
			num = 1;
			array[0] = 21;
			break;
		case 16:
			num = 1;
			array[0] = 10;
			break;
		case 17:
			num = 3;
			array[0] = 13;
			array[1] = 17;
			array[2] = 29;
			break;
		case 18:
			num = 1;
			array[0] = 17;
			break;
		case 27:
			num = 1;
			array[0] = 10;
			break;
		case 28:
			num = 3;
			array[0] = 14;
			array[1] = 24;
			array[2] = 30;
			break;
		case 29:
			num = 1;
			array[0] = 21;
			break;
		case 31:
			num = 1;
			array[0] = 9;
			break;
		case 32:
			num = 3;
			array[0] = 6;
			array[1] = 13;
			array[2] = 26;
			break;
		case 33:
			num = 1;
			array[0] = 21;
			break;
		case 35:
			num = 1;
			array[0] = 10;
			break;
		case 36:
			num = 3;
			array[0] = 8;
			array[1] = 18;
			array[2] = 24;
			break;
		case 37:
			num = 1;
			array[0] = 17;
			break;
		case 46:
			num = 1;
			array[0] = 9;
			break;
		case 47:
			num = 3;
			array[0] = 13;
			array[1] = 19;
			array[2] = 33;
			break;
		case 48:
			num = 1;
			array[0] = 21;
			break;
		case 50:
			num = 1;
			array[0] = 10;
			break;
		case 51:
			num = 3;
			array[0] = 12;
			array[1] = 22;
			array[2] = 34;
			break;
		case 52:
			num = 1;
			array[0] = 21;
			break;
		case 54:
			num = 1;
			array[0] = 10;
			break;
		case 55:
			num = 3;
			array[0] = 12;
			array[1] = 19;
			array[2] = 25;
			break;
		case 56:
			num = 1;
			array[0] = 17;
			break;
		case 58:
			num = 1;
			array[0] = 8;
			break;
		case 59:
			num = 3;
			array[0] = 10;
			array[1] = 22;
			array[2] = 30;
			break;
		case 60:
			num = 1;
			array[0] = 10;
			break;
		case 61:
			num = 3;
			array[0] = 13;
			array[1] = 23;
			array[2] = 30;
			break;
		case 62:
			num = 1;
			array[0] = 12;
			break;
		case 63:
			num = 3;
			array[0] = 9;
			array[1] = 18;
			array[2] = 27;
			break;
		case 64:
			num = 1;
			array[0] = 10;
			break;
		case 65:
			num = 3;
			array[0] = 17;
			array[1] = 25;
			array[2] = 31;
			break;
		case 66:
			num = 1;
			array[0] = 8;
			break;
		case 67:
			num = 3;
			array[0] = 9;
			array[1] = 17;
			array[2] = 32;
			break;
		case 68:
			num = 1;
			array[0] = 12;
			break;
		case 69:
			num = 3;
			array[0] = 3;
			array[1] = 7;
			array[2] = 29;
			break;
		case 70:
			num = 1;
			array[0] = 8;
			break;
		case 71:
			num = 3;
			array[0] = 13;
			array[1] = 22;
			array[2] = 32;
			break;
		case 72:
			num = 1;
			array[0] = 10;
			break;
		case 73:
			num = 3;
			array[0] = 15;
			array[1] = 21;
			array[2] = 36;
			break;
		case 74:
			num = 1;
			array[0] = 12;
			break;
		case 75:
			num = 3;
			array[0] = 7;
			array[1] = 17;
			array[2] = 26;
			break;
		case 85:
			num = 1;
			array[0] = 14;
			break;
		case 86:
			num = 3;
			array[0] = 7;
			array[1] = 23;
			array[2] = 47;
			break;
		case 87:
			num = 1;
			array[0] = 17;
			break;
		case 88:
			num = 3;
			array[0] = 23;
			array[1] = 30;
			array[2] = 46;
			break;
		case 89:
			num = 1;
			array[0] = 17;
			break;
		case 90:
			num = 3;
			array[0] = 12;
			array[1] = 23;
			array[2] = 41;
			break;
		case 91:
			num = 1;
			array[0] = 17;
			break;
		case 92:
			num = 3;
			array[0] = 9;
			array[1] = 23;
			array[2] = 44;
			break;
		case 93:
			num = 1;
			array[0] = 14;
			break;
		case 94:
			num = 3;
			array[0] = 10;
			array[1] = 31;
			array[2] = 42;
			break;
		case 95:
			num = 1;
			array[0] = 17;
			break;
		case 96:
			num = 3;
			array[0] = 13;
			array[1] = 27;
			array[2] = 40;
			break;
		case 97:
			num = 1;
			array[0] = 14;
			break;
		case 98:
			num = 3;
			array[0] = 13;
			array[1] = 30;
			array[2] = 42;
			break;
		case 99:
			num = 1;
			array[0] = 17;
			break;
		case 100:
			num = 3;
			array[0] = 11;
			array[1] = 22;
			array[2] = 50;
			break;
		case 101:
			num = 1;
			array[0] = 17;
			break;
		case 102:
			num = 3;
			array[0] = 14;
			array[1] = 30;
			array[2] = 42;
			break;
		case 112:
			num = 1;
			array[0] = 28;
			break;
		case 113:
			num = 1;
			array[0] = 29;
			break;
		case 114:
			num = 1;
			array[0] = 24;
			break;
		case 115:
			num = 1;
			array[0] = 29;
			break;
		case 116:
			num = 1;
			array[0] = 28;
			break;
		case 117:
			num = 1;
			array[0] = 24;
			break;
		case 118:
			num = 1;
			array[0] = 28;
			break;
		case 119:
			num = 1;
			array[0] = 29;
			break;
		case 120:
			num = 1;
			array[0] = 24;
			break;
		case 121:
			num = 1;
			array[0] = 14;
			break;
		case 122:
			num = 3;
			array[0] = 5;
			array[1] = 24;
			array[2] = 37;
			break;
		case 123:
			num = 1;
			array[0] = 15;
			break;
		case 124:
			num = 3;
			array[0] = 20;
			array[1] = 27;
			array[2] = 38;
			break;
		case 125:
			num = 1;
			array[0] = 12;
			break;
		case 126:
			num = 3;
			array[0] = 15;
			array[1] = 23;
			array[2] = 31;
			break;
		case 127:
			num = 1;
			array[0] = 15;
			break;
		case 128:
			num = 3;
			array[0] = 8;
			array[1] = 16;
			array[2] = 39;
			break;
		case 129:
			num = 1;
			array[0] = 14;
			break;
		case 130:
			num = 3;
			array[0] = 8;
			array[1] = 17;
			array[2] = 35;
			break;
		case 131:
			num = 1;
			array[0] = 12;
			break;
		case 132:
			num = 3;
			array[0] = 17;
			array[1] = 24;
			array[2] = 30;
			break;
		case 133:
			num = 1;
			array[0] = 14;
			break;
		case 134:
			num = 3;
			array[0] = 5;
			array[1] = 19;
			array[2] = 36;
			break;
		case 135:
			num = 1;
			array[0] = 15;
			break;
		case 136:
			num = 3;
			array[0] = 6;
			array[1] = 24;
			array[2] = 41;
			break;
		case 137:
			num = 1;
			array[0] = 12;
			break;
		case 138:
			num = 3;
			array[0] = 12;
			array[1] = 19;
			array[2] = 30;
			break;
		}
		// One-hit skills get a wider window, from one frame before the hit to five frames after.
		// Three-hit skills get one frame either side, so their windows stay apart; for skill 9
		// that gives 13–15 and 20–22.
		if (num == 1)
		{
			for (int i = 0; i < num; i++)
			{
				// Both bounds are inclusive and compared as floats. For frame 21, scaled times
				// from 20.0 through 26.0 return true, so repeated calls during those frames all
				// report a hit.
				if (this.TimeForMotion * 30f >= (float)(array[i] - 1) && this.TimeForMotion * 30f <= (float)(array[i] + 5))
				{
					return true;
				}
			}
		}
		else
		{
			for (int i = 0; i < num; i++)
			{
				// The window is only two frames wide around each hit. For skill 13, TimeForMotion
				// 0.4 gives 12.0, which lies in 11–13 and returns true; 0.5 gives 15.0, which
				// falls between windows and does not.
				if (this.TimeForMotion * 30f >= (float)(array[i] - 1) && this.TimeForMotion * 30f <= (float)(array[i] + 1))
				{
					return true;
				}
			}
		}
		// Reached for skill indexes the switch does not list, and for times outside every window.
		return false;
	}

	/// <summary>
	/// Per-call step for one skill motion. While the clip plays it keeps the facing and hit
	/// processing going; after the clip ends it hands the character back to the weapon's idle
	/// motion, which for client 0 depends on the server send succeeding.
	/// </summary>
	private void A_066()
	{
		// The clip length is looked up from the current motion index each call. TimeForMotion is
		// compared with it directly, with no 30f scaling as in CHECK_SKILL_ATTACK_HIT_FRAME.
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		// A strict less-than is used, so a time exactly equal to the clip length already takes the
		// ending branch.
		if (this.TimeForMotion < modelAnimLen)
		{
			// Facing is recomputed every call from the previous mFront and the three target
			// fields. This lets the character keep turning while the target fields are still set;
			// they are zeroed only after the motion ends.
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			// Only client 0 drives hit processing. Other clients just play the motion and update
			// facing.
			if (this.ClientIndex == 0)
			{
				// The third argument is false here. A_068, A_073 and A_078 pass true instead.
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				// The idle motion index is 3 + (mWeapon - 1): mWeapon 1 gives 3, and mWeapon 2
				// gives 4. It is sent together with the current facing and the three components of
				// mCoord_1.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					// On a failed send nothing changes: mIndex, the targets and the skill index
					// all keep their values. While TimeForMotion stays at or past the clip length,
					// the next call takes this branch again and retries.
					return;
				}
				// The target and skill fields are cleared only after the send is accepted.
				// Clearing them also means GET_FRONT_ANGLE no longer receives this skill's target.
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			// Every client switches to the same weapon-based idle index. On clients other than 0,
			// the target and skill fields are left as they were.
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			// Runs on every client after mIndex has been set to the idle value, ending this skill
			// motion.
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Follows the same steps as A_066, with false as the third hit argument.
	/// </summary>
	private void A_067()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		// The hit step below runs on every call while the clip plays. Which call counts as a hit
		// is left to PROCESS_FOR_SKILL_ATTACK_HIT.
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				// Uses the same idle formula as in A_066. The reset below depends on this call
				// returning true.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, except that it passes true as the third argument to
	/// PROCESS_FOR_SKILL_ATTACK_HIT.
	/// </summary>
	private void A_068()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				// The third argument is true here, unlike most of the handlers in this file.
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				// A false result returns before mIndex changes, so the skill motion state stays in
				// place.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_069()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				// Client 0 stays in this motion state until the send succeeds.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_070()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			// mWeapon 3 gives idle index 5.
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_071()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				// On success the skill index is zeroed below, before the idle motion starts.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_072()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, but passes true as the third hit argument, like A_068 and A_078.
	/// </summary>
	private void A_073()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				// The third argument is true, matching A_068 and A_078.
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_074()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_075()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_076()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, with false as the third hit argument.
	/// </summary>
	private void A_077()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_066, but passes true as the third hit argument.
	/// </summary>
	private void A_078()
	{
		float modelAnimLen = this.GetModelAnimLen(this.MotionToString(this.AvatarInfo.mG_ACTION_INFO.mIndex));
		if (this.TimeForMotion < modelAnimLen)
		{
			this.AvatarInfo.mG_ACTION_INFO.mFront = this.GET_FRONT_ANGLE(this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (this.ClientIndex == 0)
			{
				// The third argument is true, as in A_068 and A_073.
				this.PROCESS_FOR_SKILL_ATTACK_HIT(this.AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		}
		else
		{
			if (this.ClientIndex == 0)
			{
				// The send must succeed before client 0 clears its fields and leaves this motion.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				this.AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				this.AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			// The idle index again comes from mWeapon, so 3 maps to mWeapon 1.
			this.AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (this.AvatarInfo.mWeapon - 1);
			this.PLAY_MOTION(true, false, false, false, false);
		}
	}
}
