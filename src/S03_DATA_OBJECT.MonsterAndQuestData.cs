/*
 * Serves lookups from the monster, quest and zone-name tables held on this partial class, and
 * fills the quest table from a CSV asset. Monster and quest getters take a 1-based number, read
 * slot number minus one, and answer only when that slot's stored index equals the number;
 * otherwise they return 0, an empty string or, for quest level, 99999. Some monster getters turn
 * stored integers into floats by scaling them by 0.1. LOAD_QUEST_INFO_FROM_CSV must run before any
 * quest getter. It drives the CSV cursor fields that GET_ONE_VALUE_FORM_CSV and
 * GET_ONE_VALUE_FORM_STRING work on.
 */
using System;
using UnityEngine;

public partial class S03_DATA_OBJECT : MonoBehaviour
{
    /// <summary>
    //  1. MONSTER ===========================================
    /// </summary>
    public string GetMonsterChatInfo(int tMonsterNumber, int tLineNumber)
    {
        // Monster numbers are 1-based and valid from 1 to 10000. Monster 37 reads slot 36. The
        // second check rejects a slot whose stored mIndex differs from the requested number, and
        // every monster getter below repeats this pair of checks.
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return string.Empty; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return string.Empty; }

        if (tLineNumber < 1 || tLineNumber > 2) { return string.Empty; }

