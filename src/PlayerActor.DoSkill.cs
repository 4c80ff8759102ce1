/*
 * Decides whether the local avatar may cast a given skill and, if so, sends one action request to
 * the server and adjusts the local motion to match. DO_SKILL tests the skill index against a fixed
 * sequence of categories: party skill, tribe damage skill, skill 82, weapon buff, skill 83,
 * recovery, jump, lock, free and attack skills. The first category that matches decides which
 * checks run. Each branch reads action state, skill grade and mana from AvatarInfo, may spend a
 * mana potion through a hotkey, may resolve a target from either the current action or
 * inGameManager's selection, and then calls T_G_ACTION_INFO_1. Targets out of range get a move
 * request toward them instead, and that move is copied into AvatarInfo.mG_ACTION_INFO and played
 * at once. The method returns true only after that call succeeds; every rejection returns false
 * and, when asked, shows a message through s01GlobalObj.
 */
using UnityEngine;
using System;

public partial class PlayerActor : MonoBehaviour
{

    // ###############################################################
    public bool DO_SKILL(int tSkillIndex, bool tCheckMessageState, bool tCheckPresentTarget, int tLimitAttackObjectNum)
    // ###############################################################
    {
        // Only the actor at client index 0 can cast through this method; every other index returns
        // false at once with no message. tCheckMessageState only decides whether failure messages
        // appear and never changes the return value. tCheckPresentTarget picks where the target
        // comes from in the lock and attack branches. tLimitAttackObjectNum is used only in the
        // area check for two attack skills against enemies.
        if (ClientIndex != 0) return false;
        // A second life value at or below zero blocks every branch, so all later code can assume
        // the avatar is alive.
        if (AvatarInfo.mLifeInfo[1] <= 0) return false;   

        // Branches are tried in a fixed order and each matching branch returns, so a skill index
        // that passes more than one test is handled only by the earliest one. CheckPartySkillIndex
        // must return exactly 1 to enter here.
        if (s03DataObj.CheckPartySkillIndex(tSkillIndex) == 1)
        {
            // In every branch except jump, CHECK_ACTION_COMMAND_POSSIBLE(true) runs before the
            // skill and mana tests, so a busy avatar is refused before any mana message can
            // appear.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;

            // The cost comes from s03DataObj for this skill at the avatar's own grade and is
            // compared only with mManaInfo[1]. This branch never tries a potion. Example: a cost
            // of 40 with mManaInfo[1] at 35 fails the cast.
            if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }


            // A party skill also needs a non-empty mPartyName. This test runs after the mana test,
            // so when both fail the mana message is the one shown.
            if (AvatarInfo.mPartyName == string.Empty)
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("동행이 없어서 시전할 수 없습니다.");
                return false;
            }

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            // GetSkillMotionIndex maps the skill to the motion the server is asked to play. Facing
            // is kept from the current action because this request names no target to turn toward.
            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

            tG_ACTION_INFO.mCoord_1 = new float[3];
            // Copying element by element gives the request its own arrays, so later edits to
            // AvatarInfo's action cannot change the values handed to the network call.
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            // The second coordinate is also filled from mCoord_1, so start and end are the same
            // point and, with speed 0, the request describes an action performed in place.
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            tG_ACTION_INFO.mSkillIndex = tSkillIndex;

            // All three target fields are zero because this request is sent without a target
            // object.
            tG_ACTION_INFO.mTargetObjectSort = 0;
            tG_ACTION_INFO.mTargetObjectServerIndex = 0;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

            // The request goes out before any local state changes. If T_G_ACTION_INFO_1 returns
            // false, nothing local has been touched and the method returns false with no message,
            // even when tCheckMessageState is set.
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                tG_ACTION_INFO.mFront,
                                                                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                tG_ACTION_INFO.mSpeed,
                                                                tG_ACTION_INFO.mSkillIndex,
                                                                tG_ACTION_INFO.mTargetObjectSort,
                                                                tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                if (tCheckMessageState) { }

