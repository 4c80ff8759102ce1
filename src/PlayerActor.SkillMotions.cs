/*
 * Per-frame handlers for sixteen skill motions of the player actor, all reading and writing the
 * shared AvatarInfo.mG_ACTION_INFO record. Each handler compares TimeForMotion with the length of
 * the clip named by the current motion index. Before the clip ends, it re-aims mFront at the
 * stored target and runs PROCESS_FOR_SKILL_ATTACK_HIT. After the clip ends, it switches to the
 * weapon's standing motion 3 + (mWeapon - 1); when ClientIndex is 0, that switch first needs
 * T_G_ACTION_INFO_2 to succeed, and the target and skill fields are then zeroed. Seven handlers
 * run hit processing whatever the ClientIndex, and they hold the switch until none of this actor's
 * bullets is in state 1.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	/// <summary>
	/// Handles one call for its skill motion. The clip length is looked up again from mIndex on
	/// every call, so the skill branch runs only until TimeForMotion reaches the clip end. A failed
	/// send makes the end branch repeat on the next call.
	/// </summary>
	private void A_079()
	{
		// The clip length comes from the current mIndex, so once the switch below has run, this
		// measures the standing motion instead of the skill.
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		// The comparison is strictly less, so the end branch runs once TimeForMotion equals the
		// clip length: with a length of 1.2 and a time of 1.2, the skill has already ended.
		if (TimeForMotion < modelAnimLen)
		{
			// mFront is passed in and the result is written back, so on every call while the clip
			// plays, the facing follows the target named by its sort, server index and unique
			// number.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			// Hit processing here runs only where ClientIndex is 0; other instances only turn.
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			// Only the instance with ClientIndex 0 sends the end of the skill. The other instances
			// switch motion straight away and do not clear the target fields.
			if (ClientIndex == 0)
			{
				// Sends the standing motion index together with the current facing and the three
				// mCoord_1 values: for mWeapon 1 the index is 3, for mWeapon 2 it is 4. This
				// expression must stay equal to the one assigned to mIndex below.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					// On a failed send nothing is changed, so the next call finds the clip still
					// ended and tries the send again.
					return;
				}
				// These fields are cleared only after a successful send, so a failed send keeps
				// the skill's target and skill index for the retry. The next motion then starts
				// with no target and skill index 0.
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			// mIndex is set before PLAY_MOTION is called, so from now on GetModelAnimLen at the
			// top of this method measures the standing clip instead of the skill.
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_079 for another skill motion: turning and ClientIndex-0 hit processing while
	/// the clip plays, then the send, the clearing and the standing motion.
	/// </summary>
	private void A_080()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				// Same send as in A_079; keep its motion index in step with the one assigned at
				// the end of this method.
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_079 for a further skill motion; none of its steps differ.
	/// </summary>
	private void A_081()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_079; only the skill motion that leads here differs.
	/// </summary>
	private void A_082()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Differs from A_079 only in passing false and true as the extra arguments of
	/// PROCESS_FOR_SKILL_ATTACK_HIT. A_088 and A_093 follow this same form.
	/// </summary>
	private void A_083()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				// This call is still gated by ClientIndex 0, unlike the bullet-waiting handlers,
				// which pass true as the second argument on every instance.
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_079, with the plain single-argument hit call.
	/// </summary>
	private void A_084()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same flow as A_079, with the plain single-argument hit call.
	/// </summary>
	private void A_085()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, false);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Unlike the handlers above, hit processing runs on every instance, and the end of the skill
	/// waits for this actor's bullets. The motion is held past its clip end until no matching
	/// bullet is in state 1.
	/// </summary>
	private void A_086()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			// Turning and hit processing both stop once the clip ends, even while this method
			// keeps returning early to wait for bullets.
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			// Passes true as the second argument, and the call is not gated by ClientIndex, so
			// every instance runs it.
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			// i is declared outside the loop so that its final value shows whether a match was
			// found: 100 when there is none, otherwise the slot of the first match.
			int i;
			// Scans a fixed 100 slots of inGameManager.Bullets, so the array must hold at least
			// 100 entries.
			for (i = 0; i < 100; i++)
			{
				// A slot matches only when all five conditions hold: it is valid, its master sort
				// is 1, its master server index and unique number equal this actor's ObjectIndex
				// and UniqueNumber, and its mState is 1.
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			// A match in slot 7 leaves i at 7 and returns, so the send and the switch wait. The
			// check repeats on every later call until a full scan reaches 100.
			if (i < 100)
			{
				return;
			}
			// Runs only after the bullet check, so the server is not told the skill has ended
			// while a matching bullet remains.
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			// Reached only when no bullet matches and, where ClientIndex is 0, the send has
			// succeeded.
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same bullet-waiting flow as A_086: hit processing on every instance, then the end is held
	/// while any of this actor's bullets is in state 1.
	/// </summary>
	private void A_087()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			int i;
			// If no slot in the first 100 holds a bullet of this actor, the loop runs all 100
			// slots and ends with i at 100, so the skill ends on this call.
			for (i = 0; i < 100; i++)
			{
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			if (i < 100)
			{
				return;
			}
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same form as A_083: ClientIndex-0 hit processing with false and true, and no bullet wait
	/// before the send.
	/// </summary>
	private void A_088()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					// A failed send leaves the motion index on the skill, so the standing motion
					// starts only on a later call whose send succeeds.
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same bullet-waiting flow as A_086 for another skill motion.
	/// </summary>
	private void A_089()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			int i;
			for (i = 0; i < 100; i++)
			{
				// mState must be exactly 1; a valid bullet of this actor in any other state does
				// not delay the end.
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			if (i < 100)
			{
				return;
			}
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same bullet-waiting flow as A_086; none of its steps differ.
	/// </summary>
	private void A_090()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			int i;
			// The scan stops at the first match, so one bullet in state 1 is enough to hold the
			// motion.
			for (i = 0; i < 100; i++)
			{
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			if (i < 100)
			{
				return;
			}
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same bullet-waiting flow as A_086; none of its steps differ.
	/// </summary>
	private void A_091()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			int i;
			for (i = 0; i < 100; i++)
			{
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			if (i < 100)
			{
				return;
			}
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same bullet-waiting flow as A_086; none of its steps differ.
	/// </summary>
	private void A_092()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			int i;
			for (i = 0; i < 100; i++)
			{
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			if (i < 100)
			{
				return;
			}
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same form as A_083: ClientIndex-0 hit processing with false and true, followed by the send,
	/// the clearing and the standing motion.
	/// </summary>
	private void A_093()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			if (ClientIndex == 0)
			{
				PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, false, true);
			}
		}
		else
		{
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}

	/// <summary>
	/// Same bullet-waiting flow as A_086, and the last of the handlers that hold the end for
	/// bullets.
	/// </summary>
	private void A_094()
	{
		float modelAnimLen = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		if (TimeForMotion < modelAnimLen)
		{
			AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
			PROCESS_FOR_SKILL_ATTACK_HIT(AvatarInfo.mG_ACTION_INFO.mSkillIndex, true, false);
		}
		else
		{
			int i;
			for (i = 0; i < 100; i++)
			{
				if (inGameManager.Bullets[i].mValidState && inGameManager.Bullets[i].mMasterObjectSort == 1 && ObjectIndex == inGameManager.Bullets[i].mMasterObjectServerIndex && UniqueNumber == inGameManager.Bullets[i].mMasterObjectUniqueNumber && inGameManager.Bullets[i].mState == 1)
				{
					break;
				}
			}
			if (i < 100)
			{
				return;
			}
			// On instances other than ClientIndex 0, the standing motion starts as soon as the
			// bullets are clear, and the target and skill fields keep their values.
			if (ClientIndex == 0)
			{
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
				{
					return;
				}
				AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
				AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
				AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
			}
			// Same index as the one sent above: with mWeapon 3, the standing motion is 5.
			AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
			PLAY_MOTION(true, false, false, false, false);
		}
	}
}
