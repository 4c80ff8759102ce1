/*
 * Reads per-skill values from the mSKILL_INFO table and maps tribe and weapon choices to fixed
 * skill numbers. Every table accessor takes a 1-based skill number and rejects anything outside
 * 1..MONSTER_MOTION_SORT_NUM. It then checks that the entry in slot number-1 records that same
 * number in mIndex, and returns 0 (or 0.0f) on any failure, so a caller cannot tell a rejected
 * lookup from a stored zero. The paired _1/_2 getters read the two ends of a value range.
 * GetManaSize, the two recovery-time methods and GetRunSpeed interpolate between those ends by
 * skill grade, from mNeedLearnPoint up to mMaxUpgradePoint. The index and icon helpers are fixed
 * tables that never read mSKILL_INFO.
 */
using UnityEngine;

public partial class S03_DATA_OBJECT : MonoBehaviour
{
	/// <summary>
	/// Returns the stored integer radius unscaled; GetAttackRadius multiplies the same field by
	/// 0.1, so a stored 25 here means 2.5 there.
	/// </summary>
	public int GET_RADIUS_WITH_SKILL_DATA(int tSkillNumber)
	{
		// Skill numbers are 1-based and map to slot tSkillNumber - 1, so skill 1 reads slot 0;
		// zero, negative or too-large numbers return 0 before the array is touched.
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		// An entry counts as valid only when its own mIndex equals the requested number; a slot
		// holding a different mIndex (for example a default 0) yields 0 instead of another skill's
		// data.
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mRadius;
	}