                return false;
            }

            // The skill motion itself is not played locally here. If CHECK_MOVE_ACTION_STATE
            // holds, the local motion becomes 3 + (mWeapon - 1) and is played: mWeapon 1 gives
            // motion 3 and mWeapon 2 gives motion 4. Otherwise the local motion stays as it was.
            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            // true here means only that every check passed and T_G_ACTION_INFO_1 accepted the
            // request.
            return true;
        }

        // Damage skill (Exception)
        if (tSkillIndex == s03DataObj.GetDamageSkillIndex(AvatarInfo.mTribe[0]))
        {
            // The damage skill index depends on the first tribe value, so the same number may fall
            // through to later branches for another tribe. The checks match the party branch
            // except that no party is needed.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;

            // As in the party branch, a shortfall in mManaInfo[1] fails outright and no potion is
            // used.
            if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            tG_ACTION_INFO.mSkillIndex = tSkillIndex;

            tG_ACTION_INFO.mTargetObjectSort = 0;
            tG_ACTION_INFO.mTargetObjectServerIndex = 0;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                tG_ACTION_INFO.mFront,
                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                tG_ACTION_INFO.mSpeed,
                tG_ACTION_INFO.mSkillIndex,
                tG_ACTION_INFO.mTargetObjectSort,
                tG_ACTION_INFO.mTargetObjectServerIndex,
                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                // This empty block means a failed request stays silent whatever tCheckMessageState
                // says.
                if (tCheckMessageState) { }

                return false;
            }

            // Only after the request succeeded is the skill-button UI told to show buff effect 1.
            // The null checks let the cast still succeed when the in-game UI or its skill buttons
            // are absent.
            if (null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns)
            {
                UIInGame.Instance.UISkillBtns.SetActiveBuffBgSkillEffectSpr(1);
            }

            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            return true;
        }

        // 호신신공(Exception)
        if (tSkillIndex == 82)
        {
            // Skill 82 is matched by a fixed index for every tribe. Its checks and request mirror
            // the damage-skill branch, with no UI effect call.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;

            if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            // As in the branches above, the request carries the skill's own index in mSkillIndex
            // and no target.
            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            tG_ACTION_INFO.mSkillIndex = tSkillIndex;

            tG_ACTION_INFO.mTargetObjectSort = 0;
            tG_ACTION_INFO.mTargetObjectServerIndex = 0;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                tG_ACTION_INFO.mFront,
                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                tG_ACTION_INFO.mSpeed,
                tG_ACTION_INFO.mSkillIndex,
                tG_ACTION_INFO.mTargetObjectSort,
                tG_ACTION_INFO.mTargetObjectServerIndex,
                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                if (tCheckMessageState) { }

                return false;
            }                   

            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            // UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE is set only after the request
            // succeeded and after any motion change, so a failed request leaves the flag as it
            // was.
            UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE = true;
            return true;
        }

        // 병기강화 | 무기강화
        if (tSkillIndex == s03DataObj.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
        {
            // The weapon-buff index depends on both tribe and mWeapon, so switching weapons
            // changes which index reaches this branch. CheckSkillExist is not called here; any
            // grade of 0 below simply adds nothing to the cost.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;

            int tTotalManaSize = 0;
            int tSkillIndex2 = 0;
            int tSkillGrade = 0;

            // The cost covers two skills cast together: the tribe's common buff and this weapon
            // buff, each counted only when GetSkillGrade is above 0. Example: a common buff at
            // grade 2 costing 30 and a weapon buff at grade 0 give a total of 30. If both grades
            // are 0 the total is 0 and every mana test passes.
            tTotalManaSize = 0;
            tSkillIndex2 = s03DataObj.GetTribeCommonBuffSkillIndex(AvatarInfo.mTribe[0]);
            tSkillGrade = GetSkillGrade(tSkillIndex2);
            if (tSkillGrade > 0)
                tTotalManaSize += s03DataObj.GetManaSize(tSkillIndex2, tSkillGrade);

            tSkillIndex2 = s03DataObj.GetWeaponBuffSkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon);
            tSkillGrade = GetSkillGrade(tSkillIndex2);
            if (tSkillGrade > 0)
                tTotalManaSize += s03DataObj.GetManaSize(tSkillIndex2, tSkillGrade);

            // mManaInfo[0] is tested first, and a shortfall there fails without trying a potion.
            // The potion path runs only when mManaInfo[0] covers the total but mManaInfo[1] does
            // not.
            if (AvatarInfo.mManaInfo[0] < tTotalManaSize)
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            if (AvatarInfo.mManaInfo[1] < tTotalManaSize)
            {
                // GetUseManaPotionSlotIndex returns -1 when no slot can be used, and that case
                // fails with the mana message.
                int tUmSlotIndex = GetUseManaPotionSlotIndex();
                if (tUmSlotIndex != -1)
                {
                    // The hotkey number is the slot index plus one, so slot 0 is sent as hotkey 1.
                    // A false return from T_USE_ITEM_HOTKEY ends the cast silently, before the
                    // sound plays.
                    if (S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(tUmSlotIndex + 1) == false)
                    {
                        if (tCheckMessageState) { }
                        return false;
                    }

                    // Audio
                    s01GlobalObj.PLAY_UI_EFFECT_SOUND(89);

                    // mManaInfo is not read again after the potion request. Instead the total is
                    // compared with GetNextManaSize for that slot. If that is still below the
                    // total, the cast fails, but the potion request has already been sent and the
                    // sound already played.
                    if (GetNextManaSize(tUmSlotIndex) < tTotalManaSize)
                    {
                        if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                        return false;
                    }
                }
                else
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                    return false;
                }
            }

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            // The motion comes from the tapped skill, while mSkillIndex below is 0 in this branch,
            // unlike in the party, damage and recovery branches.
            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            tG_ACTION_INFO.mSkillIndex = 0;

            tG_ACTION_INFO.mTargetObjectSort = 0;
            tG_ACTION_INFO.mTargetObjectServerIndex = 0;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                tG_ACTION_INFO.mFront,
                                                                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                tG_ACTION_INFO.mSpeed,
                                                                tG_ACTION_INFO.mSkillIndex,
                                                                tG_ACTION_INFO.mTargetObjectSort,
                                                                tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                if (tCheckMessageState) { }

                return false;
            }

            if (null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns)
            {
                // Buff effect 2 is shown for the weapon buff. The damage branch uses 1 and the
                // skill-83 branch uses 0, always only after a successful request.
                UIInGame.Instance.UISkillBtns.SetActiveBuffBgSkillEffectSpr(2);
            }

            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            return true;
        }

        // 신비술(Exception)
        if (tSkillIndex == 83)
        {
            // Skill 83 is paired with skill 105. The cost below is the sum of both at their
            // current grades, in the same way the weapon buff is paired with the common buff.
            // CheckSkillExist is not called for either.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;

            int tTotalManaSize = 0;
            int tSkillIndex2 = 0;
            int tSkillGrade = 0;

            tTotalManaSize = 0;
            tSkillIndex2 = 83;
            tSkillGrade = GetSkillGrade(tSkillIndex2);
            if (tSkillGrade > 0)
                tTotalManaSize += s03DataObj.GetManaSize(tSkillIndex2, tSkillGrade);

            tSkillIndex2 = 105;
            tSkillGrade = GetSkillGrade(tSkillIndex2);
            if (tSkillGrade > 0)
                tTotalManaSize += s03DataObj.GetManaSize(tSkillIndex2, tSkillGrade);

            // The same two-stage test as the weapon buff applies: mManaInfo[0] must cover the pair
            // outright, and only a shortfall in mManaInfo[1] can be met with a potion.
            if (AvatarInfo.mManaInfo[0] < tTotalManaSize)
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            if (AvatarInfo.mManaInfo[1] < tTotalManaSize)
            {
                int tUmSlotIndex = GetUseManaPotionSlotIndex();
                if (tUmSlotIndex != -1)
                {
                    // The potion hotkey and sound are handled as in the weapon-buff branch, so a
                    // later failure here also leaves the potion request already sent.
                    if (S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(tUmSlotIndex + 1) == false)
                    {
                        if (tCheckMessageState) { }
                        return false;
                    }

                    // Audio
                    s01GlobalObj.PLAY_UI_EFFECT_SOUND(89);

                    if (GetNextManaSize(tUmSlotIndex) < tTotalManaSize)
                    {
                        if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                        return false;
                    }
                }
                else
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                    return false;
                }
            }

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            // This request also sends 0 as mSkillIndex while its motion comes from skill 83.
            tG_ACTION_INFO.mSkillIndex = 0;

            tG_ACTION_INFO.mTargetObjectSort = 0;
            tG_ACTION_INFO.mTargetObjectServerIndex = 0;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                tG_ACTION_INFO.mFront,
                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                tG_ACTION_INFO.mSpeed,
                tG_ACTION_INFO.mSkillIndex,
                tG_ACTION_INFO.mTargetObjectSort,
                tG_ACTION_INFO.mTargetObjectServerIndex,
                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                if (tCheckMessageState) { }

                return false;
            }

            if (null != UIInGame.Instance && null != UIInGame.Instance.UISkillBtns)
            {
                UIInGame.Instance.UISkillBtns.SetActiveBuffBgSkillEffectSpr(0);
            }

            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            return true;
        }

        // Recovery Skill Index
        if (tSkillIndex == s03DataObj.GetRecoverySkillIndex(AvatarInfo.mTribe[0]))
        {
            // The recovery branch checks action availability and skill ownership but no mana at
            // all. It is the only skill branch that can never fail for low mana.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            tG_ACTION_INFO.mSkillIndex = tSkillIndex;

            tG_ACTION_INFO.mTargetObjectSort = 0;
            tG_ACTION_INFO.mTargetObjectServerIndex = 0;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                tG_ACTION_INFO.mFront,
                                                                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                tG_ACTION_INFO.mSpeed,
                                                                tG_ACTION_INFO.mSkillIndex,
                                                                tG_ACTION_INFO.mTargetObjectSort,
                                                                tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                if (tCheckMessageState) { }

                return false;
            }

            // Recovery ends like the other in-place skills: the local motion drops to 3 + (mWeapon
            // - 1) only while CHECK_MOVE_ACTION_STATE holds.
            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            return true;
        }

        // Jump Skill Index
        if (tSkillIndex == s03DataObj.GetJumpSkillIndex(AvatarInfo.mTribe[0]))
        {
            // The jump branch splits on the current motion. In motion 52, 53 or 54 it sends motion
            // 54 at once and skips the action, zone and mana checks. From any other motion it
            // starts a new jump with motion 51 after all those checks.
            if (AvatarInfo.mG_ACTION_INFO.mIndex == 52 || AvatarInfo.mG_ACTION_INFO.mIndex == 53 || AvatarInfo.mG_ACTION_INFO.mIndex == 54)
            {
                if (CheckSkillExist(tSkillIndex) == false) return false;

                // Request
                G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

                // Motion 54 is sent with speed 0 and skill index 0, and facing and position are
                // kept from the current action.
                tG_ACTION_INFO.mIndex = 54;
                tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

                tG_ACTION_INFO.mCoord_1 = new float[3];
                tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mCoord_2 = new float[3];
                tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mSpeed = 0.0f;
                tG_ACTION_INFO.mSkillIndex = 0;

                tG_ACTION_INFO.mTargetObjectSort = 0;
                tG_ACTION_INFO.mTargetObjectServerIndex = 0;
                tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                    tG_ACTION_INFO.mFront,
                                                                    tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                    tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                    tG_ACTION_INFO.mSpeed,
                                                                    tG_ACTION_INFO.mSkillIndex,
                                                                    tG_ACTION_INFO.mTargetObjectSort,
                                                                    tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                    tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
                {
                    if (tCheckMessageState) { }

                    return false;
                }

                // Unlike most branches, the sent action is copied into AvatarInfo.mG_ACTION_INFO
                // and played at once, so the local avatar switches motion without waiting.
                // mJumpPresentSpeed is set to 50 only after the motion has been started.
                AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
                PLAY_MOTION(false, false, true, true, false);
                
                mJumpPresentSpeed = 50.0f;
            }
            else
            {
                // Motions 109 and 110 skip CHECK_ACTION_COMMAND_POSSIBLE, so a jump can start from
                // them even where that check would refuse it.
                if(AvatarInfo.mG_ACTION_INFO.mIndex != 109 && AvatarInfo.mG_ACTION_INFO.mIndex != 110)
                {
                    if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
                }

                // Zones 80 to 85 always refuse a jump start. When messages are on, the player is
                // told that casting is not allowed in this area.
                if (s01GlobalObj.mZONE_NUMBER == 80 || s01GlobalObj.mZONE_NUMBER == 81 || s01GlobalObj.mZONE_NUMBER == 82 ||
                    s01GlobalObj.mZONE_NUMBER == 83 || s01GlobalObj.mZONE_NUMBER == 84 || s01GlobalObj.mZONE_NUMBER == 85)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("시전할 수 없는 지역입니다.");
                    return false;
                }

                // Zone 22 refuses only while mTribeOccupationBattleState is non-zero. In zone 22
                // with a state of 0, the jump proceeds to the next test.
                if (s01GlobalObj.mZONE_NUMBER == 22 && s01GlobalObj.mG_WORLD_INFO.mTribeOccupationBattleState != 0)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("용폭진 진행중에는 시전할 수 없습니다.");
                    return false;
                }

                // Zones 70, 71 and 72 (both ends included) refuse with their own message. The zone
                // tests come before CheckSkillExist, so in these zones the zone message appears
                // even for a skill the avatar does not have.
                if (s01GlobalObj.mZONE_NUMBER >= 70 && s01GlobalObj.mZONE_NUMBER <= 72)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("레이드 진행중에는 시전할 수 없습니다.");
                    return false;
                }

                if (CheckSkillExist(tSkillIndex) == false) return false;
                // Mana is tested against mManaInfo[1] only, with no potion, and only after all the
                // zone tests have passed.
                if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                    return false;
                }

                // Request
                G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

                // A jump start uses motion 51 and takes its facing from the x component of _angle
                // on the main camera's S12_CAMERA_OBJECT, not from the avatar's current facing.
                tG_ACTION_INFO.mIndex = 51;
                tG_ACTION_INFO.mFront = inGameManager.MainCamera.GetComponent<S12_CAMERA_OBJECT>()._angle.x;

                tG_ACTION_INFO.mCoord_1 = new float[3];
                tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mCoord_2 = new float[3];
                tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                // The speed comes from the tribe's run skill at the avatar's grade in that run
                // skill, not from the jump skill. The jump skill's index is still what goes in
                // mSkillIndex.
                tG_ACTION_INFO.mSpeed = s03DataObj.GetRunSpeed(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0]), GetSkillGrade(s03DataObj.GetRunSkillIndex(AvatarInfo.mTribe[0])));
                tG_ACTION_INFO.mSkillIndex = tSkillIndex;

                tG_ACTION_INFO.mTargetObjectSort = 0;
                tG_ACTION_INFO.mTargetObjectServerIndex = 0;
                tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                    tG_ACTION_INFO.mFront,
                                                                    tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                    tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                    tG_ACTION_INFO.mSpeed,
                                                                    tG_ACTION_INFO.mSkillIndex,
                                                                    tG_ACTION_INFO.mTargetObjectSort,
                                                                    tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                    tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
                {
                    if (tCheckMessageState) { }

                    return false;
                }

                // The jump start does not assign or play motion 51 locally. Like the in-place
                // skills, it only drops to 3 + (mWeapon - 1) when CHECK_MOVE_ACTION_STATE holds.
                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                    PLAY_MOTION(false, false, false, false, false);
                }
            }

            // Both jump paths reach this only after their request succeeded; every failure
            // returned earlier.
            return true;
        }

        // CheckLockSkill : 점혈
        if (CheckLockSkill(tSkillIndex) == true)
        {
            // A lock skill needs a target that CHECK_STUN_TARGET_POSSIBLE accepts. It is then sent
            // either as a cast in place or as a move toward the target, depending on range.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;
            if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            int tTargetSort;
            int tTargetIndex;
            int tTargetUniqueNumber;
            // With tCheckPresentTarget, the target is the one already stored in the avatar's
            // current action. Otherwise it is the target held by inGameManager. Both sources give
            // a sort, a server index and a unique number, which stay together through every later
            // call.
            if (tCheckPresentTarget == true)
            {
                tTargetSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                tTargetIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                tTargetUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
            }
            else
            {
                tTargetSort = inGameManager.TargetForActorObjectSort;
                tTargetIndex = inGameManager.TargetForActorObjectIndex;
                tTargetUniqueNumber = inGameManager.TargetForActorObjectUniqNumber;
            }

            // A rejected target fails the cast. A sort of 4 fails silently; any other sort shows
            // the no-target message when messages are on.
            if (inGameManager.CHECK_STUN_TARGET_POSSIBLE(tTargetSort, tTargetIndex, tTargetUniqueNumber) == false)
            {
                if (tTargetSort != 4)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("점혈 가능한 대상이 선택되어있지 않습니다.");
                }
                return false;
            }

            int tClientIndex;
            Vector3 tTargetPos;
            bool tAttackPosibleState;
            // Sort 1 is read from inGameManager.Players, sort 2 from Npcs, and every other sort
            // from Enemys. Each uses the client slot that GET_OBJECT_CLIENT_INDEX returns for the
            // sort, index and unique number.
            if (tTargetSort == 1)
            {
                tClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tTargetPos = inGameManager.Players[tClientIndex].GetCoord1();

                // CHECK_PATH_TEST from the avatar to the target must pass before range is judged.
                // A failed path fails the cast instead of starting a move.
                if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tTargetPos) == false)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                    return false;
                }

                // The target is in range when the attack radius plus the target's own object
                // radius is at least the straight-line distance. Example: radius 3.0 and object
                // radius 0.5 reach 3.5, so a target 3.2 away is in range and one 3.6 away is not.
                if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Players[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                else tAttackPosibleState = false;
            }
            else if (tTargetSort == 2)
            {
                tClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tTargetPos = inGameManager.Npcs[tClientIndex].GetCoord1();

                if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tTargetPos) == false)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                    return false;
                }

                // The NPC case applies the same rule, reading the object radius from the Npcs
                // entry.
                if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Npcs[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                else tAttackPosibleState = false;
            }
            else
            {
                tClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tTargetPos = inGameManager.Enemys[tClientIndex].GetCoord1();

                if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tTargetPos) == false)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                    return false;
                }

                // The final case covers every sort other than 1 and 2, including sort 3, and reads
                // from Enemys.
                if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Enemys[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                else tAttackPosibleState = false;
            }

            // When in range, the skill is cast in place facing the target. When out of range, a
            // move request toward the target is sent instead, and the cast does not happen in this
            // call.
            if (tAttackPosibleState == true)
            {
                // Request
                G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

                tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
                // GET_FRONT_ANGLE starts from the current facing and is given the chosen target,
                // so the request faces that target.
                tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tG_ACTION_INFO.mCoord_1 = new float[3];
                tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mCoord_2 = new float[3];
                tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mSpeed = 0.0f;
                tG_ACTION_INFO.mSkillIndex = tSkillIndex;

                // Unlike the targetless branches, this request carries the target's sort, server
                // index and unique number.
                tG_ACTION_INFO.mTargetObjectSort = tTargetSort;
                tG_ACTION_INFO.mTargetObjectServerIndex = tTargetIndex;
                tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetUniqueNumber;

                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                    tG_ACTION_INFO.mFront,
                                                                    tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                    tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                    tG_ACTION_INFO.mSpeed,
                                                                    tG_ACTION_INFO.mSkillIndex,
                                                                    tG_ACTION_INFO.mTargetObjectSort,
                                                                    tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                    tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
                {
                    if (tCheckMessageState) { }

                    return false;
                }

                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                    PLAY_MOTION(false, false, false, false, false);
                }
            }
            else
            {
                // Request
                G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

                // The move uses motion 7 + (mWeapon - 1), for example motion 8 for mWeapon 2. It
                // still carries the skill index and target, so one request names both the
                // destination and the skill.
                tG_ACTION_INFO.mIndex = 7 + (AvatarInfo.mWeapon - 1);
                tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tG_ACTION_INFO.mCoord_1 = new float[3];
                tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mCoord_2 = new float[3];
                // The destination is the target's position read once, during this call.
                tG_ACTION_INFO.mCoord_2[0] = tTargetPos.x;
                tG_ACTION_INFO.mCoord_2[1] = tTargetPos.y;
                tG_ACTION_INFO.mCoord_2[2] = tTargetPos.z;

                // The move speed is 5.0 scaled by a percentage held in mSkillBuffInfo[8, 0]. A
                // value of 20 gives 5.0 × 1.2 = 6.0, and a value of 0 leaves 5.0.
                tG_ACTION_INFO.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                tG_ACTION_INFO.mSkillIndex = tSkillIndex;

                tG_ACTION_INFO.mTargetObjectSort = tTargetSort;
                tG_ACTION_INFO.mTargetObjectServerIndex = tTargetIndex;
                tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetUniqueNumber;

                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                    tG_ACTION_INFO.mFront,
                                                                    tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                    tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                    tG_ACTION_INFO.mSpeed,
                                                                    tG_ACTION_INFO.mSkillIndex,
                                                                    tG_ACTION_INFO.mTargetObjectSort,
                                                                    tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                    tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
                {
                    if (tCheckMessageState) { }

                    return false;
                }

                // The move is copied into AvatarInfo.mG_ACTION_INFO and played immediately, so the
                // local avatar starts it without waiting. s01GlobalObj.mAUTO_MOVE_STATE is then
                // cleared.
                AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
                PLAY_MOTION(false, false, true, false, false);

                // 자동 움직임 종료
                if (ClientIndex == 0)
                    s01GlobalObj.mAUTO_MOVE_STATE = false;
            }            

            return true;
        }

        // CheckFreeSkill : 혈자리 풀기
        if (CheckFreeSkill(tSkillIndex) == true)
        {
            // A free skill picks its own target. The caller's selection and tCheckPresentTarget
            // are ignored, and the nearest eligible player within range is chosen, or failing that
            // the nearest eligible enemy.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;

            if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            // A tTargetSort of 0 means nothing has been found yet, and -1 marks the index, unique
            // number and slot as unset.
            int tTargetSort = 0;
            int tTargetIndex = -1;
            int tTargetUniqueNumber = -1;
            int tPlayerClientIndex = -1;
            float tTargetDistance = 0.0f;
            float tTargetDistConvert;

            int tLoop;
            // All 300 player slots are scanned. The scan skips the avatar's own slot, invalid or
            // dead players, and any player whose current motion is neither 32 nor 106.
            for (tLoop = 0; tLoop < 300; tLoop++)
            {
                if (tLoop == ClientIndex) continue;
                if (inGameManager.Players[tLoop].mValidState == false) continue;
                if (inGameManager.Players[tLoop].AvatarInfo.mLifeInfo[1] <= 0) continue;
                if (inGameManager.Players[tLoop].AvatarInfo.mG_ACTION_INFO.mIndex != 32 && inGameManager.Players[tLoop].AvatarInfo.mG_ACTION_INFO.mIndex != 106) continue;

                tTargetDistConvert = Vector3.Distance(GetCoord1(), inGameManager.Players[tLoop].GetCoord1());

                // Range uses the same radius-plus-object-radius rule as the lock branch.
                // Out-of-range players are dropped before the costlier path test.
                if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Players[tLoop].GetObjectRadius() < tTargetDistConvert) continue;

                // 동행 패킹
                if (AvatarInfo.mCommunityObjectInfo[0] == 3)
                {
                    // When mCommunityObjectInfo[0] is 3, only the player whose ObjectIndex and
                    // UniqueNumber equal mCommunityObjectInfo[2] and [3] qualifies, and distance
                    // does not compete. If that player fails any test, no other player is taken.
                    if (inGameManager.Players[tLoop].ObjectIndex != AvatarInfo.mCommunityObjectInfo[2] || inGameManager.Players[tLoop].UniqueNumber != AvatarInfo.mCommunityObjectInfo[3]) continue;
                    if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), inGameManager.Players[tLoop].GetCoord1()) == false) continue;

                    tTargetDistance = tTargetDistConvert;
                    tTargetSort = 1;
                    tTargetIndex = inGameManager.Players[tLoop].ObjectIndex;
                    tTargetUniqueNumber = inGameManager.Players[tLoop].UniqueNumber;

                    tPlayerClientIndex = tLoop;
                }
                else
                {
                    if (tTargetSort != 0)
                    {
                        // Otherwise the nearest player wins. A candidate farther than the current
                        // best is dropped before the path test. An equally near one gets past this
                        // test but is not taken below, so ties keep the earlier slot. Example:
                        // players at 2.0 and 1.5 give the one at 1.5, and two at 2.0 keep the
                        // lower slot.
                        if (tTargetDistance < tTargetDistConvert) continue;
                    }

                    if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), inGameManager.Players[tLoop].GetCoord1()) == false) continue;

                    if (tTargetSort == 0)
                    {
                        tTargetDistance = tTargetDistConvert;
                        tTargetSort = 1;
                        tTargetIndex = inGameManager.Players[tLoop].ObjectIndex;
                        tTargetUniqueNumber = inGameManager.Players[tLoop].UniqueNumber;

                        tPlayerClientIndex = tLoop;
                    }
                    else if (tTargetDistConvert < tTargetDistance)
                    {
                        tTargetDistance = tTargetDistConvert;
                        tTargetSort = 1;
                        tTargetIndex = inGameManager.Players[tLoop].ObjectIndex;
                        tTargetUniqueNumber = inGameManager.Players[tLoop].UniqueNumber;

                        tPlayerClientIndex = tLoop;
                    }                    
                }
            }

            // Enemies are scanned only when no player was found, and never while
            // mCommunityObjectInfo[0] is 3. Only valid, living enemies whose current motion is 9
            // qualify.
            if (tTargetSort == 0)
            {
                for (tLoop = 0; tLoop < 300; tLoop++)
                {
                    if (AvatarInfo.mCommunityObjectInfo[0] == 3) continue;
                    if (inGameManager.Enemys[tLoop].mValidState == false) continue;
                    if (inGameManager.Enemys[tLoop].MonsterInfo.mLifeInfo[1] <= 0) continue;
                    if (inGameManager.Enemys[tLoop].MonsterInfo.mG_ACTION_INFO.mIndex != 9) continue;

                    tTargetDistConvert = Vector3.Distance(GetCoord1(), inGameManager.Enemys[tLoop].GetCoord1());

                    // The enemy scan uses the same range test, the same nearest-first rule and the
                    // same tie handling as the player scan.
                    if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Enemys[tLoop].GetObjectRadius() < tTargetDistConvert) continue;

                    if (tTargetSort != 0)
                    {
                        if (tTargetDistance < tTargetDistConvert) continue;
                    }

                    if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), inGameManager.Enemys[tLoop].GetCoord1()) == false) continue;

                    if (tTargetSort == 0)
                    {
                        tTargetDistance = tTargetDistConvert;
                        // Enemies are recorded with sort 3 and players with sort 1, so the request
                        // below tells the two apart by sort alone.
                        tTargetSort = 3;
                        tTargetIndex = inGameManager.Enemys[tLoop].ObjectIndex;
                        tTargetUniqueNumber = inGameManager.Enemys[tLoop].UniqueNumber;

                        tPlayerClientIndex = tLoop;
                    }
                    else if (tTargetDistConvert < tTargetDistance)
                    {
                        tTargetDistance = tTargetDistConvert;
                        tTargetSort = 3;
                        tTargetIndex = inGameManager.Enemys[tLoop].ObjectIndex;
                        tTargetUniqueNumber = inGameManager.Enemys[tLoop].UniqueNumber;

                        tPlayerClientIndex = tLoop;
                    }
                }
            }

            // If neither scan found a candidate, the cast fails, with the no-target message when
            // messages are on.
            if (tTargetSort == 0)
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("해혈 가능한 대상이 없습니다.");
                return false;
            }

            // Request
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
            // The facing is turned toward whichever player or enemy the scans chose, while the
            // action itself is sent in place with speed 0.
            tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetSort, tTargetIndex, tTargetUniqueNumber);

            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0.0f;
            tG_ACTION_INFO.mSkillIndex = tSkillIndex;

            tG_ACTION_INFO.mTargetObjectSort = tTargetSort;
            tG_ACTION_INFO.mTargetObjectServerIndex = tTargetIndex;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetUniqueNumber;

            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                tG_ACTION_INFO.mFront,
                                                                tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                tG_ACTION_INFO.mSpeed,
                                                                tG_ACTION_INFO.mSkillIndex,
                                                                tG_ACTION_INFO.mTargetObjectSort,
                                                                tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                if (tCheckMessageState) { }

                return false;
            }

            if (CHECK_MOVE_ACTION_STATE())
            {
                AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                PLAY_MOTION(false, false, false, false, false);
            }

            return true;
        }

        // CheckAttackSkill
        if (CheckAttackSkill(tSkillIndex) == true)
        {
            // Attack skills follow the lock-skill pattern with three differences. A potion can
            // cover a mana shortfall, CHECK_ATTACK_TARGET_POSSIBLE is used with a final argument
            // of 0, and the skills from GetAttack03SkillIndex and GetAttack08SkillIndex use their
            // own range rule.
            if (CHECK_ACTION_COMMAND_POSSIBLE(true) == false) return false;
            if (CheckSkillExist(tSkillIndex) == false) return false;

            // As in the buff branches, mManaInfo[0] must cover the cost before mManaInfo[1] and
            // the potion path are considered.
            if (AvatarInfo.mManaInfo[0] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                return false;
            }

            // 공력소모
            if (AvatarInfo.mManaInfo[1] < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
            {
                int tUmSlotIndex = GetUseManaPotionSlotIndex();
                if (tUmSlotIndex != -1)
                {
                    if (S02_NETWORK_OBJECT.Instance.T_USE_ITEM_HOTKEY(tUmSlotIndex + 1) == false)
                    {
                        if (tCheckMessageState) { }
                        return false;
                    }

                    // Audio
                    s01GlobalObj.PLAY_UI_EFFECT_SOUND(89);

                    // The cost is computed again from the same skill and grade and compared with
                    // GetNextManaSize for the slot whose potion was just requested.
                    if (GetNextManaSize(tUmSlotIndex) < s03DataObj.GetManaSize(tSkillIndex, GetSkillGrade(tSkillIndex)))
                    {
                        if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                        return false;
                    }
                }
                else
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공력이 부족하여 시전할 수 없습니다.");
                    return false;
                }
            }

            int tTargetSort;
            int tTargetIndex;
            int tTargetUniqueNumber;
            // The target source follows tCheckPresentTarget exactly as in the lock branch, and
            // that same flag later also picks the range factor for the two special skills.
            if (tCheckPresentTarget == true)
            {
                tTargetSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
                tTargetIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
                tTargetUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
            }
            else
            {
                tTargetSort = inGameManager.TargetForActorObjectSort;
                tTargetIndex = inGameManager.TargetForActorObjectIndex;
                tTargetUniqueNumber = inGameManager.TargetForActorObjectUniqNumber;
            }            

            if (inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(tTargetSort, tTargetIndex, tTargetUniqueNumber, 0) == false)
            {
                // As with lock skills, a sort of 4 fails without a message.
                if (tTargetSort != 4)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("공격 가능한 대상이 선택되어있지 않습니다.");
                }
                return false;
            }

            int tClientIndex;
            Vector3 tTargetPos;
            bool tAttackPosibleState;
            if (tTargetSort == 1)
            {
                tClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tTargetPos = inGameManager.Players[tClientIndex].GetCoord1();
                if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tTargetPos) == false)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                    return false;
                }

                // For the avatar's Attack03 and Attack08 skills (looked up by tribe and weapon),
                // the radius is scaled: 0.7 when the target comes from the current action and 1.0
                // when it comes from inGameManager. Example: radius 10 and object radius 1 give
                // 8.0 or 11.0, so at a distance of 9 the first is out of range and the second in
                // range.
                if (tSkillIndex != s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && tSkillIndex != s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                {
                    if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Players[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                    else tAttackPosibleState = false;
                }
                else
                {
                    // 구인시전 무공들(구인3, 구인8)
                    if (tCheckPresentTarget == true)
                    {
                        if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 0.7f) + inGameManager.Players[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                        else tAttackPosibleState = false;
                    }
                    else
                    {
                        if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 1.0f) + inGameManager.Players[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                        else tAttackPosibleState = false;
                    }
                }
            }
            else if (tTargetSort == 2)
            {
                tClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tTargetPos = inGameManager.Npcs[tClientIndex].GetCoord1();
                if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tTargetPos) == false)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                    return false;
                }

                // NPC targets use the same split, so out of range these two skills still fall
                // through to a move request.
                if (tSkillIndex != s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && tSkillIndex != s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                {
                    if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Npcs[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                    else tAttackPosibleState = false;
                }
                else
                {
                    // 구인시전 무공들(구인3, 구인8)
                    if (tCheckPresentTarget == true)
                    {
                        if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 0.7f) + inGameManager.Npcs[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                        else tAttackPosibleState = false;
                    }
                    else
                    {
                        if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 1.0f) + inGameManager.Npcs[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                        else tAttackPosibleState = false;
                    }
                }                
            }
            else
            {
                tClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tTargetPos = inGameManager.Enemys[tClientIndex].GetCoord1();
                if (S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tTargetPos) == false)
                {
                    if (tCheckMessageState) s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                    return false;
                }

                if (tSkillIndex != s03DataObj.GetAttack03SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon) && tSkillIndex != s03DataObj.GetAttack08SkillIndex(AvatarInfo.mTribe[0], AvatarInfo.mWeapon))
                {
                    if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) + inGameManager.Enemys[tClientIndex].GetObjectRadius() >= Vector3.Distance(GetCoord1(), tTargetPos)) tAttackPosibleState = true;
                    else tAttackPosibleState = false;
                }
                else
                {
                    // 구인시전 무공들(구인3, 구인8)
                    if (tCheckPresentTarget == true)
                    {
                        // Against enemies, these two skills never start a move. Out of range, the
                        // method returns false at once and silently instead of setting
                        // tAttackPosibleState to false.
                        if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 0.7f) + inGameManager.Enemys[tClientIndex].GetObjectRadius() < Vector3.Distance(GetCoord1(), tTargetPos)) return false;
                    }
                    else
                    {
                        if ((s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex) * 1.0f) + inGameManager.Enemys[tClientIndex].GetObjectRadius() < Vector3.Distance(GetCoord1(), tTargetPos)) return false;
                    }

                    // These two skills must also pass REGION_ATTACK_POSSIBLE_FOR_AUTO_HUNT with
                    // the unscaled radius and tLimitAttackObjectNum. A false result fails
                    // silently.
                    if (REGION_ATTACK_POSSIBLE_FOR_AUTO_HUNT(s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, tSkillIndex), tLimitAttackObjectNum) == false) return false;

                    tAttackPosibleState = true;
                }
            }             

            // From here the attack branch sends and plays exactly as the lock branch does: a cast
            // in place when in range, or a move toward tTargetPos at the buffed speed.
            if (tAttackPosibleState == true)
            {
                // Request
                G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

                tG_ACTION_INFO.mIndex = GetSkillMotionIndex(tSkillIndex);
                tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tG_ACTION_INFO.mCoord_1 = new float[3];
                tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mCoord_2 = new float[3];
                tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mSpeed = 0.0f;
                tG_ACTION_INFO.mSkillIndex = tSkillIndex;

                tG_ACTION_INFO.mTargetObjectSort = tTargetSort;
                tG_ACTION_INFO.mTargetObjectServerIndex = tTargetIndex;
                tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetUniqueNumber;

                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                    tG_ACTION_INFO.mFront,
                                                                    tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                    tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                    tG_ACTION_INFO.mSpeed,
                                                                    tG_ACTION_INFO.mSkillIndex,
                                                                    tG_ACTION_INFO.mTargetObjectSort,
                                                                    tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                    tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
                {
                    if (tCheckMessageState) { }

                    return false;
                }

                if (CHECK_MOVE_ACTION_STATE())
                {
                    AvatarInfo.mG_ACTION_INFO.mIndex = 3 + (AvatarInfo.mWeapon - 1);
                    PLAY_MOTION(false, false, false, false, false);
                }
            }
            else
            {
                // Request
                G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

                tG_ACTION_INFO.mIndex = 7 + (AvatarInfo.mWeapon - 1);
                tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetSort, tTargetIndex, tTargetUniqueNumber);

                tG_ACTION_INFO.mCoord_1 = new float[3];
                tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
                tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
                tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

                tG_ACTION_INFO.mCoord_2 = new float[3];
                tG_ACTION_INFO.mCoord_2[0] = tTargetPos.x;
                tG_ACTION_INFO.mCoord_2[1] = tTargetPos.y;
                tG_ACTION_INFO.mCoord_2[2] = tTargetPos.z;

                tG_ACTION_INFO.mSpeed = 5.0f * (1.0f + AvatarInfo.mSkillBuffInfo[8, 0] * 0.01f);
                tG_ACTION_INFO.mSkillIndex = tSkillIndex;

                tG_ACTION_INFO.mTargetObjectSort = tTargetSort;
                tG_ACTION_INFO.mTargetObjectServerIndex = tTargetIndex;
                tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetUniqueNumber;

                if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex,
                                                                    tG_ACTION_INFO.mFront,
                                                                    tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2],
                                                                    tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2],
                                                                    tG_ACTION_INFO.mSpeed,
                                                                    tG_ACTION_INFO.mSkillIndex,
                                                                    tG_ACTION_INFO.mTargetObjectSort,
                                                                    tG_ACTION_INFO.mTargetObjectServerIndex,
                                                                    tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
                {
                    if (tCheckMessageState) { }

                    return false;
                }

                // As in the lock branch, the move is applied locally and played before auto
                // movement is cleared, and only after the request succeeded.
                AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
                PLAY_MOTION(false, false, true, false, false);

                // 자동 움직임 종료
                if (ClientIndex == 0)
                    s01GlobalObj.mAUTO_MOVE_STATE = false;

            }

            return true;
        }
        
        // A skill index that matches no branch is refused silently, whatever tCheckMessageState
        // says.
        return false;
    } // DO_SKILL
} // PlayerActor