        return mMONSTER_INFO[tMonsterNumber - 1].mChatInfo[tLineNumber - 1];
    }

    public int GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(int tMonsterNumber)
    {
        // Unlike the silent getters, this one logs a message before returning 0 for a bad number
        // or a mismatched slot, so callers get 0 in both cases.
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { Debug.Log("Range over Indx :: GET_3D_DATA_NUMBER_WITH_MONSTER_DATA"); return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { Debug.Log("Not Compare Monster Idex  :: GET_3D_DATA_NUMBER_WITH_MONSTER_DATA"); return 0; }

        return mMONSTER_INFO[tMonsterNumber - 1].m3DDataNumber;
    }

    public int GetMonsterMainType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        // Slot 0 of mTypeInfo is the main type, which CHECK_GUARD_MONSTER tests.
        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[0];
    }

    public int GetMonsterBossType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        // Reads slot 2 of mTypeInfo. CHECK_BOSS_MONSTER compares this value with 6.
        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[2];
    }

    public int GetMonsterAttackType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[2];
    }

    public int GetMonsterDamageType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        // Slot 3 of mTypeInfo.
        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[3];
    }

    public bool CHECK_GUARD_MONSTER(int tMonsterNumber)
    {
        // Each check calls GetMonsterMainType again, so the lookup runs up to five times. Main
        // types 6 through 10 inclusive count as guard monsters. An invalid number yields 0 and
        // therefore false.
        if (Instance.GetMonsterMainType(tMonsterNumber) == 6) { return true; }
        if (Instance.GetMonsterMainType(tMonsterNumber) == 7) { return true; }
        if (Instance.GetMonsterMainType(tMonsterNumber) == 8) { return true; }
        if (Instance.GetMonsterMainType(tMonsterNumber) == 9) { return true; }
        if (Instance.GetMonsterMainType(tMonsterNumber) == 10) { return true; }
        return false;
    }

    public bool CHECK_BOSS_MONSTER(int tMonsterNumber)
    {
        // A monster counts as a boss only when its boss-type value is exactly 6. Invalid numbers
        // return 0, which gives false.
        if (GetMonsterBossType(tMonsterNumber) == 6) { return true; }

        return false;
    }

    public float GetMonsterObjectRadius(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0.0f; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0.0f; }

        // The stored size is in tenths, and half of it gives the radius. A stored mSizeInfo[0] of
        // 20 becomes 20 × 0.1 × 0.5 = 1.0.
        return mMONSTER_INFO[tMonsterNumber - 1].mSizeInfo[0] * 0.1f * 0.5f;
    }

    public float GetMonsterObjectHeight(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0.0f; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0.0f; }

        // Height uses the second size value in tenths with no halving. A stored 25 gives 2.5.
        return mMONSTER_INFO[tMonsterNumber - 1].mSizeInfo[1] * 0.1f;
    }

    public int GetMonsterTotalHitNum(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        return mMONSTER_INFO[tMonsterNumber - 1].mTotalHitNum;
    }

    public float GetMonsterHitFrame(int tMonsterNumber, int tHitIndex)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0.0f; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0.0f; }

        // tHitIndex has no range check here, so it must be a valid position in mHitFrameInfo.
        // Otherwise the array access throws IndexOutOfRangeException.
        return mMONSTER_INFO[tMonsterNumber - 1].mHitFrameInfo[tHitIndex];
    }

    public int GetMonsterHaveSkillState(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        return mMONSTER_INFO[tMonsterNumber - 1].mHaveSkillState;
    }

    public int GetMonsterSkillHitFrame(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        return mMONSTER_INFO[tMonsterNumber - 1].mSkillHitFrame;
    }

    public int GetMonsterBulletObjectSort(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0; }

        // Slot 0 of mBulletInfo holds the bullet object sort, returned unscaled as an int.
        return mMONSTER_INFO[tMonsterNumber - 1].mBulletInfo[0];
    }

    public float GetMonsterBulletObjectSpeed(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0.0f; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0.0f; }

        // Slot 1 of mBulletInfo is the speed in tenths. A stored 45 returns 4.5.
        return mMONSTER_INFO[tMonsterNumber - 1].mBulletInfo[1] * 0.1f;
    }

    public float GetMonsterAttackRadius(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 10000) { return 0.0f; }
        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber) { return 0.0f; }

        // The attack radius is also stored in tenths, so a stored 30 returns 3.0. Unlike the
        // object radius, it is not halved.
        return mMONSTER_INFO[tMonsterNumber - 1].mRadiusInfo[0] * 0.1f;
    }

    /// <summary>
    //  2. QUEST =============================================
    /// </summary>
    public void LOAD_QUEST_INFO_FROM_CSV()
    {
        int                         tI;
        int                         tIndex;
        TextAsset                   tCSV;

        // The asset is read whole into mCSV_STRING_TOTAL_DATA. Both cursor fields are reset to 0
        // so that parsing starts from the first character and the previous cell is cleared,
        // because these fields are shared with the CSV readers.
        tCSV = AssetLoad.CSVLoad("QUEST_INFO");

        mCSV_STRING_TOTAL_DATA = tCSV.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;
        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        //  1. Quest
        mQUEST_INFO = new QUEST_DATA[1000];
        for (tI = 0; tI < 1000; ++tI)
        {
            mQUEST_INFO[tI].Initialize();
        }

        // Skips the header row by reading 19 values, one per field parsed below. A nonzero return
        // from GET_ONE_VALUE_FORM_CSV is treated as the end or a failure.
        for (tI = 0; tI < 19; ++tI)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            }
        }

        // If the header could not be fully read, the method returns with every slot still in its
        // initialized state.
        if (tI < 19) { return; }

        // Each pass reads one row in the fixed order of fields 1 to 19. The column order in the
        // CSV must match this sequence, or values land in the wrong fields.
        while (true)
        {
            //  1. Index
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                // A failed read at the start of a row is the normal end of the data.
                break;
            }
            // Convert.ToInt32 throws FormatException on non-numeric text. A row starting with 5
            // goes to slot 4.
            tIndex = Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            // Quest numbers outside 1 to 1000 stop loading entirely. They are not skipped, so any
            // rows after them are lost as well.
            if (tIndex < 0 || tIndex > 999)
            {
                break;
            }

            // A nonzero mIndex means this slot was already filled by an earlier row. A duplicate
            // quest number stops loading and keeps the first row.
            if (mQUEST_INFO[tIndex].mIndex != 0)
            {
                break;
            }

            // Storing the 1-based number is what later lets the getters tell a loaded slot from an
            // empty one.
            mQUEST_INFO[tIndex].mIndex = tIndex + 1;

            //  2. Subject
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mSubject = mCSV_STRING_ONE_DATA;
            //  3. Step
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mStep = Convert.ToInt32(mCSV_STRING_ONE_DATA);
            //  4. Tribe
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mTribe = Convert.ToInt32(mCSV_STRING_ONE_DATA);
            //  5. Level
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mLevel = Convert.ToInt32(mCSV_STRING_ONE_DATA);
            //  6. Type
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mType = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  7. SummonInfo
            GET_ONE_VALUE_FORM_CSV();
            // One CSV cell is fetched, then four sub-values are taken from it in order. tI is
            // reused here, which is harmless because the header check that used it has already
            // finished.
            for (tI = 0; tI < 4; ++tI)
            {
                mQUEST_INFO[tIndex].mSummonInfo[tI] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }
            //  8. Solution
            GET_ONE_VALUE_FORM_CSV();
            for (tI = 0; tI < 4; ++tI)
            {
                mQUEST_INFO[tIndex].mSolution[tI] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            }
            //  9. Reward
            GET_ONE_VALUE_FORM_CSV();
            // Fifteen sub-values fill the 5×3 reward grid row by row: reward 1 sorts 1 to 3, then
            // reward 2, and so on. GET_REWARD_n_WITH_QUEST_DATA(q, s) reads mReward[n-1, s-1].
            for (int tC = 0; tC < 5; ++tC)
            {
                for (int tR = 0; tR < 3; ++tR)
                {
                    mQUEST_INFO[tIndex].mReward[tC, tR] = Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
                }
            }

            //  10. StartNPCNumber
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mStartNPCNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  11. StartNPCZoneNumber
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mStartNPCZoneNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  12. ProcessNPCNumber
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mProcessNPCNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  13. ProcessNPCZoneNumber
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mProcessNPCZoneNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  14. EndNPCNumber
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mEndNPCNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  15. EndNPCZoneNumber
            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[tIndex].mEndNPCZoneNumber = Convert.ToInt32(mCSV_STRING_ONE_DATA);

            //  16. StartSpeech
            GET_ONE_VALUE_FORM_CSV();
            // Each speech field is one cell holding 15 lines. The speech getters accept line
            // numbers 1 to 15 to match.
            for (tI = 0; tI < 15; ++tI)
            {
                mQUEST_INFO[tIndex].mStartSpeech[tI] = GET_ONE_VALUE_FORM_STRING();
            }
            //  17. ProcessSpeech
            GET_ONE_VALUE_FORM_CSV();
            for (tI = 0; tI < 15; ++tI)
            {
                mQUEST_INFO[tIndex].mProcessSpeech[tI] = GET_ONE_VALUE_FORM_STRING();
            }
            //  18. SuccessSpeech
            GET_ONE_VALUE_FORM_CSV();
            for (tI = 0; tI < 15; ++tI)
            {
                mQUEST_INFO[tIndex].mSuccessSpeech[tI] = GET_ONE_VALUE_FORM_STRING();
            }
            //  19. CallSpeech
            GET_ONE_VALUE_FORM_CSV();
            for (tI = 0; tI < 15; ++tI)
            {
                mQUEST_INFO[tIndex].mCallSpeech[tI] = GET_ONE_VALUE_FORM_STRING();
            }
        }
    }

    public int GET_INDEX_WITH_QUEST_DATA(int tTribe, int tStep)
    {
        // Runs a linear scan in slot order and returns the first loaded quest matching both tribe
        // and step as a 1-based number. It returns 0 when none match. Unloaded slots are skipped
        // through the index check.
        for (int tI = 0; tI < 1000; ++tI)
        {
            if (mQUEST_INFO[tI].mIndex != tI + 1) { continue; }

            if (mQUEST_INFO[tI].mTribe == tTribe && mQUEST_INFO[tI].mStep == tStep) { return tI + 1; }
        }

        return 0;
    }

    public string GET_SUBJECT_WITH_QUEST_DATA(int tQuestNumber)
    {
        // Quest numbers are 1-based and valid from 1 to 1000. Slot tQuestNumber − 1 must carry the
        // same number in mIndex, which only rows loaded from the CSV do. The same two checks guard
        // every quest getter below.
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return string.Empty; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return string.Empty; }
        
        return mQUEST_INFO[tQuestNumber - 1].mSubject;
    }

    public int GET_STEP_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mStep;
    }

    public int GET_TRIBE_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mTribe;
    }

    public int GET_LEVEL_WITH_QUEST_DATA(int tQuestNumber)
    {
        // Unlike the other quest getters, invalid input here returns 99999 rather than 0, so
        // callers must not treat 0 as the failure value.
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 99999; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 99999; }

        return mQUEST_INFO[tQuestNumber - 1].mLevel;
    }

    public int GET_TYPE_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mType;
    }

    public int GET_SOLUTION_1_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        // The four solution getters return mSolution slots 0 to 3 as read from the Solution
        // column. Each returns 0 for an unloaded quest, which is the same value a stored 0 would
        // give.
        return mQUEST_INFO[tQuestNumber - 1].mSolution[0];
    }

    public int GET_SOLUTION_2_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[1];
    }

    public int GET_SOLUTION_3_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[2];
    }

    public int GET_SOLUTION_4_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[3];
    }

    public int GET_REWARD_1_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }
        // tSort selects one of the three values in a reward row, and values outside 1 to 3 return
        // 0. The same check appears in all five reward getters.
        if (tSort < 1 || tSort > 3) { return 0; }

        // Reward 1 is grid row 0, so quest 12 with sort 2 reads mReward[0, 1].
        return mQUEST_INFO[tQuestNumber - 1].mReward[0, tSort - 1];
    }

    public int GET_REWARD_2_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }
        if (tSort < 1 || tSort > 3) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mReward[1, tSort - 1];
    }

    public int GET_REWARD_3_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }
        if (tSort < 1 || tSort > 3) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mReward[2, tSort - 1];
    }

    public int GET_REWARD_4_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }
        if (tSort < 1 || tSort > 3) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mReward[3, tSort - 1];
    }

    public int GET_REWARD_5_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }
        if (tSort < 1 || tSort > 3) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mReward[4, tSort - 1];
    }

    public int GET_START_NPC_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        // This is the NPC number from the StartNPCNumber column. The matching zone comes from
        // GET_START_NPC_ZONE_NUMBER_WITH_QUEST_DATA.
        return mQUEST_INFO[tQuestNumber - 1].mStartNPCNumber;
    }

    public int GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mProcessNPCNumber;
    }

    public int GET_END_NPC_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mEndNPCNumber;
    }

    public string GET_START_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return string.Empty; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return string.Empty; }
        // Line numbers from 1 to 15 map to indices 0 to 14 of the 15 strings read for this speech
        // field. Out-of-range lines return an empty string, just as a bad quest number does.
        if (tLineNumber < 1 || tLineNumber > 15) { return string.Empty; }

        return mQUEST_INFO[tQuestNumber - 1].mStartSpeech[tLineNumber - 1];
    }

    public string GET_PROCESS_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return string.Empty; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return string.Empty; }
        if (tLineNumber < 1 || tLineNumber > 15) { return string.Empty; }

        return mQUEST_INFO[tQuestNumber - 1].mProcessSpeech[tLineNumber - 1];
    }

    public string GET_SUCCESS_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return string.Empty; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return string.Empty; }
        if (tLineNumber < 1 || tLineNumber > 15) { return string.Empty; }

        return mQUEST_INFO[tQuestNumber - 1].mSuccessSpeech[tLineNumber - 1];
    }

    public string GET_CALL_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return string.Empty; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return string.Empty; }
        if (tLineNumber < 1 || tLineNumber > 15) { return string.Empty; }

        return mQUEST_INFO[tQuestNumber - 1].mCallSpeech[tLineNumber - 1];
    }

    public int GET_START_NPC_ZONE_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        // The three zone getters mirror the three NPC getters and read the zone columns that
        // follow each NPC number in the CSV.
        return mQUEST_INFO[tQuestNumber - 1].mStartNPCZoneNumber;
    }

    public int GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mProcessNPCZoneNumber;
    }

    public int GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mEndNPCZoneNumber;
    }

    public int GET_SUMMONINFO_1_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        // The summon getters read mSummonInfo slots 0 to 3, the four sub-values parsed from the
        // SummonInfo cell.
        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[0];
    }

    public int GET_SUMMONINFO_2_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[1];
    }

    public int GET_SUMMONINFO_3_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[2];
    }

    public int GET_SUMMONINFO_4_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 1000) { return 0; }
        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber) { return 0; }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[3];
    }

    /// <summary>
    //  3. ZONE_NAME ================================================
    /// </summary>
    public string GET_ZONE_NAME(int tNumber)
    {
        // Zone numbers from 1 to 1000 map to mZONE_NAME slots 0 to 999. Only the range is checked,
        // because there is no stored index to compare, so an unfilled slot's contents are returned
        // as they are.
        if (tNumber < 1 || tNumber > 1000) { return string.Empty; }

        return mZONE_NAME[tNumber - 1];
    }

}
