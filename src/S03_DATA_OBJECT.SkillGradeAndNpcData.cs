/*
 * Builds per-grade skill values from the mSKILL_INFO table and loads NPC and monster records from
 * CSV text assets into fixed-size arrays that are then read by 1-based number. Each skill getter
 * checks the skill number, then returns the stat's first table value up to mNeedLearnPoint, or a
 * value interpolated toward the second table value as the grade rises toward mMaxUpgradePoint.
 * Both loaders reset the shared mCSV_STRING_* cursor fields, skip a header of as many fields as
 * one record has, and then read records field by field until the reader reports nonzero or an
 * index is bad. Each lookup getter accepts a number only when that slot's mIndex equals it, so
 * slots that were never loaded yield 0 or an empty string.
 */
using System;
using UnityEngine;

public partial class S03_DATA_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Returns the stun attack value for a skill at a grade. Example: mStunAttack {10, 30},
    /// mNeedLearnPoint 1, mMaxUpgradePoint 11, grade 6 gives 10 + (int)(5 * (20 / 10f)) = 20, and
    /// grade 1 or lower gives 10.
    /// </summary>
    public int GetStunAttack(int tSkillNumber, int tSkillGrade)
	{
		// The upper bound for skill numbers is MONSTER_MOTION_SORT_NUM, which every skill getter
		// here shares; numbers outside 1..MONSTER_MOTION_SORT_NUM return 0 rather than touching
		// the array.
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		// Skill n lives at slot n-1, and a slot counts as filled only if its mIndex matches n, so
		// an unloaded entry yields 0.
		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		// Grades at or below the learn point, including zero and negative grades, get the base
		// value with no scaling.
		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mStunAttack[0 ];
		}
		else
		{
			// The per-grade step is a float, and only the product is cast to int, so truncation
			// happens once: {10, 20}, learn 1, max 4, grade 2 gives 10 + (int)(1 * 3.33) = 13.
			// Grades above mMaxUpgradePoint are not clamped: in the first example, grade 16 gives
			// 10 + 30 = 40.
			return mSKILL_INFO[tSkillNumber - 1].mStunAttack[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mStunAttack[1 ] - mSKILL_INFO[tSkillNumber - 1].mStunAttack[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Same scaling as GetStunAttack, applied to mStunDefense: element 0 is the value at the learn
	/// point and element 1 is the value at mMaxUpgradePoint.
	/// </summary>
	public int GetStunDefense(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mStunDefense[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mStunDefense[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mStunDefense[1 ] - mSKILL_INFO[tSkillNumber - 1].mStunDefense[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Uses column 0 of the two-row mAttackInfo table, with row 0 as the base value and row 1 as
	/// the value at mMaxUpgradePoint, scaled as in GetStunAttack.
	/// </summary>
	public int GetApplyAttackPower(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0 ,0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0 ,0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mAttackInfo[1, 0 ] - mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0 ,0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Same as GetApplyAttackPower but on column 1 of mAttackInfo, so [0,1] is the base and [1,1]
	/// the value at the top grade.
	/// </summary>
	public int GetApplyElementAttackPower(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0 ,1 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0 ,1 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mAttackInfo[1, 1 ] - mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0 ,1 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mBuffTime from element 0 toward element 1 across the grades above mNeedLearnPoint;
	/// the result is an int, so fractional steps are dropped.
	/// </summary>
	public int GetBuffTime(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mBuffTime[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mBuffTime[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mBuffTime[1 ] - mSKILL_INFO[tSkillNumber - 1].mBuffTime[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Reads mChargingDamageUp, not a field named after the method, using the same
	/// base-plus-linear-step scaling.
	/// </summary>
	public int GetDamageUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mAttackPowerUp between its two endpoints; a decreasing pair such as {20, 10} makes
	/// the step negative, so the value falls as the grade rises.
	/// </summary>
	public int GetAttackPowerUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mDefensePowerUp from element 0 toward element 1 as in the other skill getters.
	/// </summary>
	public int GetDefensePowerUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mAttackSuccessUp; at or below mNeedLearnPoint the result is element 0 unchanged.
	/// </summary>
	public int GetAttackSuccessUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mAttackBlockUp between its two endpoints by grade.
	/// </summary>
	public int GetAttackBlockUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mElementAttackPowerUp between its two endpoints by grade.
	/// </summary>
	public int GetElementAttackPowerUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mElementDefensePowerUp between its two endpoints by grade.
	/// </summary>
	public int GetElementDefensePowerUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mCriticalUp between its two endpoints by grade.
	/// </summary>
	public int GetCriticalUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mCriticalUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mMoveSpeedUp between its two endpoints by grade.
	/// </summary>
	public int GetMoveSpeedUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Scales mShieldLifeUp between its two endpoints by grade.
	/// </summary>
	public int GetShieldLifeUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}
	
	/// <summary>
	/// Scales mDestroyShieldUp between its two endpoints by grade; the range checks match the other
	/// skill getters.
	/// </summary>
	public int GetDestroyShieldUp(int tSkillNumber, int tSkillGrade)
	{
		if(tSkillNumber < 1 || tSkillNumber > MONSTER_MOTION_SORT_NUM)
		{
			return 0;
		}

		if(mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
		{
			return 0;
		}

		if(tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
		{
			return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0 ];
		}
		else
		{
			return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0 ] + (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)(mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[1 ] - mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0 ]) / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)));
		}
	}

	/// <summary>
	/// Replaces mNPC_INFO with 500 fresh slots and fills them from the NPC_INFO asset; a record
	/// with index n goes into slot n-1, and all reading goes through the shared mCSV_STRING_*
	/// cursor.
	/// </summary>
	public void LOAD_NPC_INFO_FROM_CSV()
	{
		int tLoop;
		int tLoop2;
		int tTempNumber;

		TextAsset tTextAsset = AssetLoad.CSVLoad("NPC_INFO");

		// The cursor fields are rewound before any read; because the monster loader reuses the
		// same fields, one load must finish before another starts.
		mCSV_STRING_TOTAL_DATA = tTextAsset.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;

		mCSV_STRING_ONE_DATA = string.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;

		// Records are stored by index, so the array is rebuilt and every slot is initialized
		// first; slots that no record names stay in that state.
		mNPC_INFO = new NPC_DATA[500];
		for(tLoop = 0; tLoop < 500; tLoop++)
		{
			mNPC_INFO[tLoop].Initialize();
		}



		//우선 한줄을 고려해서 빈 줄은 넘어 가야 한다.
		for(tLoop = 0; tLoop < 7; tLoop++)
		{
			// Seven fields are skipped, matching the seven fields of one record, so the header row
			// is consumed. A nonzero return here means the data ran out.
			if(GET_ONE_VALUE_FORM_CSV() != 0)
			{
				break;
			}
		}

		// If the header could not be fully read, the method stops with every slot still unloaded.
		if(tLoop < 7)
		{
			return;
		}



		while(true)
		{
			//1.인덱스
			if(GET_ONE_VALUE_FORM_CSV() != 0)
			{
				// A nonzero return when reading an index is the normal way the record loop ends.
				break;
			}


			// The CSV index is 1-based and is converted to a 0-based slot; non-numeric text makes
			// Convert.ToInt32 throw a FormatException, which aborts the load.
			tTempNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);
			tTempNumber -= 1;

			// An index outside 1..500 stops loading, and the records already stored are kept.
			if(tTempNumber < 0 || tTempNumber > 499)
			{
				break;
			}

			// A second record with an index already used also stops loading rather than
			// overwriting the first.
			if(mNPC_INFO[tTempNumber].mIndex != 0)
			{
				break;
			}

			// Storing index+1 marks the slot as loaded; the lookup getters test exactly this
			// value.
			mNPC_INFO[tTempNumber].mIndex = tTempNumber + 1;


			//2.이름
			GET_ONE_VALUE_FORM_CSV();
			// Reads after the index ignore the reader's return value, so each record is expected
			// to have all seven fields.
			mNPC_INFO[tTempNumber].mName = mCSV_STRING_ONE_DATA;


			//3.대사
			GET_ONE_VALUE_FORM_CSV();
			// The chat field holds 25 values, filled page by page into a 5x5 grid by successive
			// GET_ONE_VALUE_FORM_STRING calls after the field is read.
			for(tLoop = 0; tLoop < 5; tLoop++)
			{
				for(tLoop2 = 0; tLoop2 < 5; tLoop2++)
				{
					mNPC_INFO[tTempNumber].mChatInfo[tLoop, tLoop2] = GET_ONE_VALUE_FORM_STRING();
				}
			}


			//4.종족
			GET_ONE_VALUE_FORM_CSV();
			// The tribe, 2D and 3D numbers are single integer fields.
			mNPC_INFO[tTempNumber].mTribe = Convert.ToInt32(mCSV_STRING_ONE_DATA);


			//5.2D
			GET_ONE_VALUE_FORM_CSV();
			mNPC_INFO[tTempNumber].m2DDataNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);


			//6.3D
			GET_ONE_VALUE_FORM_CSV();
			mNPC_INFO[tTempNumber].m3DDataNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);


			//7.크기
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 3; tLoop++)
			{
				// The size field supplies three integers in order, read back by
				// GET_SIZE_1/2/3_WITH_NPC_DATA.
				mNPC_INFO[tTempNumber].mSize[tLoop] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}
		}
	}


	/// <summary>
	/// Returns the NPC's name, or an empty string if the number is outside 1..500 or was never
	/// loaded.
	/// </summary>
	public string GET_NAME_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return string.Empty;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return string.Empty;
		}

		return mNPC_INFO[tNPCNumber - 1].mName;
	}

    public string GET_CHAT_INFO_WITH_NPC_DATA(int tNPCNumber, int tPageNumber, int tLineNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return string.Empty;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return string.Empty;
		}

		if(tPageNumber < 1 || tPageNumber > 5 || tLineNumber < 1 || tLineNumber > 5)
		{
			return string.Empty;
		}

		return mNPC_INFO[tNPCNumber - 1].mChatInfo[tPageNumber - 1, tLineNumber - 1];
	}

	/// <summary>
	/// Returns the tribe value, or 0 for an out-of-range or unloaded NPC number.
	/// </summary>
	public int GET_TRIBE_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return 0;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return 0;
		}

		return mNPC_INFO[tNPCNumber - 1].mTribe;
	}
	/// <summary>
	/// Returns m2DDataNumber, with 0 meaning an invalid or unloaded NPC.
	/// </summary>
	public int GET_2D_DATA_NUMBER_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return 0;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return 0;
		}

		return mNPC_INFO[tNPCNumber - 1].m2DDataNumber;
	}

	/// <summary>
	/// Unlike the other NPC getters, this one writes a Debug.Log message for each of its two
	/// failure cases before returning 0.
	/// </summary>
	public int GET_3D_DATA_NUMBER_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			Debug.Log("NPC Array Range over Indx :: GET_3D_DATA_NUMBER_WITH_NPC_DATA");
			return 0;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			Debug.Log("Not Compare NPC Idex  :: GET_3D_DATA_NUMBER_WITH_NPC_DATA");
			return 0;
		}

		return mNPC_INFO[tNPCNumber - 1].m3DDataNumber;
	}

	/// <summary>
	/// mSize[0] holds the first of the three size values read from the CSV.
	/// </summary>
	public int GET_SIZE_1_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return 0;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return 0;
		}

		return mNPC_INFO[tNPCNumber - 1].mSize[0];
	}

	/// <summary>
	/// Returns mSize[1], the second size value.
	/// </summary>
	public int GET_SIZE_2_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return 0;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return 0;
		}

		return mNPC_INFO[tNPCNumber - 1].mSize[1];
	}

	/// <summary>
	/// Returns mSize[2], the third size value.
	/// </summary>
	public int GET_SIZE_3_WITH_NPC_DATA(int tNPCNumber)
	{
		if(tNPCNumber < 1 || tNPCNumber > 500)
		{
			return 0;
		}

		if(mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
		{
			return 0;
		}

		return mNPC_INFO[tNPCNumber - 1].mSize[2];
	}

	/// <summary>
	/// Builds mMONSTER_INFO as 10000 slots and fills them from the MONSTER_INFO asset with the same
	/// index, duplicate and end rules as the NPC loader, across 31 fields per record.
	/// </summary>
	public void LOAD_MONSTER_INFO_FROM_CSV()
	{
		int tLoop;
		int tTempNumber;

		TextAsset tTextAsset = AssetLoad.CSVLoad("MONSTER_INFO");

		// Rewinding the shared cursor discards any position left by an earlier load.
		mCSV_STRING_TOTAL_DATA = tTextAsset.ToString();
		mCSV_STRING_TOTAL_DATA_INDEX = 0;

		mCSV_STRING_ONE_DATA = string.Empty;
		mCSV_STRING_ONE_DATA_INDEX = 0;


		// Monster n is stored in slot n-1, so the array size sets the highest monster number,
		// 10000.
		mMONSTER_INFO = new MONSTER_DATA[10000 ];
		for(tLoop = 0; tLoop < 10000 ; tLoop++)
		{
			mMONSTER_INFO[tLoop ].Initialize();
		}




		//우선 한줄을 고려해서 빈 줄은 넘어 가야 한다.
		for(tLoop = 0; tLoop < 31; tLoop++)
		{
			// Thirty-one fields are skipped, the length of one record, to pass the header row.
			if(GET_ONE_VALUE_FORM_CSV() != 0)
			{
				break;
			}
		}

		// An incomplete header leaves every monster slot in its initialized state.
		if(tLoop < 31)
		{
			return;
		}



		while(true)
		{
			//01.인덱스
			if(GET_ONE_VALUE_FORM_CSV() != 0)
			{
				// The loop ends normally once the index field can no longer be read.
				break;
			}


			// The 1-based CSV index becomes a 0-based slot; non-numeric text throws a
			// FormatException.
			tTempNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);
			tTempNumber -= 1;

			if(tTempNumber < 0 || tTempNumber > 9999 )
			{
				break;
			}

			// A repeated index stops the load instead of replacing the stored record.
			if(mMONSTER_INFO[tTempNumber].mIndex != 0)
			{
				break;
			}

			mMONSTER_INFO[tTempNumber ].mIndex = tTempNumber + 1;



			//2.이름
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mName = mCSV_STRING_ONE_DATA;



			//3.대사
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 2; tLoop++)
			{
				// Fields 3 through 31 ignore the reader's return value, so a short final record is
				// read without being detected here.
				mMONSTER_INFO[tTempNumber].mChatInfo[tLoop ] = GET_ONE_VALUE_FORM_STRING();
			}





			//4.타입
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 4; tLoop++)
			{
				mMONSTER_INFO[tTempNumber ].mTypeInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//5.몬스터 파일 번호
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].m3DDataNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);
			

			//6.몬스터 사이즈
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 4; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mSizeInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//7.몬스터 움직임 속도
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 3; tLoop++)
			{
				mMONSTER_INFO[tTempNumber ].mSpeedInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//8.프래임 정보
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 6; tLoop++)
			{
				mMONSTER_INFO[tTempNumber ].mFrameInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//9.총공격 횟수
			GET_ONE_VALUE_FORM_CSV();
			// Single-value fields are converted straight from mCSV_STRING_ONE_DATA, while
			// multi-value fields use successive GET_ONE_VALUE_FORM_STRING calls after the field is
			// read.
			mMONSTER_INFO[tTempNumber].mTotalHitNum = Convert.ToInt32(mCSV_STRING_ONE_DATA);


			//10.히트 프레임 정보
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 4; tLoop++)
			{
				mMONSTER_INFO[tTempNumber ].mHitFrameInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//스킬 저장 하는 번호
			//11.스킬에 정보 있는지
			GET_ONE_VALUE_FORM_CSV();
			// mHaveSkillState is stored as read, with no range check.
			mMONSTER_INFO[tTempNumber].mHaveSkillState = Convert.ToInt32(mCSV_STRING_ONE_DATA);


			//12.기술히트 프레임
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mSkillHitFrame = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//13.총알 데이터
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 2; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mBulletInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}




			//소환정보
			//14.몬스터 소환 가능한가
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 2; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mSummonTime[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//15.아이템 레벨
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mItemLevel = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//16.전투 레벨
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mFightLevel = Convert.ToInt32(mCSV_STRING_ONE_DATA);




			//경험치 증가 값
			//17.경험치
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mLevelExperience = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//18.펫 경험치
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mPetExperience = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//19.공격 영역
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 2; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mRadiusInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//20.추적 영역
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 2; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mFollowInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}



			//몬스터 능력치
			//21.생명
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mLife = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//22.공격
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mAttackPower = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//23.방어
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mDefensePower = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//24.공격 성공률
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mAttackSuccess = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//25.공격 방어 성공률
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mAttackBlock = Convert.ToInt32(mCSV_STRING_ONE_DATA);



			//26.속성 공격력
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mElementAttackPower = Convert.ToInt32(mCSV_STRING_ONE_DATA);




			//27.속성 방어력
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mElementDefensePower = Convert.ToInt32(mCSV_STRING_ONE_DATA);


			//28.크리티컬 성공률
			GET_ONE_VALUE_FORM_CSV();
			mMONSTER_INFO[tTempNumber].mCritical = Convert.ToInt32(mCSV_STRING_ONE_DATA);




			//거래정보
			//29.드롭 아이템 1
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 3; tLoop++)
			{
				// The three drop fields have fixed lengths of 3, 12 and 200 values, and each loop
				// reads exactly that many.
				mMONSTER_INFO[tTempNumber].mDropMoneyItemInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}


			//30.드롭 아이템 2
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 12; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mDropEquipItemInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}


			//31.드롭 아이템 3
			GET_ONE_VALUE_FORM_CSV();
			for(tLoop = 0; tLoop < 200; tLoop++)
			{
				mMONSTER_INFO[tTempNumber].mDropExtraItemInfo[tLoop ] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
			}
		}
	}

	/// <summary>
	/// Treats its argument as the 1-based monster number and returns that monster's mFightLevel, or
	/// 0 if the number is outside 1..10000 or was never loaded.
	/// </summary>
	public int GET_FIGHT_MONSTER(int monsterLv)
	{
		if(monsterLv < 1 || monsterLv > 10000)
		{
			return 0;
		}

		if(mMONSTER_INFO[monsterLv-1].mIndex != monsterLv)
		{
			return 0;
		}
		return mMONSTER_INFO[monsterLv-1].mFightLevel;
	}
	/// <summary>
	/// Returns mItemLevel, not mFightLevel, for a loaded monster number, and 0 otherwise.
	/// </summary>
	public int GetMonsterLevel(int tMonsterNumber)
	{
		if( tMonsterNumber < 1 || tMonsterNumber > 10000)
		{
			return 0;
		}

		if(mMONSTER_INFO[tMonsterNumber-1].mIndex != tMonsterNumber)
		{
			return 0;
		}
		return mMONSTER_INFO[tMonsterNumber-1].mItemLevel;
	}

	/// <summary>
	/// Returns the monster's name, or an empty string when the number fails the range or mIndex
	/// check.
	/// </summary>
	public string GetMonsterName(int tMonsterNumber)
	{
		if( tMonsterNumber < 1 || tMonsterNumber > 10000)
		{
			return string.Empty;
		}

		if(mMONSTER_INFO[tMonsterNumber-1].mIndex != tMonsterNumber)
		{
			return string.Empty;
		}
		return mMONSTER_INFO[tMonsterNumber-1].mName;
	}
}