	/// <summary>
	/// Low end of the mana range, which GetManaSize returns unchanged for grades up to
	/// mNeedLearnPoint.
	/// </summary>
	public int GET_MANA_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mMana[0];
	}

	/// <summary>
	/// High end of the mana range, which GetManaSize reaches when the grade equals
	/// mMaxUpgradePoint.
	/// </summary>
	public int GET_MANA_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mMana[1];
	}

	/// <summary>
	/// mRecoverInfo is two-dimensional; this getter reads row 0 and tSort picks the column, 1 or 2.
	/// </summary>
	public int GET_RECOVER_INFO_1_WITH_SKILL_DATA(int tSkillNumber, int tSort)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		// tSort is checked only after the skill checks; tSort 2 reads column 1, while 0 or 3
		// returns 0.
		if (tSort < 1 || tSort > 2)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mRecoverInfo[0, tSort - 1];
	}

	/// <summary>
	/// Same checks as the row-0 getter, but reads row 1 of mRecoverInfo.
	/// </summary>
	public int GET_RECOVER_INFO_2_WITH_SKILL_DATA(int tSkillNumber, int tSort)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		if (tSort < 1 || tSort > 2)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mRecoverInfo[1, tSort - 1];
	}

	/// <summary>
	/// Stored in tenths; GetRunSpeed interpolates between this value and the _2 value, then scales
	/// the result by 0.1.
	/// </summary>
	public int GET_FAST_RUN_SPEED_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0];
	}

	public int GET_FAST_RUN_SPEED_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[1];
	}

	/// <summary>
	/// The remaining _1/_2 pairs all follow one pattern: the same two checks, then index 0 of a
	/// two-element field for _1 and index 1 for _2.
	/// </summary>
	public int GET_STUN_ATTACK_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mStunAttack[0];
	}

	public int GET_STUN_ATTACK_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mStunAttack[1];
	}

	public int GET_STUN_DEFENSE_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mStunDefense[0];
	}

	public int GET_STUN_DEFENSE_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mStunDefense[1];
	}

	/// <summary>
	/// mAttackInfo rows have three columns, so tSort runs 1..3 here rather than the 1..2 used for
	/// mRecoverInfo; this getter reads row 0.
	/// </summary>
	public int GET_ATTACK_INFO_1_WITH_SKILL_DATA(int tSkillNumber, int tSort)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		// tSort 3 reads column 2; any value outside 1..3 returns 0.
		if (tSort < 1 || tSort > 3)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, tSort - 1];
	}

	/// <summary>
	/// Row-1 counterpart of the row-0 attack-info getter, with the same 1..3 column rule.
	/// </summary>
	public int GET_ATTACK_INFO_2_WITH_SKILL_DATA(int tSkillNumber, int tSort)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		if (tSort < 1 || tSort > 3)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[1, tSort - 1];
	}

	/// <summary>
	/// Two-element buff-time field; _1 reads index 0 and _2 reads index 1.
	/// </summary>
	public int GET_BUFF_TIME_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mBuffTime[0];
	}

	public int GET_BUFF_TIME_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mBuffTime[1];
	}

	public int GET_CHARGING_DAMAGE_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0];
	}

	public int GET_CHARGING_DAMAGE_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[1];
	}

	public int GET_ATTACK_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0];
	}

	public int GET_ATTACK_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[1];
	}

	public int GET_DEFENSE_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0];
	}

	public int GET_DEFENSE_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[1];
	}

	public int GET_ATTACK_SUCCESS_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0];
	}

	public int GET_ATTACK_SUCCESS_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[1];
	}

	public int GET_ATTACK_BLOCK_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0];
	}

	public int GET_ATTACK_BLOCK_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[1];
	}

	public int GET_ELEMENT_ATTACK_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0];
	}

	public int GET_ELEMENT_ATTACK_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[1];
	}

	public int GET_ELEMENT_DEFENSE_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0];
	}

	public int GET_ELEMENT_DEFENSE_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[1];
	}

	public int GET_CRITICAL_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0];
	}

	public int GET_CRITICAL_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[1];
	}

	public int GET_MOVE_SPEED_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0];
	}

	public int GET_MOVE_SPEED_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[1];
	}

	public int GET_SHIELD_LIFE_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0];
	}

	public int GET_SHIELD_LIFE_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[1];
	}

	public int GET_DESTROY_SHIELD_UP_1_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0];
	}

	public int GET_DESTROY_SHIELD_UP_2_WITH_SKILL_DATA(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[1];
	}

	/// <summary>
	/// Folds each listed number onto a shared icon number. Each of 1, 6, 11, 16 and 21, and the
	/// same number plus 95 or plus 190, maps to that base number; for example 101 and 196 both
	/// become 6. Any other input passes through unchanged.
	/// </summary>
	public int GetSKillIconIndex(int skillIconIndex)
	{
		if (skillIconIndex == 1)
		{
			return 1;
		}
		if (skillIconIndex == 96)
		{
			return 1;
		}
		if (skillIconIndex == 191)
		{
			return 1;
		}
		if (skillIconIndex == 6)
		{
			return 6;
		}
		if (skillIconIndex == 101)
		{
			return 6;
		}
		if (skillIconIndex == 196)
		{
			return 6;
		}
		if (skillIconIndex == 11)
		{
			return 11;
		}
		if (skillIconIndex == 106)
		{
			return 11;
		}
		if (skillIconIndex == 201)
		{
			return 11;
		}
		if (skillIconIndex == 16)
		{
			return 16;
		}
		if (skillIconIndex == 111)
		{
			return 16;
		}
		if (skillIconIndex == 206)
		{
			return 16;
		}
		if (skillIconIndex == 21)
		{
			return 21;
		}
		if (skillIconIndex == 116)
		{
			return 21;
		}
		if (skillIconIndex == 211)
		{
			return 21;
		}
		return skillIconIndex;
	}

	/// <summary>
	/// Returns 6, which GetSKillIconIndex also maps to 6.
	/// </summary>
	public int GetRunSkillIconIndex()
	{
		return 6;
	}

	/// <summary>
	/// Returns 11, which GetSKillIconIndex also maps to 11.
	/// </summary>
	public int GetJumpSkillIconIndex()
	{
		return 11;
	}

	/// <summary>
	/// Skill 0 is handled first because the range check below would otherwise turn it into 0.0f.
	/// For skill 0 the radius comes from a fixed tribe-by-weapon table; any other skill scales its
	/// table radius.
	/// </summary>
	public float GetAttackRadius(int tTribe, int tWeapon, int tSkillNumber)
	{
		// Any tribe other than 1 or 2 uses the same values as tribe 1, and any weapon other than 1
		// or 2 takes the last branch. For example, tribe 2 with weapon 1 gives 1.5f, and tribe 1
		// with weapon 3 also gives 1.5f.
		if (tSkillNumber == 0)
		{
			if (tTribe == 1)
			{
				if (tWeapon == 1)
				{
					return 2.0f;
				}
				else if (tWeapon == 2)
				{
					return 2.5f;
				}
				else
				{
					return 1.5f;
				}
			}
			else if (tTribe == 2)
			{
				if (tWeapon == 1)
				{
					return 1.5f;
				}
				else if (tWeapon == 2)
				{
					return 2.5f;
				}
				else
				{
					return 2.0f;
				}
			}
			else
			{
				if (tWeapon == 1)
				{
					return 2.0f;
				}
				else if (tWeapon == 2)
				{
					return 2.5f;
				}
				else
				{
					return 1.5f;
				}
			}
		}

		// For non-zero skills the stored radius is scaled by 0.1: an mRadius of 20 gives 2.0f, and
		// an invalid or mismatched skill gives 0.0f.
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0.0f;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0.0f;
		}
		return (float)mSKILL_INFO[tSkillNumber - 1].mRadius * 0.1f;
	}

	/// <summary>
	/// The tribe index helpers share one layout: tribe 1 starts at 1, tribe 2 at 20, and any other
	/// tribe value, including 0 or negative, at 39. Recovery is the first number in each block (1,
	/// 20 or 39).
	/// </summary>
	public int GetRecoverySkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 1;
		}
		else if (tTribe == 2)
		{
			return 20;
		}
		else
		{
			return 39;
		}
	}

	/// <summary>
	/// Second number in each tribe block (2, 21 or 40), one past the recovery index.
	/// </summary>
	public int GetRunSkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 2;
		}
		else if (tTribe == 2)
		{
			return 21;
		}
		else
		{
			return 40;
		}
	}

	/// <summary>
	/// Third number in each tribe block (3, 22 or 41).
	/// </summary>
	public int GetJumpSkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 3;
		}
		else if (tTribe == 2)
		{
			return 22;
		}
		else
		{
			return 41;
		}
	}

	/// <summary>
	/// Fourth number in each tribe block (4, 23 or 42).
	/// </summary>
	public int GetLockSkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 4;
		}
		else if (tTribe == 2)
		{
			return 23;
		}
		else
		{
			return 42;
		}
	}

	/// <summary>
	/// Fifth number in each tribe block (5, 24 or 43).
	/// </summary>
	public int GetFreeSkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 5;
		}
		else if (tTribe == 2)
		{
			return 24;
		}
		else
		{
			return 43;
		}
	}

	/// <summary>
	/// Sixth number in each tribe block (6, 25 or 44).
	/// </summary>
	public int GetDamageSkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 6;
		}
		else if (tTribe == 2)
		{
			return 25;
		}
		else
		{
			return 44;
		}
	}

	/// <summary>
	/// Seventh number in each tribe block; CheckCommonBuffSkillIndex accepts all three of these
	/// results (7, 26, 45).
	/// </summary>
	public int GetTribeCommonBuffSkillIndex(int tTribe)
	{
		if (tTribe == 1)
		{
			return 7;
		}
		else if (tTribe == 2)
		{
			return 26;
		}
		else
		{
			return 45;
		}
	}

	/// <summary>
	/// For each tribe and weapon, the Attack01..03 numbers are followed by this buff number. For
	/// example, tribe 1 with weapon 2 gives attacks 12, 13 and 14 and buff 15. In tribe 2, weapon 2
	/// holds the lower block (27..30) and weapon 1 the next (31..34).
	/// </summary>
	public int GetWeaponBuffSkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 11;
			}
			else if (tWeapon == 2)
			{
				return 15;
			}
			else
			{
				return 19;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 34;
			}
			else if (tWeapon == 2)
			{
				return 30;
			}
			else
			{
				return 38;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 49;
			}
			else if (tWeapon == 2)
			{
				return 53;
			}
			else
			{
				return 57;
			}
		}
	}

	/// <summary>
	/// Tribe and weapon fallbacks work as in the other helpers: any tribe other than 1 or 2 takes
	/// the third branch, and any weapon other than 1 or 2 takes the else branch.
	/// </summary>
	public int GetAttack01SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 8;
			}
			else if (tWeapon == 2)
			{
				return 12;
			}
			else
			{
				return 16;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 31;
			}
			else if (tWeapon == 2)
			{
				return 27;
			}
			else
			{
				return 35;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 46;
			}
			else if (tWeapon == 2)
			{
				return 50;
			}
			else
			{
				return 54;
			}
		}
	}

	/// <summary>
	/// Returns one more than GetAttack01SkillIndex for every tribe and weapon combination, for
	/// example 8 to 9.
	/// </summary>
	public int GetAttack02SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 9;
			}
			else if (tWeapon == 2)
			{
				return 13;
			}
			else
			{
				return 17;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 32;
			}
			else if (tWeapon == 2)
			{
				return 28;
			}
			else
			{
				return 36;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 47;
			}
			else if (tWeapon == 2)
			{
				return 51;
			}
			else
			{
				return 55;
			}
		}
	}

	/// <summary>
	/// Returns two more than GetAttack01SkillIndex for every tribe and weapon combination, for
	/// example 8 to 10.
	/// </summary>
	public int GetAttack03SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 10;
			}
			else if (tWeapon == 2)
			{
				return 14;
			}
			else
			{
				return 18;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 33;
			}
			else if (tWeapon == 2)
			{
				return 29;
			}
			else
			{
				return 37;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 48;
			}
			else if (tWeapon == 2)
			{
				return 52;
			}
			else
			{
				return 56;
			}
		}
	}

	/// <summary>
	/// Attack04 and Attack05 form consecutive pairs from 58 to 75: tribe 1 uses 58..63, tribe 2
	/// uses 64..69 with weapon 2 first, and other tribes use 70..75.
	/// </summary>
	public int GetAttack04SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 58;
			}
			else if (tWeapon == 2)
			{
				return 60;
			}
			else
			{
				return 62;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 66;
			}
			else if (tWeapon == 2)
			{
				return 64;
			}
			else
			{
				return 68;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 70;
			}
			else if (tWeapon == 2)
			{
				return 72;
			}
			else
			{
				return 74;
			}
		}
	}

	/// <summary>
	/// Always one more than GetAttack04SkillIndex for the same tribe and weapon, for example 58 to
	/// 59.
	/// </summary>
	public int GetAttack05SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 59;
			}
			else if (tWeapon == 2)
			{
				return 61;
			}
			else
			{
				return 63;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 67;
			}
			else if (tWeapon == 2)
			{
				return 65;
			}
			else
			{
				return 69;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 71;
			}
			else if (tWeapon == 2)
			{
				return 73;
			}
			else
			{
				return 75;
			}
		}
	}

	/// <summary>
	/// Attack06 and Attack07 repeat the Attack04/05 pairing over 85..102, again with tribe 2's
	/// weapon 2 pair (91, 92) placed before weapon 1's (93, 94).
	/// </summary>
	public int GetAttack06SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 85;
			}
			else if (tWeapon == 2)
			{
				return 87;
			}
			else
			{
				return 89;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 93;
			}
			else if (tWeapon == 2)
			{
				return 91;
			}
			else
			{
				return 95;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 97;
			}
			else if (tWeapon == 2)
			{
				return 99;
			}
			else
			{
				return 101;
			}
		}
	}

	/// <summary>
	/// Always one more than GetAttack06SkillIndex for the same tribe and weapon.
	/// </summary>
	public int GetAttack07SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 86;
			}
			else if (tWeapon == 2)
			{
				return 88;
			}
			else
			{
				return 90;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 94;
			}
			else if (tWeapon == 2)
			{
				return 92;
			}
			else
			{
				return 96;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 98;
			}
			else if (tWeapon == 2)
			{
				return 100;
			}
			else
			{
				return 102;
			}
		}
	}

	/// <summary>
	/// One number per weapon over 112..120; tribe 2 again orders weapon 2 (115) before weapon 1
	/// (116).
	/// </summary>
	public int GetAttack08SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 112;
			}
			else if (tWeapon == 2)
			{
				return 113;
			}
			else
			{
				return 114;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 116;
			}
			else if (tWeapon == 2)
			{
				return 115;
			}
			else
			{
				return 117;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 118;
			}
			else if (tWeapon == 2)
			{
				return 119;
			}
			else
			{
				return 120;
			}
		}
	}

	/// <summary>
	/// Attack09 and Attack10 are pairs over 121..138 in the same tribe and weapon order as
	/// Attack04/05, so Attack10 is always Attack09 plus one.
	/// </summary>
	public int GetAttack09SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 121;
			}
			else if (tWeapon == 2)
			{
				return 123;
			}
			else
			{
				return 125;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 129;
			}
			else if (tWeapon == 2)
			{
				return 127;
			}
			else
			{
				return 131;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 133;
			}
			else if (tWeapon == 2)
			{
				return 135;
			}
			else
			{
				return 137;
			}
		}
	}

	/// <summary>
	/// Always one more than GetAttack09SkillIndex for the same tribe and weapon, for example 121 to
	/// 122.
	/// </summary>
	public int GetAttack10SkillIndex(int tTribe, int tWeapon)
	{
		if (tTribe == 1)
		{
			if (tWeapon == 1)
			{
				return 122;
			}
			else if (tWeapon == 2)
			{
				return 124;
			}
			else
			{
				return 126;
			}
		}
		else if (tTribe == 2)
		{
			if (tWeapon == 1)
			{
				return 130;
			}
			else if (tWeapon == 2)
			{
				return 128;
			}
			else
			{
				return 132;
			}
		}
		else
		{
			if (tWeapon == 1)
			{
				return 134;
			}
			else if (tWeapon == 2)
			{
				return 136;
			}
			else
			{
				return 138;
			}
		}
	}

	/// <summary>
	/// Returns 1 only for 79, 80 or 81 and 0 for everything else, including 0 and negative numbers.
	/// </summary>
	public int CheckPartySkillIndex(int tSkillIndex)
	{
		if (tSkillIndex == 79)
		{
			return 1;
		}
		else if (tSkillIndex == 80)
		{
			return 1;
		}
		else if (tSkillIndex == 81)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns 1 for the three tribe common buff numbers from GetTribeCommonBuffSkillIndex and for
	/// 82, 83 and 105; any other number returns 0.
	/// </summary>
	public int CheckCommonBuffSkillIndex(int tSkillIndex)
	{
		if (tSkillIndex == 7)
		{
			return 1;
		}
		else if (tSkillIndex == 26)
		{
			return 1;
		}
		else if (tSkillIndex == 45)
		{
			return 1;
		}
		else if (tSkillIndex == 82)
		{
			return 1;
		}
		else if (tSkillIndex == 83)
		{
			return 1;
		}
		else if (tSkillIndex == 105)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Lower end of the grade range used by the interpolating methods below; grades at or below it
	/// get the base value.
	/// </summary>
	public int GetNeedLearnPoint(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint;
	}

	/// <summary>
	/// Upper end of the grade range; at this grade the interpolating methods reach their _2 value.
	/// </summary>
	public int GetMaxUpgradePoint(int tSkillNumber)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		return mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint;
	}

	/// <summary>
	/// Interpolates mana linearly from mMana[0] to mMana[1] over grades
	/// mNeedLearnPoint..mMaxUpgradePoint, truncating to int. Example: mana {10, 30}, need 1, max
	/// 11, grade 6 gives 10 + (int)(5 * 2.0) = 20. Grades above the max are not clamped, so the
	/// line continues past mMana[1].
	/// </summary>
	public int GetManaSize(int tSkillNumber, int tSkillGrade)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		// At or below the learn point no interpolation is done, so grade 0 and the learn grade
		// both return mMana[0].
		if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mMana[0];
		}
		return mSKILL_INFO[tSkillNumber - 1].mMana[0] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mMana[1] - mSKILL_INFO[tSkillNumber - 1].mMana[0]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
	}

	/// <summary>
	/// Starts at a fixed 20 and falls linearly to 10 at mMaxUpgradePoint; only the grade bounds
	/// come from the table. Example: need 1, max 11, grade 6 gives 20 - (int)(5 * 1.0) = 15.
	/// </summary>
	public int GetLifeRecoveryTime(int tSkillNumber, int tSkillGrade)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return 20;
		}
		// The step is 10 divided by the grade span, truncated after multiplying: with need 0, max
		// 3 and grade 1, 10/3 is about 3.33, which gives 20 - 3 = 17.
		return 20 - (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * (10.0f / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
	}

	/// <summary>
	/// Uses the same formula as GetLifeRecoveryTime, so both return equal values for the same skill
	/// and grade.
	/// </summary>
	public int GetManaRecoveryTime(int tSkillNumber, int tSkillGrade)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}
		if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return 20;
		}
		return 20 - (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * (10.0f / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
	}

	/// <summary>
	/// Interpolates the tenths-based run speed between mFastRunSpeed[0] and [1] by grade, then
	/// scales by 0.1. Example: speeds {15, 25}, need 1, max 11, grade 4 gives 15 + 3 = 18, so 1.8f.
	/// </summary>
	public float GetRunSpeed(int tSkillNumber, int tSkillGrade)
	{
		if (tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0.0f;
		}
		if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0.0f;
		}
		if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return (float)mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0] * 0.1f;
		}
		// Truncation to int happens before scaling, so results land on whole tenths; a fractional
		// step of 0.5 tenths at one grade above the learn point still returns the base speed.
		int tSpeedValue = mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[1] - mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		return (float)tSpeedValue * 0.1f;
	}
}
