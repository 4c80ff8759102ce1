/*
 * Per-frame action handlers of the player actor, driven either by an elapsed time or by
 * TimeForMotion, the seconds already spent in the current motion. The movement handlers advance an
 * actor with a non-zero ClientIndex along its facing in slices of at most 1/30 s; for index zero
 * they instead run the swim check, run processing and move input. The end-of-motion handlers
 * compare TimeForMotion with the clip length from GetModelAnimLen. For index zero they first
 * report the next action index, facing and coordinates through T_G_ACTION_INFO_2, then set mIndex
 * and call PLAY_MOTION. The attack handlers also keep turning toward the stored target, and for
 * index zero they send one T_HIT per hit window that CHECK_NORMAL_ATTACK_HIT_FRAME finds, with
 * mHIT_STATE latching between frames.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Movement handler that takes the frame's elapsed seconds. A non-zero ClientIndex only
    /// integrates position from mFront, mSpeed and mCoord_1 and returns. Index zero never moves
    /// itself here; it defers to ChangeSwimMOVEState, PROCESS_FOR_RUN and INPUT_FOR_MOVE in that
    /// order.
    /// </summary>
    private void A_006(float tTime)
    {
        // Longest slice of time moved in one step, 1/30 s. Splitting a long frame into slices lets
        // SET_MOVEMENT_VARIABLES and mIS_MOVABLE judge each short segment on its own instead of
        // one long jump.
        float mTime_2 = 0.033333335f;
        float mTime_1 = tTime;
        // Only a non-zero ClientIndex is advanced from the stored action info. Index zero takes
        // the input path below.
        if (ClientIndex != 0)
        {
            while (true)
            {
                // Strictly greater: a tTime of exactly 1/30 skips the loop body and is moved once
                // as the remainder. For example, tTime 0.08 gives two full slices (0.08 → 0.0467 →
                // 0.0133) and then one final slice of 0.0133 s.
                if (mTime_1 > mTime_2)
                {
                    // Unit heading on the XZ plane from mFront in degrees; 0.017453292 is pi/180.
                    // A front of 0 points along +Z, and a front of 90 points along +X.
                    Vector3 mTemp_00 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                    Vector3 mTemp_01 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                    // Proposed end of this slice, speed times slice length from the current stored
                    // coordinate. At mSpeed 6 a full slice moves 0.2 units.
                    Vector3 mTemp_02 = mTemp_01 + mTemp_00.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_2;
                    // The helper is given the segment start and end, and its result is read back
                    // through mIS_MOVABLE and mY_COORD right after. The call must come before
                    // those reads.
                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_01, mTemp_02);
                    // A refused slice leaves mCoord_1 untouched, so the next slice starts again
                    // from the same point along the same heading.
                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_02.x;
                        // Height comes from the helper's mY_COORD, not from mTemp_02.y. The Y
                        // built into mTemp_02 is only the old height, because the heading has no
                        // vertical part.
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_02.z;
                    }
                    // Reduces what is left of the frame time, so the loop always ends after about
                    // tTime / (1/30) passes.
                    mTime_1 -= mTime_2;
                    continue;
                }
                // Final slice using whatever time is left, at most 1/30 s. Even a tTime of 0
                // reaches here and calls SET_MOVEMENT_VARIABLES with equal start and end, so the Y
                // coordinate can still be replaced from mY_COORD.
                Vector3 mTemp_03 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                Vector3 mTemp_04 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                Vector3 mTemp_05 = mTemp_04 + mTemp_03.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_1;
                S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_04, mTemp_05);
                if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                {
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_05.x;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_05.z;
                }
                break;
            }
            return;
        }
        // Index zero path: a true result from ChangeSwimMOVEState ends the frame before run
        // processing and move input are touched.
        if (ChangeSwimMOVEState())
        {
            return;
        }
        // Run processing gets the full unsplit tTime; the 1/30 s slicing applies only to the
        // non-zero ClientIndex path above.
        PROCESS_FOR_RUN(tTime);
        if (INPUT_FOR_MOVE())
        {
            return;
        }
    }
    /// <summary>
    /// Same stepping for a non-zero ClientIndex and same swim, run and input sequence for index
    /// zero as A_006, applied to another action slot.
    /// </summary>
    private void A_007(float tTime)
    {
        float mTime_2 = 0.033333335f;
        float mTime_1 = tTime;
        if (ClientIndex != 0)
        {
            while (true)
            {
                if (mTime_1 > mTime_2)
                {
                    Vector3 mTemp_00 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                    Vector3 mTemp_01 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                    Vector3 mTemp_02 = mTemp_01 + mTemp_00.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_2;
                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_01, mTemp_02);
                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_02.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_02.z;
                    }
                    mTime_1 -= mTime_2;
                    continue;
                }
                Vector3 mTemp_03 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                Vector3 mTemp_04 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                Vector3 mTemp_05 = mTemp_04 + mTemp_03.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_1;
                S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_04, mTemp_05);
                if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                {
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_05.x;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_05.z;
                }
                break;
            }
            return;
        }
        if (ChangeSwimMOVEState())
        {
            return;
        }
        PROCESS_FOR_RUN(tTime);
        if (INPUT_FOR_MOVE())
        {
            return;
        }
    }
    /// <summary>
    /// Same stepping and index-zero sequence as A_006 for another action slot.
    /// </summary>
    private void A_008(float tTime)
    {
        float mTime_2 = 0.033333335f;
        float mTime_1 = tTime;
        if (ClientIndex != 0)
        {
            while (true)
            {
                if (mTime_1 > mTime_2)
                {
                    Vector3 mTemp_00 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                    Vector3 mTemp_01 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                    Vector3 mTemp_02 = mTemp_01 + mTemp_00.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_2;
                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_01, mTemp_02);
                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_02.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_02.z;
                    }
                    mTime_1 -= mTime_2;
                    continue;
                }
                Vector3 mTemp_03 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                Vector3 mTemp_04 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                Vector3 mTemp_05 = mTemp_04 + mTemp_03.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_1;
                S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_04, mTemp_05);
                if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                {
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_05.x;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_05.z;
                }
                break;
            }
            return;
        }
        if (ChangeSwimMOVEState())
        {
            return;
        }
        PROCESS_FOR_RUN(tTime);
        if (INPUT_FOR_MOVE())
        {
            return;
        }
    }
    /// <summary>
    /// Same stepping and index-zero sequence as A_006 for another action slot.
    /// </summary>
    private void A_009(float tTime)
    {
        float mTime_2 = 0.033333335f;
        float mTime_1 = tTime;
        if (ClientIndex != 0)
        {
            while (true)
            {
                if (mTime_1 > mTime_2)
                {
                    Vector3 mTemp_00 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                    Vector3 mTemp_01 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                    Vector3 mTemp_02 = mTemp_01 + mTemp_00.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_2;
                    S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_01, mTemp_02);
                    if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                    {
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_02.x;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                        AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_02.z;
                    }
                    mTime_1 -= mTime_2;
                    continue;
                }
                Vector3 mTemp_03 = new Vector3(Mathf.Sin(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f), 0f, Mathf.Cos(AvatarInfo.mG_ACTION_INFO.mFront * 0.017453292f));
                Vector3 mTemp_04 = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                Vector3 mTemp_05 = mTemp_04 + mTemp_03.normalized * AvatarInfo.mG_ACTION_INFO.mSpeed * mTime_1;
                S04_UTILITY_OBJECT.Instance.SET_MOVEMENT_VARIABLES(mTemp_04, mTemp_05);
                if (S04_UTILITY_OBJECT.Instance.mIS_MOVABLE)
                {
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[0] = mTemp_05.x;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[1] = S04_UTILITY_OBJECT.Instance.mY_COORD;
                    AvatarInfo.mG_ACTION_INFO.mCoord_1[2] = mTemp_05.z;
                }
                break;
            }
            return;
        }
        if (ChangeSwimMOVEState())
        {
            return;
        }
        PROCESS_FOR_RUN(tTime);
        if (INPUT_FOR_MOVE())
        {
            return;
        }
    }
    /// <summary>
    /// End-of-motion handler that does nothing until the current clip has played through. It then
    /// switches to action index 3 + (mWeapon - 1), so weapon 1 gives 3, weapon 2 gives 4 and weapon
    /// 3 gives 5.
    /// </summary>
    private void A_010()
    {
        // Clip length in seconds for the motion now stored in mIndex. It must be read before
        // mIndex is changed further down.
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        // Still inside the clip, so the motion keeps playing and nothing is sent.
        if (TimeForMotion < mTime)
        {
            return;
        }
        if (ClientIndex == 0)
        {
            // Index zero reports the new action with its facing and position before changing
            // anything locally. A false result returns early with mIndex unchanged, so because
            // TimeForMotion stays at or past the clip length, the send is tried again on the next
            // call.
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }
        // Set only after a successful send for index zero, or straight away for other clients, so
        // the local index matches what was reported.
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false, false);
    }
    /// <summary>
    /// Same end-of-clip transition to action 3 + (mWeapon - 1) as A_010.
    /// </summary>
    private void A_011()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            return;
        }
        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false, false);
    }
    /// <summary>
    /// Same end-of-clip transition to action 3 + (mWeapon - 1) as A_010.
    /// </summary>
    private void A_012()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            return;
        }
        if (ClientIndex == 0)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }
        AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
        PLAY_MOTION(true, false, false, false, false);
    }
    /// <summary>
    /// End-of-motion handler whose next action depends on mLevel rather than on the weapon: level
    /// up to 112 gives index 2, 113 to 145 gives 100, and above 145 gives 101. For example, level
    /// 130 sends 100 and then plays 100.
    /// </summary>
    private void A_013()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            return;
        }
        if (ClientIndex == 0)
        {
            // This level chain picks the index that is sent. The chain after it picks the index
            // that is stored, so both must keep the same thresholds or the server and the local
            // motion will disagree.
            if (AvatarInfo.mLevel <= 112)
            {
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
            }
            else if (AvatarInfo.mLevel <= 145)
            {
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
            }
            else if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }
        // Runs for every client after any required send has succeeded, and repeats the same
        // thresholds as the sending chain above.
        if (AvatarInfo.mLevel <= 112)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 2;
        }
        else if (AvatarInfo.mLevel <= 145)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 100;
        }
        else
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 101;
        }
        PLAY_MOTION(true, false, false, false, false);
    }
    /// <summary>
    /// Same level-based end-of-clip transition as A_013: 2, 100 or 101 by mLevel.
    /// </summary>
    private void A_014()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            return;
        }
        if (ClientIndex == 0)
        {
            if (AvatarInfo.mLevel <= 112)
            {
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
            }
            else if (AvatarInfo.mLevel <= 145)
            {
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
            }
            else if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }
        if (AvatarInfo.mLevel <= 112)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 2;
        }
        else if (AvatarInfo.mLevel <= 145)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 100;
        }
        else
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 101;
        }
        PLAY_MOTION(true, false, false, false, false);
    }
    /// <summary>
    /// Same level-based end-of-clip transition as A_013: 2, 100 or 101 by mLevel.
    /// </summary>
    private void A_015()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            return;
        }
        if (ClientIndex == 0)
        {
            if (AvatarInfo.mLevel <= 112)
            {
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
            }
            else if (AvatarInfo.mLevel <= 145)
            {
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
            }
            else if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
            {
                return;
            }
        }
        if (AvatarInfo.mLevel <= 112)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 2;
        }
        else if (AvatarInfo.mLevel <= 145)
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 100;
        }
        else
        {
            AvatarInfo.mG_ACTION_INFO.mIndex = 101;
        }
        PLAY_MOTION(true, false, false, false, false);
    }
    /// <summary>
    /// Sends at most one hit report for each hit window of the current attack, using mHIT_STATE as
    /// a latch across frames. tNormalAttackSort selects the attack step, from 1 to 3, and is passed
    /// straight to CHECK_NORMAL_ATTACK_HIT_FRAME.
    /// </summary>
    private void PROCESS_FOR_NORMAL_ATTACK_HIT(int tNormalAttackSort)
    {
        // Only index zero reports hits, so other clients never change mHIT_STATE here.
        if (ClientIndex != 0)
        {
            return;
        }
        // The latch is clear, so the first frame that falls inside a window sends the report and
        // sets the latch. Later frames in the same window then send nothing.
        if (mHIT_STATE == false)
        {
            if (CHECK_NORMAL_ATTACK_HIT_FRAME(tNormalAttackSort))
            {
                mHIT_STATE = true;
                // The report carries the actor's coordinates, the three stored target identifiers
                // and the current mIndex, so it has to be sent before any handler clears the
                // target at the end of the motion.
                S02_NETWORK_OBJECT.Instance.T_HIT(1, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber, AvatarInfo.mG_ACTION_INFO.mIndex, 0);
            }
        }
        else
        {
            // Leaving the window clears the latch, which lets a later window in the same clip fire
            // again. With hit frames 13, 38 and 53, each of the three windows sends exactly one
            // report.
            if (CHECK_NORMAL_ATTACK_HIT_FRAME(tNormalAttackSort) == false)
            {
                mHIT_STATE = false;
            }
        }
    }
    /// <summary>
    /// Tells whether TimeForMotion, converted to 30 frames per second, is within a hit window of
    /// the given attack step. The window table is picked by mTribe[0] (1, 2 or any other value) and
    /// by mWeapon (1, 2 or any other value).
    /// </summary>
    private bool CHECK_NORMAL_ATTACK_HIT_FRAME(int tNormalAttackSort)
    {
        int mCount;
        // Row r holds the hit frames of attack step r + 1, with up to three per row. A zero entry
        // means no hit, so step 1 has one hit, step 2 has two and step 3 has three in every table
        // below.
        float[,] mHIT_FRAME = new float[3, 3];
        // Any mTribe[0] other than 1 or 2 falls through to the last table, and any mWeapon other
        // than 1 or 2 takes the third block of its tribe.
        if (AvatarInfo.mTribe[0] == 1)
        {
            if (AvatarInfo.mWeapon == 1)
            {
                mHIT_FRAME[0, 0] = 11f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 14f;
                mHIT_FRAME[1, 1] = 29f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 13f;
                mHIT_FRAME[2, 1] = 38f;
                mHIT_FRAME[2, 2] = 53f;
            }
            else if (AvatarInfo.mWeapon == 2)
            {
                mHIT_FRAME[0, 0] = 9f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 12f;
                mHIT_FRAME[1, 1] = 30f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 24f;
                mHIT_FRAME[2, 1] = 37f;
                mHIT_FRAME[2, 2] = 56f;
            }
            else
            {
                mHIT_FRAME[0, 0] = 13f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 13f;
                mHIT_FRAME[1, 1] = 37f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 13f;
                mHIT_FRAME[2, 1] = 37f;
                mHIT_FRAME[2, 2] = 52f;
            }
        }
        else if (AvatarInfo.mTribe[0] == 2)
        {
            if (AvatarInfo.mWeapon == 1)
            {
                mHIT_FRAME[0, 0] = 12f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 17f;
                mHIT_FRAME[1, 1] = 28f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 14f;
                mHIT_FRAME[2, 1] = 27f;
                mHIT_FRAME[2, 2] = 39f;
            }
            else if (AvatarInfo.mWeapon == 2)
            {
                mHIT_FRAME[0, 0] = 17f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 23f;
                mHIT_FRAME[1, 1] = 38f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 21f;
                mHIT_FRAME[2, 1] = 29f;
                mHIT_FRAME[2, 2] = 40f;
            }
            else
            {
                mHIT_FRAME[0, 0] = 10f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 16f;
                mHIT_FRAME[1, 1] = 26f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 15f;
                mHIT_FRAME[2, 1] = 24f;
                mHIT_FRAME[2, 2] = 47f;
            }
        }
        else
        {
            if (AvatarInfo.mWeapon == 1)
            {
                mHIT_FRAME[0, 0] = 17f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 13f;
                mHIT_FRAME[1, 1] = 24f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 24f;
                mHIT_FRAME[2, 1] = 38f;
                mHIT_FRAME[2, 2] = 49f;
            }
            else if (AvatarInfo.mWeapon == 2)
            {
                mHIT_FRAME[0, 0] = 14f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 13f;
                mHIT_FRAME[1, 1] = 33f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 20f;
                mHIT_FRAME[2, 1] = 37f;
                mHIT_FRAME[2, 2] = 58f;
            }
            else
            {
                mHIT_FRAME[0, 0] = 13f;
                mHIT_FRAME[0, 1] = 0f;
                mHIT_FRAME[0, 2] = 0f;
                mHIT_FRAME[1, 0] = 13f;
                mHIT_FRAME[1, 1] = 30f;
                mHIT_FRAME[1, 2] = 0f;
                mHIT_FRAME[2, 0] = 13f;
                mHIT_FRAME[2, 1] = 31f;
                mHIT_FRAME[2, 2] = 49f;
            }
        }
        // Step 1 uses a wider window, from one frame before to five frames after the hit frame.
        // Other steps use one frame on each side. With a hit frame of 11, step 1 matches frames 10
        // to 16, which is TimeForMotion from 0.333 to 0.533 s.
        if (tNormalAttackSort == 1)
        {
            // Every entry of the row is tried, so a time that overlaps any listed hit frame's
            // window returns true.
            for (mCount = 0; mCount < 3; mCount++)
            {
                // Skips the zero entries that mark an unused hit slot; without this a zero would
                // create a window around frame 0 at the start of the clip.
                if (mHIT_FRAME[tNormalAttackSort - 1, mCount] < 1f)
                {
                    continue;
                }
                // TimeForMotion times 30 gives the clip position in frames. Both bounds are
                // inclusive.
                if (TimeForMotion * 30f >= mHIT_FRAME[tNormalAttackSort - 1, mCount] - 1f && TimeForMotion * 30f <= mHIT_FRAME[tNormalAttackSort - 1, mCount] + 5f)
                {
                    return true;
                }
            }
        }
        else
        {
            // tNormalAttackSort must be 2 or 3 here; any value other than 1, 2 or 3 indexes
            // outside the 3 by 3 array and throws.
            for (mCount = 0; mCount < 3; mCount++)
            {
                if (mHIT_FRAME[tNormalAttackSort - 1, mCount] < 1f)
                {
                    continue;
                }
                // Window of plus or minus one frame, 2/30 s wide. With a hit frame of 38 it
                // matches TimeForMotion from 1.233 to 1.3 s, so the check only passes if a frame's
                // TimeForMotion lands inside that span.
                if (TimeForMotion * 30f >= mHIT_FRAME[tNormalAttackSort - 1, mCount] - 1f && TimeForMotion * 30f <= mHIT_FRAME[tNormalAttackSort - 1, mCount] + 1f)
                {
                    return true;
                }
            }
        }
        // No window matched, which also tells PROCESS_FOR_NORMAL_ATTACK_HIT to clear its latch.
        return false;
    }
    /// <summary>
    /// Attack handler for step 1. While the clip plays it turns toward the target and checks for
    /// hits; when the clip ends it reports and plays action 3 + (mWeapon - 1).
    /// </summary>
    private void A_016()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            // Facing is recomputed every frame for all clients from the current front and the
            // stored target identifiers, so the actor keeps tracking a moving target until the
            // clip ends.
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)
            {
                // Stop input is only accepted after half the clip. With a clip of 1.2 s,
                // INPUT_FOR_STOP is not consulted before 0.6 s.
                if (TimeForMotion > mTime * 0.5f)
                {
                    // A true result returns before the hit check, so a frame in which the attack
                    // is stopped sends no hit.
                    if (INPUT_FOR_STOP())
                    {
                        return;
                    }
                }
                // Step 1 gets the wider early-to-late hit window defined in
                // CHECK_NORMAL_ATTACK_HIT_FRAME.
                PROCESS_FOR_NORMAL_ATTACK_HIT(1);
            }
            return;
        }
        else
        {
            if (ClientIndex == 0)
            {
                // As with the other end-of-clip handlers, a failed send returns without changes,
                // so the transition is retried on the next call.
                if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(3 + (AvatarInfo.mWeapon - 1), AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]))
                {
                    return;
                }
                // The target is cleared only for index zero and only after the report succeeds;
                // other clients keep their stored target identifiers.
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
            }
            // Same weapon-based follow-up action as A_010, for example weapon 2 gives index 4.
            AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
            PLAY_MOTION(true, false, false, false, false);
        }
    }
    /// <summary>
    /// Same as A_016, but hits are checked as attack step 2, the two-hit row with the one-frame
    /// window.
    /// </summary>
    private void A_017()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)
            {
                if (TimeForMotion > mTime * 0.5f)
                {
                    if (INPUT_FOR_STOP())
                    {
                        return;
                    }
                }
                PROCESS_FOR_NORMAL_ATTACK_HIT(2);
            }
            return;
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
            }
            AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
            PLAY_MOTION(true, false, false, false, false);
        }
    }
    /// <summary>
    /// Same as A_016, but hits are checked as attack step 3, the three-hit row with the one-frame
    /// window.
    /// </summary>
    private void A_018()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)
            {
                if (TimeForMotion > mTime * 0.5f)
                {
                    if (INPUT_FOR_STOP())
                    {
                        return;
                    }
                }
                PROCESS_FOR_NORMAL_ATTACK_HIT(3);
            }
            return;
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
            }
            AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
            PLAY_MOTION(true, false, false, false, false);
        }
    }
    /// <summary>
    /// Same as A_016, including hits checked as attack step 1 with the wider window, for another
    /// action slot.
    /// </summary>
    private void A_020()
    {
        float mTime = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
        if (TimeForMotion < mTime)
        {
            AvatarInfo.mG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mTargetObjectSort, AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex, AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber);
            if (ClientIndex == 0)
            {
                if (TimeForMotion > mTime * 0.5f)
                {
                    if (INPUT_FOR_STOP())
                    {
                        return;
                    }
                }
                PROCESS_FOR_NORMAL_ATTACK_HIT(1);
            }
            return;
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
            }
            AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
            PLAY_MOTION(true, false, false, false, false);
        }
    }
}
