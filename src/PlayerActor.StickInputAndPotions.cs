/*
 * Turns touch-stick state into action changes for the local avatar, and picks hotkey potion slots
 * from item data. Every input path follows one order. It derives the next action index, heading
 * and speed from the current action, the camera yaw and the stick angle, then sends them through
 * T_G_ACTION_INFO_1. Only if that send succeeds does it write the same values into
 * AvatarInfo.mG_ACTION_INFO, play the motion and clear the global auto-move flag. A failed send
 * leaves local state untouched, so the next call starts again from the same action; every method
 * does nothing for any ClientIndex other than 0.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Chooses which of the first two item hotkey slots holds a potion whose type-1 value is 1 or
    /// 2, returning 0, 1, or -1 when neither slot matches. When both match, the lower buy cost wins
    /// and a tie goes to slot 0; for example costs 300 in slot 0 and 200 in slot 1 give 1, while
    /// 200 and 200 give 0.
    /// </summary>
    int GetUseLifePotionSlotIndex()
    {
        if (ClientIndex != 0)
        {
            return -1;
        }

        int tUseIndex = 0;
        
        // Hotkey data is read from the global avatar table at UtilitySetting.CURR_AVATAR_INDEX
        // rather than from AvatarInfo, and only slots 0 and 1 are ever considered.
        int tItemType_0 = s03DataObj.GET_POTION_TYPE_1_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0]);
        int tItemType_1 = s03DataObj.GET_POTION_TYPE_1_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1]);

        // Both costs are read even when only one slot will match; they only decide the result when
        // both slots match.
        int tCost_0 = s03DataObj.GET_BUY_COST_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0]);
        int tCost_1 = s03DataObj.GET_BUY_COST_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1]);
        
        if (tItemType_0 == 1 || tItemType_0 == 2)
        {
            if (tItemType_1 == 1 || tItemType_1 == 2)
            {
                // Strictly greater, so equal costs keep slot 0.
                if (tCost_0 > tCost_1)
                {
                    tUseIndex = 1;
                }
                else
                {
                    tUseIndex = 0;
                }
            }
            else
            {
                tUseIndex = 0;
            }
        }
        else
        {
            // Only slot 1 matches here, so it is chosen whatever its cost.
            if (tItemType_1 == 1 || tItemType_1 == 2)
            {
                tUseIndex = 1;
            }
            else
            {
                // -1 is the no-potion result and must not be passed on as a hotkey index.
                tUseIndex = -1;
            }
        }

        return tUseIndex;
    }
    
    /// <summary>
    /// Same selection rule as the life slot method, but matching type-1 values 3 or 4, which are
    /// exactly the two types GetNextManaSize turns into a restore amount. A slot returned here
    /// therefore always yields a computed restore there, and -1 means neither of the first two
    /// hotkeys holds such a potion.
    /// </summary>
    int GetUseManaPotionSlotIndex()
    {
        if (ClientIndex != 0)
        {
            return -1;
        }
        
        int tUseIndex = 0;
        
        int tItemType_0 = s03DataObj.GET_POTION_TYPE_1_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0]);
        int tItemType_1 = s03DataObj.GET_POTION_TYPE_1_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1]);

        int tCost_0 = s03DataObj.GET_BUY_COST_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[0]);
        int tCost_1 = s03DataObj.GET_BUY_COST_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[1]);
        
        if (tItemType_0 == 3 || tItemType_0 == 4)
        {
            if (tItemType_1 == 3 || tItemType_1 == 4)
            {
                // With both slots matching, costs 500 and 450 pick slot 1; 450 and 500, or 450 and
                // 450, pick slot 0.
                if (tCost_0 > tCost_1)
                {
                    tUseIndex = 1;
                }
                else
                {
                    tUseIndex = 0;
                }
            }
            else
            {
                tUseIndex = 0;
            }
        }
        else
        {
            if (tItemType_1 == 3 || tItemType_1 == 4)
            {
                tUseIndex = 1;
            }
            else
            {
                tUseIndex = -1;
            }
        }

        return tUseIndex;
    }
    
    /// <summary>
    /// Predicts current mana after using the potion in tSlotIndex, never above mManaInfo[0], which
    /// acts as the cap while mManaInfo[1] is the current amount. It returns 0 for other clients and
    /// unchanged current mana when the slot type is neither 3 nor 4. tSlotIndex indexes
    /// mItemHotkeyInfo directly, so a -1 from GetUseManaPotionSlotIndex would be out of range and
    /// has to be filtered out before calling.
    /// </summary>
    int GetNextManaSize(int tSlotIndex)
    {
        if (ClientIndex != 0)
        {
            return 0;
        }
        
        int tItemType = s03DataObj.GET_POTION_TYPE_1_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[tSlotIndex]);
        int tRestoreRate = 0;
        int tNextManaSize = 0;

        // Type 3 adds the type-2 value as a flat amount: current 500, amount 150, cap 800 gives
        // 650.
        if (tItemType == 3)
        {
            tRestoreRate = s03DataObj.GET_POTION_TYPE_2_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[tSlotIndex]);

            // Strict less-than means a sum exactly equal to the cap takes the else branch, which
            // yields the same value.
            if (AvatarInfo.mManaInfo[1] + tRestoreRate < AvatarInfo.mManaInfo[0])
            {
                tNextManaSize = AvatarInfo.mManaInfo[1] + tRestoreRate;
            }
            else
            {
                tNextManaSize = AvatarInfo.mManaInfo[0];
            }
        }
        else if (tItemType == 4)
        {
            // Type 4 treats the type-2 value as a percentage of the cap: cap 800 and value 25 give
            // 800 × 25 × 0.01 = 200, truncated toward zero by the int cast, so current 700 reaches
            // 900 and is clamped to 800.
            tRestoreRate = (int)((float)AvatarInfo.mManaInfo[0] * (float)s03DataObj.GET_POTION_TYPE_2_WITH_ITEM_DATA(s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[tSlotIndex]) * 0.01f);
            
            if (AvatarInfo.mManaInfo[1] + tRestoreRate < AvatarInfo.mManaInfo[0])
            {
                tNextManaSize = AvatarInfo.mManaInfo[1] + tRestoreRate;
            }
            else
            {
                tNextManaSize = AvatarInfo.mManaInfo[0];
            }
        }
        else
        {
            // Any other type restores nothing, so the prediction equals current mana.
            tNextManaSize = AvatarInfo.mManaInfo[1];
        }

        return tNextManaSize;
    }
    
    /// <summary>
    /// Starts movement from the current action while the stick is touched, returning true only when
    /// a new action was both sent and applied. With the stick released it never sends anything and
    /// returns false. Three paths are tried in order. Action 109 goes to 110 at a fixed 2.5 speed.
    /// Otherwise the run skill is used when fast-run is on and mana covers its cost. Otherwise a
    /// walk action is taken from a table keyed on the current index.
    /// </summary>
    bool INPUT_FOR_STOP()
    {
        if (ClientIndex != 0)
        {
            return false;
        }
        
        // An avatar whose mLifeInfo[1] is zero or below cannot change action.
        if (AvatarInfo.mLifeInfo[1] <= 0)
        {
            return false;
        }
        
        if (UIInGame.Instance.MoveControl.mMOVE_TOUCH_STATE == true)
        {
            if (AvatarInfo.mG_ACTION_INFO.mIndex == 109)
            {
                // 110 is the only target reached from 109 on this path, and it uses its own fixed
                // speed without the buff scaling the other paths apply.
                bool tFlickMotion = true;
                int tIndex = 110;
                // Heading is camera yaw minus (stick angle − 90), truncated toward zero to a whole
                // degree: yaw 30 with stick angle 90 gives 30, and stick angle 0 gives 120.
                float tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                float tSpeed = 2.5f;
                
                // The send comes before any local change; on failure the method returns with
                // mG_ACTION_INFO as it was. Current coordinates are passed through unchanged and
                // the trailing skill and target arguments are zero.
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                {
                    return false;
                }
                
                // The stored values mirror exactly what was sent, so later whole-degree heading
                // comparisons in INPUT_FOR_MOVE test against what the server received.
                AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                // The motion is played only after mG_ACTION_INFO already holds the new index,
                // heading and speed.
                PLAY_MOTION(tFlickMotion, false, true, false, false);

                if (ClientIndex == 0)
                {
                    // Every accepted manual change clears the global auto-move flag, which is also
                    // one of the conditions the released-stick branch of INPUT_FOR_MOVE needs
                    // before it can send a stop.
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
                }
                
                return true;
            }
            else if (inGameManager.mFAST_RUN_STATE == true && AvatarInfo.mManaInfo[1] >= s03DataObj.GetManaSize(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]))))
            {
                // Reached only when fast-run is on and current mana is at least the run skill's
                // mana size at the avatar's grade for it, with the skill chosen from mTribe[0].
                // Only action 103 leads to 108 with flick; every other current index starts action
                // 50.
                bool tFlickMotion;
                int tIndex;
                
                if (AvatarInfo.mG_ACTION_INFO.mIndex == 103)
                {
                    tFlickMotion = true;
                    tIndex = 108;
                }
                else
                {
                    tFlickMotion = false;
                    tIndex = 50;
                }

                float tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                // Run speed is the skill's table speed scaled by buff [8,0] read as a percentage:
                // table speed 8 with buff 25 gives 8 × 1.25 = 10.
                float tSpeed = s03DataObj.GetRunSpeed(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]))) * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));

                // Run sends carry the run skill index where walk sends pass 0, and the same index
                // is stored as mSkillIndex, while walk paths reset it to 0.
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), 0, 0, 0) == false)
                {
                    return false;
                }
                
                AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]);
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                // The fourth PLAY_MOTION argument is true only on the two paths in this file that
                // start a run.
                PLAY_MOTION(tFlickMotion, false, true, true, false);
                
                if (ClientIndex == 0)
                {
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
                }

                return true;
            }
            else
            {
                bool tFlickMotion;
                int tIndex;
                float tFront;
                float tSpeed;

                // Current-to-walk mapping: 2, 3, 4, 5 go to 6, 7, 8, 9 with flick; 35 and 43 go to
                // 6 without flick; 99, 100 and 101 go to 6 with flick; 103 goes to 104 with flick;
                // 49, 55, 59 and any unlisted index take the weapon-based index.
                if (AvatarInfo.mG_ACTION_INFO.mIndex == 2)
                {
                    tFlickMotion = true;
                    tIndex = 6;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 3)
                {
                    tFlickMotion = true;
                    tIndex = 7;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 4)
                {
                    tFlickMotion = true;
                    tIndex = 8;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 5)
                {
                    tFlickMotion = true;
                    tIndex = 9;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 35)
                {
                    tFlickMotion = false;
                    tIndex = 6;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 43)
                {
                    tFlickMotion = false;
                    tIndex = 6;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 49)
                {
                    tFlickMotion = false;
                    // Weapon-based index is 7 + (mWeapon − 1): mWeapon 1 gives 7 and mWeapon 3
                    // gives 9, so it lines up with the 7 to 9 results of the flick cases above.
                    tIndex = 7 + (AvatarInfo.mWeapon - 1);
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 55)
                {
                    tFlickMotion = false;
                    tIndex = 7 + (AvatarInfo.mWeapon - 1);
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 59)
                {
                    tFlickMotion = false;
                    tIndex = 7 + (AvatarInfo.mWeapon - 1);
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 99)
                {
                    tFlickMotion = true;
                    tIndex = 6;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 100)
                {
                    tFlickMotion = true;
                    tIndex = 6;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 101)
                {
                    tFlickMotion = true;
                    tIndex = 6;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 103)
                {
                    tFlickMotion = true;
                    tIndex = 104;
                }
                else
                {
                    tFlickMotion = false;
                    tIndex = 7 + (AvatarInfo.mWeapon - 1);
                }

                tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                // Walk speed is 5 scaled by buff [8,0] as a percentage: buff 20 gives 6.0, and
                // buff 0 leaves 5.
                tSpeed = 5.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
                
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                {
                    return false;
                }
                
                AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                
                PLAY_MOTION(tFlickMotion, false, true, false, false);

                if (ClientIndex == 0)
                {
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
                }

                return true;
            }
        }

        // Reached only when the stick is not touched.
        return false;
    }

    /// <summary>
    /// Keeps an ongoing action in step with the stick. While touched, it resends the current action
    /// when the whole-degree heading changes and switches between run and walk as fast-run and mana
    /// allow; unchanged input returns false without sending. When released, it moves action 110
    /// back to 109. Otherwise, with auto-move off and no target, it sends a zero-speed action
    /// picked from the current index and records the position in mAUTO_HUNT_POST_COORD.
    /// </summary>
    bool INPUT_FOR_MOVE()
    {
        if (ClientIndex != 0)
        {
            return false;
        }
        
        if (AvatarInfo.mLifeInfo[1] <= 0)
        {
            return false;
        }

        // Declared once for all branches; each path assigns every one of them before the send.
        bool tFlickMotion;
        int tIndex;
        float tFront;
        float tSpeed;
        
        if (UIInGame.Instance.MoveControl.mMOVE_TOUCH_STATE == true)
        {
            // Action 110 only ever turns here; it is never upgraded to a run in this method.
            if (AvatarInfo.mG_ACTION_INFO.mIndex == 110)
            {
                tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                
                // Comparing truncated integers means a turn of less than one whole degree sends
                // nothing and the method returns false.
                if ((int)tFront != (int)AvatarInfo.mG_ACTION_INFO.mFront)
                {
                    // The index is kept and only the heading changes; speed is reset to the fixed
                    // 2.5 that 110 always uses.
                    tIndex = AvatarInfo.mG_ACTION_INFO.mIndex;
                    tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                    tSpeed = 2.5f;
                    
                    if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                    {
                        return false;
                    }
                    
                    AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                    AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                    AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                    AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                    
                    // Heading-only updates call PLAY_MOTION with every flag false.
                    PLAY_MOTION(false, false, false, false, false);

                    if (ClientIndex == 0)
                    {
                        s01GlobalObj.mAUTO_MOVE_STATE = false;
                    }
                    
                    return true;
                }
                
                return false;
            }
            else if (AvatarInfo.mG_ACTION_INFO.mIndex == 50 || AvatarInfo.mG_ACTION_INFO.mIndex == 108)
            {
                // Same fast-run and mana test used to start a run; while it still holds, only
                // heading changes are sent.
                if (inGameManager.mFAST_RUN_STATE == true && AvatarInfo.mManaInfo[1] >= s03DataObj.GetManaSize(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]))))
                {
                    tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                    
                    if ((int)tFront != (int)AvatarInfo.mG_ACTION_INFO.mFront)
                    {
                        tIndex = AvatarInfo.mG_ACTION_INFO.mIndex;
                        tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                        // Speed is recomputed from the current skill grade and buff on every turn,
                        // so a changed buff or grade takes effect at the next heading update.
                        tSpeed = s03DataObj.GetRunSpeed(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]))) * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
                        
                        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), 0, 0, 0) == false)
                        {
                            return false;
                        }
                        
                        AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                        AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                        AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                        AvatarInfo.mG_ACTION_INFO.mSkillIndex = s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]);
                        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                        AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                        AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                        
                        PLAY_MOTION(false, false, false, false, false);

                        if (ClientIndex == 0)
                        {
                            s01GlobalObj.mAUTO_MOVE_STATE = false;
                        }
                        
                        return true;
                    }
                    
                    // Still running with an unchanged heading: nothing is sent.
                    return false;
                }

                // Fast-run is off or mana is below the run cost, so the run drops to walking: 50
                // takes the weapon-based walk index and 108 goes to 104 with flick.
                if (AvatarInfo.mG_ACTION_INFO.mIndex == 50)
                {
                    tFlickMotion = false;
                    tIndex = 7 + (AvatarInfo.mWeapon - 1);
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 108)
                {
                    tFlickMotion = true;
                    tIndex = 104;
                }
                else
                {
                    tFlickMotion = false;
                    tIndex = 7 + (AvatarInfo.mWeapon - 1);
                }
                
                tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                // Falling back to walking uses the buffed walk speed, not the run table speed.
                tSpeed = 5.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
                
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                {
                    return false;
                }

                AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                
                // Unlike heading-only updates, this action change passes true as the third
                // PLAY_MOTION argument.
                PLAY_MOTION(tFlickMotion, false, true, false, false);

                if (ClientIndex == 0)
                {
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
                }
                
                return true;
            }
            else
            {
                // Any other touched action is upgraded to a run when allowed: 104 goes to 108 with
                // flick, anything else goes to 50.
                if (inGameManager.mFAST_RUN_STATE == true && AvatarInfo.mManaInfo[1] >= s03DataObj.GetManaSize(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]))))
                {
                    if (AvatarInfo.mG_ACTION_INFO.mIndex == 104)
                    {
                        tFlickMotion = true;
                        tIndex = 108;
                    }
                    else
                    {
                        tFlickMotion = false;
                        tIndex = 50;
                    }

                    tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                    tSpeed = s03DataObj.GetRunSpeed(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]))) * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
                    
                    if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), 0, 0, 0) == false)
                    {
                        return false;
                    }
                    
                    AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                    AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                    AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                    AvatarInfo.mG_ACTION_INFO.mSkillIndex = s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]);
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                    AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                    
                    // Run start uses the same motion flags as the run start in INPUT_FOR_STOP.
                    PLAY_MOTION(tFlickMotion, false, true, true, false);

                    if (ClientIndex == 0)
                    {
                        s01GlobalObj.mAUTO_MOVE_STATE = false;
                    }
                    
                    return true;
                }
                else
                {
                    // Not allowed to run: only a heading change is sent, keeping whatever index is
                    // current.
                    tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                    
                    if ((int)tFront != (int)AvatarInfo.mG_ACTION_INFO.mFront)
                    {
                        tIndex = AvatarInfo.mG_ACTION_INFO.mIndex;
                        tFront = (int)(inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x - (UIInGame.Instance.MoveControl.mMOVE_TOUCH_ANGLE - 90.0f));
                        // Speed is set to the walk value even if the kept index was last sent with
                        // another speed.
                        tSpeed = 5.0f * (1.0f + (AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f));
                        
                        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                        {
                            return false;
                        }
                        
                        AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                        AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                        AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                        AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                        AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                        AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                        AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                        
                        PLAY_MOTION(false, false, false, false, false);

                        if (ClientIndex == 0)
                        {
                            s01GlobalObj.mAUTO_MOVE_STATE = false;
                        }
                        
                        return true;
                    }
                    
                    // Walking with an unchanged whole-degree heading: nothing is sent.
                    return false;
                }
            }
        }
        else
        {
            // Stick released while in 110: it returns to 109 at zero speed, keeping the stored
            // heading.
            if (AvatarInfo.mG_ACTION_INFO.mIndex == 110)
            {
                tFlickMotion = true;
                tIndex = 109;
                tFront = AvatarInfo.mG_ACTION_INFO.mFront;
                tSpeed = 0.0f;
                
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                {
                    return false;
                }
                
                AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                
                PLAY_MOTION(tFlickMotion, false, true, false, false);

                if (ClientIndex == 0)
                {
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
                }
                
                // The position at the moment of stopping is stored in mAUTO_HUNT_POST_COORD, as
                // the zero-speed stop below does too.
                mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                
                return true;
            }
            
            // A stop is sent only when auto-move is off and mTargetObjectSort is 0; otherwise
            // nothing is sent and the current action stays as it is.
            if (s01GlobalObj.mAUTO_MOVE_STATE == false && AvatarInfo.mG_ACTION_INFO.mTargetObjectSort == 0)
            {
                // Release mapping: 6 depends on level; 7, 8, 9 go to 3, 4, 5 with flick; 104 and
                // 108 go to 103 with flick; 50 and any unlisted index take 3 + (mWeapon − 1), so
                // mWeapon 2 gives 4.
                if (AvatarInfo.mG_ACTION_INFO.mIndex == 6)
                {
                    // Level thresholds are inclusive: level 112 gives 2, level 120 gives 100,
                    // level 146 gives 101.
                    if (AvatarInfo.mLevel <= 112)
                    {
                        tFlickMotion = true;
                        tIndex = 2;
                    }
                    else if (AvatarInfo.mLevel <= 145)
                    {
                        tFlickMotion = true;
                        tIndex = 100;
                    }
                    else
                    {
                        tFlickMotion = true;
                        tIndex = 101;
                    }
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 7)
                {
                    tFlickMotion = true;
                    tIndex = 3;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 8)
                {
                    tFlickMotion = true;
                    tIndex = 4;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 9)
                {
                    tFlickMotion = true;
                    tIndex = 5;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 50)
                {
                    tFlickMotion = false;
                    tIndex = 3 + (AvatarInfo.mWeapon - 1);
                }
                else if(AvatarInfo.mG_ACTION_INFO.mIndex == 104)
                {
                    tFlickMotion = true;
                    tIndex = 103;
                }
                else if (AvatarInfo.mG_ACTION_INFO.mIndex == 108)
                {
                    tFlickMotion = true;
                    tIndex = 103;
                }
                else
                {
                    tFlickMotion = false;
                    tIndex = 3 + (AvatarInfo.mWeapon - 1);
                }
                
                // The heading is kept from the stored action and speed drops to zero, so the stop
                // faces where the last move faced.
                tFront = AvatarInfo.mG_ACTION_INFO.mFront;
                tSpeed = 0.0f;
                
                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tIndex, tFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2], AvatarInfo.mG_ACTION_INFO.mCoord_2[0], AvatarInfo.mG_ACTION_INFO.mCoord_2[1], AvatarInfo.mG_ACTION_INFO.mCoord_2[2], tSpeed, 0, 0, 0, 0) == false)
                {
                    return false;
                }
                
                AvatarInfo.mG_ACTION_INFO.mIndex = tIndex;
                AvatarInfo.mG_ACTION_INFO.mFront = tFront;
                AvatarInfo.mG_ACTION_INFO.mSpeed = tSpeed;
                AvatarInfo.mG_ACTION_INFO.mSkillIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectSort = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex = 0;
                AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber = 0;
                
                // This stop passes false as the third PLAY_MOTION argument, unlike the 110 to 109
                // stop above, which passes true.
                PLAY_MOTION(tFlickMotion, false, false, false, false);

                if (ClientIndex == 0)
                {
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
                }
                
                mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
                
                return true;
            }
        }

        // Reached when the stick is released and neither the 110 case nor the stop conditions
        // apply.
        return false;
    }
}
