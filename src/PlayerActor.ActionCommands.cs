/*
 * Gates, aims and sends the local player's actions. Every command method first requires
 * ClientIndex 0 and HP above 0, then asks CHECK_ACTION_COMMAND_POSSIBLE whether the current action
 * index allows a new command. It then builds a fresh G_ACTION_INFO from AvatarInfo's current
 * coordinates and facing and sends it through S02_NETWORK_OBJECT.T_G_ACTION_INFO_1. Local state
 * changes only after a successful send: the new action is assigned and its motion played, or, when
 * CHECK_MOVE_ACTION_STATE reports a moving state, the weapon's standing motion is forced.
 * GET_FRONT_ANGLE turns this object's transform toward a target to derive a yaw, and the two check
 * methods read shared game tables without sending anything.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

//====================================================================================
// PlayerActor 에서만 사용하는 FUNCTION 들을 기재한다.
//====================================================================================

public partial class PlayerActor : MonoBehaviour
{
    /// <summary>
    /// Returns true only when the current action index is in a fixed allow-list. A ClientIndex
    /// other than 0 or HP at or below 0 always gives false, and so does any index not listed, 0
    /// included. tCheckDoSkill adds 16–18, 20–22 and 24–26 to the list. DO_NORMAL_ATTACK passes
    /// false, so it is refused from those states, while the jump, sit and emote commands pass true
    /// and are allowed.
    /// </summary>
    public bool CHECK_ACTION_COMMAND_POSSIBLE(bool tCheckDoSkill)
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 2) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 3) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 4) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 5) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 6) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 7) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 8) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 9) return true;

        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 16) return true;
        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 17) return true;
        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 18) return true;

        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 20) return true;
        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 21) return true;
        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 22) return true;

        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 24) return true;
        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 25) return true;
        if (tCheckDoSkill && AvatarInfo.mG_ACTION_INFO.mIndex == 26) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 28) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 29) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 30) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 35) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 43) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 49) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 50) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 55) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 59) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 99) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 100) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 101) return true;

        return false;
    }

    /// <summary>
    /// Reports whether the current action index is one of 6–9, 50, 104, 108 or 110, under the same
    /// ClientIndex and HP guards. The command methods call it after a successful send to decide
    /// whether to overwrite the local action with the standing index. Of these indices, only 6–9
    /// and 50 can also pass CHECK_ACTION_COMMAND_POSSIBLE.
    /// </summary>
    public bool CHECK_MOVE_ACTION_STATE()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 6) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 7) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 8) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 9) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 50) return true;

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 104) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 108) return true;
        if (AvatarInfo.mG_ACTION_INFO.mIndex == 110) return true;

        return false;
    }

    /// <summary>
    /// Finds the target by sort, server index and unique number with a linear scan of the matching
    /// inGameManager array, skipping slots whose mValidState is false. Players and enemies have 300
    /// slots; NPCs and items have 100. tPostFront is returned unchanged when the sort is unknown,
    /// when no slot matches, or when the target shares this actor's x and z. Otherwise the yaw is
    /// read from the transform itself, so the game object is moved to GetCoord1() and turned toward
    /// the target as a side effect.
    /// </summary>
    public float GET_FRONT_ANGLE(float tPostFront, int tObjectSort, int tObjectServerIndex, int tObjectUniqueNumber)
    {
        int tObjectClientIndex;

        Vector3 tDestCoord;
        var tTransform = gameObject.transform;
        if (tObjectSort == (int)ACTOR_SORT.PLAYER)
        {
            // The loop index outlives the loop: a break leaves it on the matching slot, and
            // running off the end leaves it at 300, which is the not-found test just after.
            for (tObjectClientIndex = 0; tObjectClientIndex < 300; tObjectClientIndex++)
            {
                if (inGameManager.Players[tObjectClientIndex].mValidState == false) continue;
                if (tObjectServerIndex == inGameManager.Players[tObjectClientIndex].ObjectIndex && tObjectUniqueNumber == inGameManager.Players[tObjectClientIndex].UniqueNumber)
                {
                    break;
                }
            }
            if (tObjectClientIndex == 300) return tPostFront;
            tDestCoord = inGameManager.Players[tObjectClientIndex].GetCoord1();
        }
        else if (tObjectSort == (int)ACTOR_SORT.NPC)
        {
            for (tObjectClientIndex = 0; tObjectClientIndex < 100; tObjectClientIndex++)
            {
                if (inGameManager.Npcs[tObjectClientIndex].mValidState == false) continue;
                if (tObjectServerIndex == inGameManager.Npcs[tObjectClientIndex].ObjectIndex && tObjectUniqueNumber == inGameManager.Npcs[tObjectClientIndex].UniqueNumber)
                {
                    break;
                }
            }
            if (tObjectClientIndex == 100) return tPostFront;
            tDestCoord = inGameManager.Npcs[tObjectClientIndex].GetCoord1();
        }
        else if (tObjectSort == (int)ACTOR_SORT.ENEMY)
        {
            for (tObjectClientIndex = 0; tObjectClientIndex < 300; tObjectClientIndex++)
            {
                if (inGameManager.Enemys[tObjectClientIndex].mValidState == false) continue;
                if (tObjectServerIndex == inGameManager.Enemys[tObjectClientIndex].ObjectIndex && tObjectUniqueNumber == inGameManager.Enemys[tObjectClientIndex].UniqueNumber)
                {
                    break;
                }
            }
            if (tObjectClientIndex == 300) return tPostFront;
            tDestCoord = inGameManager.Enemys[tObjectClientIndex].GetCoord1();
        }
        else if (tObjectSort == (int)ACTOR_SORT.ITEM)
        {
            for (tObjectClientIndex = 0; tObjectClientIndex < 100; tObjectClientIndex++)
            {
                if (inGameManager.Items[tObjectClientIndex].mValidState == false) continue;
                if (tObjectServerIndex == inGameManager.Items[tObjectClientIndex].ObjectIndex && tObjectUniqueNumber == inGameManager.Items[tObjectClientIndex].UniqueNumber)
                {
                    break;
                }
            }
            if (tObjectClientIndex == 100) return tPostFront;
            tDestCoord = inGameManager.Items[tObjectClientIndex].GetCoord1();
        }
        else return tPostFront;

        // The transform must sit at the actor's coordinate first, because the direction below is
        // measured from transform.position.
        tTransform.position = GetCoord1();

        // Only x and z are compared. A target straight above or below would give a vertical
        // forward vector with no usable heading, so the previous angle is kept.
        if (tDestCoord.x != tTransform.position.x || tDestCoord.z != tTransform.position.z)
        {
            // Setting forward rotates the transform. A height difference tilts it, but
            // eulerAngles.y still holds the heading.
            tTransform.forward = (tDestCoord - tTransform.position).normalized;
        }
        else
        {
            return tPostFront;
        }
        // Example: a target one unit along +z gives 0, along +x gives 90 and along -x gives 270,
        // since Unity reports euler angles in the 0–360 range.
        return tTransform.eulerAngles.y;
    }

    /// <summary>
    /// Does the same aiming as the overload above, but with a world position given directly, so
    /// there is no lookup and no not-found case. It also moves and turns this object's transform.
    /// </summary>
    public float GET_FRONT_ANGLE(float tPostFront, Vector3 tDestCoord)
    {
        var tTransform = gameObject.transform;

        tTransform.position = GetCoord1();

        if (tDestCoord.x != tTransform.position.x || tDestCoord.z != tTransform.position.z)
        {
            tTransform.forward = (tDestCoord - tTransform.position).normalized;
        }
        else
        {
            return tPostFront;
        }
        return tTransform.eulerAngles.y;
    }

    /// <summary>
    /// Counts valid, living enemies within tAttackRadius plus the enemy's own radius of this actor.
    /// It returns true when that count reaches tLimitAttackObjectNum. Distance is Vector3.Distance,
    /// so a height difference counts as well.
    /// </summary>
    public bool REGION_ATTACK_POSSIBLE_FOR_AUTO_HUNT(float tAttackRadius, int tLimitAttackObjectNum)
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        int tObjectClientIndex;
        int tPossibleObjectNum = 0;
        for (tObjectClientIndex = 0; tObjectClientIndex < 300; tObjectClientIndex++)
        {
            // 거래 모드인 경우에는 공격하지 않게한다.
            if (AvatarInfo.mCommunityObjectInfo[0] == (int)CO_SORT.TRADE)
            {
                // In trade mode every slot is skipped, so the count stays 0 and the result is true
                // only when tLimitAttackObjectNum is 0 or less.
                continue;
            }

            if (inGameManager.Enemys[tObjectClientIndex].mValidState == false)
            {
                continue;
            }

            if (inGameManager.Enemys[tObjectClientIndex].MonsterInfo.mLifeInfo[(int)LF.HP] <= 0)
            {
                continue;
            }

            // While mOutlawState is 0, guard monsters are left out unless their main type is 10.
            // With any other outlaw state they are counted like other enemies.
            if (AvatarInfo.mOutlawState == 0 && s03DataObj.GetMonsterMainType(inGameManager.Enemys[tObjectClientIndex].MonsterInfo.mIndex) != 10 && s03DataObj.CHECK_GUARD_MONSTER(inGameManager.Enemys[tObjectClientIndex].MonsterInfo.mIndex) == true)
            {
                continue;
            }

            var tTargetDist = Vector3.Distance(GetCoord1(), inGameManager.Enemys[tObjectClientIndex].GetCoord1());
            // Example: an attack radius of 3 and an enemy radius of 0.5 give a reach of 3.5. An
            // enemy at 3.4 is counted, one at 3.6 is skipped, and one at exactly 3.5 is still
            // counted.
            if (tAttackRadius + inGameManager.Enemys[tObjectClientIndex].GetObjectRadius() < tTargetDist)
            {
                continue;
            }

            tPossibleObjectNum++;
        }
        // The limit is a minimum: with a limit of 2, one enemy in range gives false and two or
        // more give true.
        if (tPossibleObjectNum < tLimitAttackObjectNum)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks the current avatar in s01GlobalObj.mG_AVATAR_INFO, selected by
    /// UtilitySetting.CURR_AVATAR_INDEX, not this actor's AvatarInfo. Nothing is changed; it only
    /// answers whether the item could be added.
    /// </summary>
    public bool CHECK_INVENTORY_SPACE(ITEM_FACTOR tITEM_FACTOR)
    {
        // Item index 1 is handled as silver money rather than as a slot item, and the new total
        // must land between 1 and 2000000000 inclusive. Example: 1999999990 held plus 20 gives
        // 2000000010, so the result is false; 0 held plus 0 gives 0, also false.
        if (tITEM_FACTOR.mIndex == 1)
        {
            if (s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney + tITEM_FACTOR.mDuplication >= 1
                && s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney + tITEM_FACTOR.mDuplication <= 2000000000)
            {
                return true;
            }

            return false;
        }

        int tMyItemSlotNum;
        int tClientDBDataIndex;
        // An equipment item never stacks, so it needs a slot whose mIndex is 0. Only the first
        // mInventoryInfoSize slots are scanned.
        if (s03DataObj.CHECK_EQUIP_ITEM_INDEX(tITEM_FACTOR.mIndex) == true)
        {
            for (tMyItemSlotNum = 0; tMyItemSlotNum < s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize; tMyItemSlotNum++)
            {
                tClientDBDataIndex = (int)s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[tMyItemSlotNum].mIndex;

                if (tClientDBDataIndex == 0)
                {
                    return true;
                }
            }
        }
        else
        {
            // Other items first try to stack onto a slot with the same index, where the combined
            // count must be 2 to 999. Example: 990 held plus 10 gives 1000, so that slot is passed
            // over and the scan goes on.
            for (tMyItemSlotNum = 0; tMyItemSlotNum < s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize; tMyItemSlotNum++)
            {
                tClientDBDataIndex = (int)s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[tMyItemSlotNum].mIndex;

                if (tClientDBDataIndex == tITEM_FACTOR.mIndex &&
                    s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[tMyItemSlotNum].mDuplication + tITEM_FACTOR.mDuplication >= 2 &&
                    s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[tMyItemSlotNum].mDuplication + tITEM_FACTOR.mDuplication <= 999)
                {
                    return true;
                }
            }

            // If no stack fits, any empty slot (mIndex 0) will do, just as for equipment.
            for (tMyItemSlotNum = 0; tMyItemSlotNum < s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize; tMyItemSlotNum++)
            {
                tClientDBDataIndex = (int)s01GlobalObj.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[tMyItemSlotNum].mIndex;

                if (tClientDBDataIndex == 0)
                {
                    return true;
                }
            }
        }

        // Reached when every scanned slot is taken and no stack can take the amount.
        return false;
    }

    /// <summary>
    /// Sends a basic attack on the chosen target and returns true only when the server call
    /// succeeds. tCheckPresentTarget takes the target from the actor's current action instead of
    /// the inGameManager selection, and tCheckMessageState decides whether refusal messages are
    /// shown. A target out of reach produces a move-and-attack action that is also assigned
    /// locally. A target in reach produces an in-place attack that is sent without being written to
    /// AvatarInfo.
    /// </summary>
    public bool DO_NORMAL_ATTACK(bool tCheckMessageState, bool tCheckPresentTarget)
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        // 00. 명령 가능한 상태인지 체크한다.
        if (!CHECK_ACTION_COMMAND_POSSIBLE(false))
        {
            // 명령 실패에 따른 로직을 실행할 필요가 없으므로 return 만 한다.
            return false;
        }

        // 01. 타겟 정보를 얻는다.
        int tTargetObjectSort;
        int tTargetObjectServerIndex;
        int tTargetObjectUniqueNumber;
        // Both sources supply the same three values (sort, server index, unique number), and
        // everything below uses only these copies.
        if (tCheckPresentTarget)
        {
            tTargetObjectSort = AvatarInfo.mG_ACTION_INFO.mTargetObjectSort;
            tTargetObjectServerIndex = AvatarInfo.mG_ACTION_INFO.mTargetObjectServerIndex;
            tTargetObjectUniqueNumber = AvatarInfo.mG_ACTION_INFO.mTargetObjectUniqueNumber;
        }
        else
        {
            tTargetObjectSort = inGameManager.TargetForActorObjectSort;
            tTargetObjectServerIndex = inGameManager.TargetForActorObjectIndex;
            tTargetObjectUniqueNumber = inGameManager.TargetForActorObjectUniqNumber;
        }

        // The last argument is passed as 0. When the check fails, item targets are refused without
        // a message, while other sorts show one if tCheckMessageState is set.
        if (!inGameManager.CHECK_ATTACK_TARGET_POSSIBLE(tTargetObjectSort, tTargetObjectServerIndex, tTargetObjectUniqueNumber, 0))
        {
            if (tTargetObjectSort != (int)ACTOR_SORT.ITEM && tCheckMessageState)
            {
                s01GlobalObj.SHOW_MESSAGE_1("공격 가능한 대상이 선택되어있지 않습니다.");
            }

            return false;
        }

        int tObjectClientIndex;
        Vector3 tDestCoord;
        bool tCheckAttackAction;
        // Each branch resolves the target slot through GET_OBJECT_CLIENT_INDEX, refuses when
        // CHECK_PATH_TEST fails between this actor and the target, then compares the distance with
        // weapon reach. Any sort other than player or NPC reads the Enemys array.
        if (tTargetObjectSort == (int)ACTOR_SORT.PLAYER)
        {
            tObjectClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetObjectSort, tTargetObjectServerIndex, tTargetObjectUniqueNumber);
            tDestCoord = inGameManager.Players[tObjectClientIndex].GetCoord1();

            if (!S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tDestCoord))
            {
                if (tCheckMessageState)
                {
                    s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                }

                return false;
            }

            // tCheckAttackAction is true when the target is out of reach, which selects the moving
            // attack below. Example: an attack radius of 2 plus a target radius of 1 gives 3. At a
            // distance of 4 the flag is true and the actor runs in; at 2.5 it is false and the
            // attack is made in place.
            if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0) + inGameManager.Players[tObjectClientIndex].GetObjectRadius() < Vector3.Distance(GetCoord1(), tDestCoord))
            {
                tCheckAttackAction = true;
            }
            else
            {
                tCheckAttackAction = false;
            }
        }
        else if (tTargetObjectSort == (int)ACTOR_SORT.NPC)
        {
            tObjectClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetObjectSort, tTargetObjectServerIndex, tTargetObjectUniqueNumber);
            tDestCoord = inGameManager.Npcs[tObjectClientIndex].GetCoord1();

            if (!S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tDestCoord))
            {
                if (tCheckMessageState)
                {
                    s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                }

                return false;
            }

            if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0) + inGameManager.Npcs[tObjectClientIndex].GetObjectRadius() < Vector3.Distance(GetCoord1(), tDestCoord))
            {
                tCheckAttackAction = true;
            }
            else
            {
                tCheckAttackAction = false;
            }
        }
        else
        {
            tObjectClientIndex = inGameManager.GET_OBJECT_CLIENT_INDEX(tTargetObjectSort, tTargetObjectServerIndex, tTargetObjectUniqueNumber);
            tDestCoord = inGameManager.Enemys[tObjectClientIndex].GetCoord1();

            if (!S04_UTILITY_OBJECT.Instance.CHECK_PATH_TEST(GetCoord1(), tDestCoord))
            {
                if (tCheckMessageState)
                {
                    s01GlobalObj.SHOW_MESSAGE_1("접근할 수 없는 상황입니다.");
                }

                return false;
            }

            if (s03DataObj.GetAttackRadius(AvatarInfo.mTribe[0], AvatarInfo.mWeapon, 0) + inGameManager.Enemys[tObjectClientIndex].GetObjectRadius() < Vector3.Distance(GetCoord1(), tDestCoord))
            {
                tCheckAttackAction = true;
            }
            else
            {
                tCheckAttackAction = false;
            }
        }

        // 03. 액터 상태와 플레이어 명령을 조합하여, 액터에게 지시할 명령을 결정한다.
        if (tCheckAttackAction == false)
        {
            // In-reach case: the action keeps the actor where it is, so mCoord_2 repeats mCoord_1
            // and speed is 0.
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            // 타겟과 거리가 가까운 상태에서 공격 명령을 내린 경우

            int tNum;
            // An mWeapon of 1 picks the melee variants, 2 the bow variants, and every other value
            // the wand variants.
            if (AvatarInfo.mWeapon == 1)
            {
                // Random.Range with int arguments excludes the upper bound, so tNum is 1, 2 or 3
                // and each of the three variants has an equal chance.
                tNum = UnityEngine.Random.Range(1, 4);
                if (tNum == 1)
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_1_FOR_MELEE;
                }
                else if (tNum == 2)
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_2_FOR_MELEE;
                }
                else
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_3_FOR_MELEE;
                }

            }
            else if (AvatarInfo.mWeapon == 2)
            {
                tNum = UnityEngine.Random.Range(1, 4);
                if (tNum == 1)
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_1_FOR_BOW;
                }
                else if (tNum == 2)
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_2_FOR_BOW;
                }
                else
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_3_FOR_BOW;
                }
            }
            else
            {
                tNum = UnityEngine.Random.Range(1, 4);
                if (tNum == 1)
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_1_FOR_WAND;
                }
                else if (tNum == 2)
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_2_FOR_WAND;
                }
                else
                {
                    tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_MOVE_ATTACK_3_FOR_WAND;
                }
            }

            // 타겟 방향으로 설정한다.


            tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetObjectSort, tTargetObjectServerIndex, tTargetObjectUniqueNumber);

            // The facing set just above came from GET_FRONT_ANGLE, which turned this object's
            // transform even if the send later fails. mCoord_1 is a fresh array filled element by
            // element, so it shares no storage with AvatarInfo's action.
            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mSpeed = 0;
            tG_ACTION_INFO.mSkillIndex = 0;

            // These are the same three target values that passed CHECK_ATTACK_TARGET_POSSIBLE.
            tG_ACTION_INFO.mTargetObjectSort = tTargetObjectSort;
            tG_ACTION_INFO.mTargetObjectServerIndex = tTargetObjectServerIndex;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetObjectUniqueNumber;

            // 서버에게 Action 을 전달한다.
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                // A failed send leaves AvatarInfo and the motion untouched.
                return false;
            }

            // 이동 + 제자리 공격 후, 제자리 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
            if (CHECK_MOVE_ACTION_STATE() == true)
            {
                // 액터 애니메이션에 대한 강제 실행
                AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
                // The in-place attack is not written into AvatarInfo here. Only a moving actor has
                // its action replaced with READY_STAND offset by mWeapon - 1 and that motion
                // played. Weapon 1 gives READY_STAND itself, and weapon 2 gives the next SG_SORT
                // value.
                PLAY_MOTION(false, false, false, false, false);
            }
        }
        else
        {
            // Out-of-reach case: the actor moves from its current position toward the target while
            // attacking.
            G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

            // 타겟과 거리가 멀어 이동하면서 공격 명령을 내린 경우
            tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_ATTACK_1_FOR_MELEE + (AvatarInfo.mWeapon - 1);

            // 타겟 방향으로 설정한다.
            tG_ACTION_INFO.mFront = GET_FRONT_ANGLE(AvatarInfo.mG_ACTION_INFO.mFront, tTargetObjectSort, tTargetObjectServerIndex, tTargetObjectUniqueNumber);

            // mIndex above is READY_ATTACK_1_FOR_MELEE plus mWeapon - 1, which depends on the
            // per-weapon entries following each other in SG_SORT. Weapon 1 gives the melee value
            // itself.
            tG_ACTION_INFO.mCoord_1 = new float[3];
            tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
            tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
            tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

            tG_ACTION_INFO.mCoord_2 = new float[3];
            // mCoord_2 is the target's position at the moment of the command, not a point at
            // attack range from it.
            tG_ACTION_INFO.mCoord_2[0] = tDestCoord.x;
            tG_ACTION_INFO.mCoord_2[1] = tDestCoord.y;
            tG_ACTION_INFO.mCoord_2[2] = tDestCoord.z;

            // The base speed of 5 is raised by the HASTE_SELF_MOVE buff value, taken as a
            // percentage. Example: a buff value of 20 gives 5 × 1.2 = 6, and a value of 0 leaves
            // 5.
            tG_ACTION_INFO.mSpeed = 5f * (1f + AvatarInfo.mSkillBuffInfo[(int)SL_BUFF.HASTE_SELF_MOVE, 0] * 0.01f);
            tG_ACTION_INFO.mSkillIndex = 0;

            tG_ACTION_INFO.mTargetObjectSort = tTargetObjectSort;
            tG_ACTION_INFO.mTargetObjectServerIndex = tTargetObjectServerIndex;
            tG_ACTION_INFO.mTargetObjectUniqueNumber = tTargetObjectUniqueNumber;

            // 서버에게 Action 을 전달한다.
            if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
            {
                return false;
            }

            // Unlike the in-place case, the new action is copied into AvatarInfo before
            // PLAY_MOTION, so the motion played is the move-and-attack one. This is the only call
            // in the file that passes true as PLAY_MOTION's third argument.
            AvatarInfo.mG_ACTION_INFO.Assign(tG_ACTION_INFO);
            PLAY_MOTION(false, false, true, false, false);

            if (ClientIndex == 0)
            {
                // Starting this move-attack turns off s01GlobalObj.mAUTO_MOVE_STATE.
                s01GlobalObj.mAUTO_MOVE_STATE = false;
            }
        }

        return true;
    }

    /// <summary>
    /// Sends a standing jump at the current position and facing, with no target, and returns true
    /// only when the server call succeeds. The jump is not assigned to AvatarInfo here. As with the
    /// other in-place commands, a moving actor is only switched to its weapon's standing motion.
    /// </summary>
    public bool DO_S_JUMP()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        tG_ACTION_INFO.mIndex = (int)SG_SORT.STAND_JUMP_START;

        tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

        tG_ACTION_INFO.mCoord_1 = new float[3];
        tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mCoord_2 = new float[3];
        tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        // Indices 6–9 and 50 are the moving states that also pass CHECK_ACTION_COMMAND_POSSIBLE.
        // From them the jump carries the hasted move speed; from anything else its speed is 0.
        // Example: from index 7 with a haste value of 50, the speed is 5 × 1.5 = 7.5.
        if (AvatarInfo.mG_ACTION_INFO.mIndex != 6 && AvatarInfo.mG_ACTION_INFO.mIndex != 7 && AvatarInfo.mG_ACTION_INFO.mIndex != 8 && AvatarInfo.mG_ACTION_INFO.mIndex != 9 && AvatarInfo.mG_ACTION_INFO.mIndex != 50)
        {
            tG_ACTION_INFO.mSpeed = 0;
        }
        else
        {
            tG_ACTION_INFO.mSpeed = 5f * (1f + AvatarInfo.mSkillBuffInfo[(int)SL_BUFF.HASTE_SELF_MOVE, 0] * 0.01f);
        }

        tG_ACTION_INFO.mSkillIndex = 0;

        // All target fields are 0 because a jump has no target.
        tG_ACTION_INFO.mTargetObjectSort = 0;
        tG_ACTION_INFO.mTargetObjectServerIndex = 0;
        tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

        // 서버에게 Action 을 전달한다.
        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
        {
            // On a failed send nothing local changes, including the forced standing motion below.
            return false;
        }

        // 점프명령 후, Standup 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
        if (CHECK_MOVE_ACTION_STATE() == true)
        {
            // 액터 애니메이션에 대한 강제 실행
            AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
            // Nothing earlier in this method writes AvatarInfo, so this check sees the action
            // index as it was before the jump was sent.
            PLAY_MOTION(false, false, false, false, false);
        }

        return true;
    }

    /// <summary>
    /// Toggles between two pose commands. From action index 43 it sends READY_STAND_FROM_SITDOWN;
    /// from any other allowed index it sends READY_SITDOWN_MAINTAIN_START. Index 43 is in
    /// CHECK_ACTION_COMMAND_POSSIBLE's list, so the first branch is reachable.
    /// </summary>
    public bool DO_SITDOWN_AND_STAND()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        if (AvatarInfo.mG_ACTION_INFO.mIndex == 43)
        {
            tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND_FROM_SITDOWN;
        }
        else
        {
            tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_SITDOWN_MAINTAIN_START;
        }

        // Facing and position are copied unchanged and speed is 0, so the pose changes in place.
        tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

        tG_ACTION_INFO.mCoord_1 = new float[3];
        tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mCoord_2 = new float[3];
        tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mSpeed = 0;
        tG_ACTION_INFO.mSkillIndex = 0;

        tG_ACTION_INFO.mTargetObjectSort = 0;
        tG_ACTION_INFO.mTargetObjectServerIndex = 0;
        tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

        // 서버에게 Action 을 전달한다.
        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
        {
            // A failed send leaves the current pose and action index as they were.
            return false;
        }

        // SITDOWN or STANDUP 명령 후, 제자리 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
        if (CHECK_MOVE_ACTION_STATE() == true)
        {
            // 액터 애니메이션에 대한 강제 실행
            AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
            // A moving actor is switched to its standing index first. The sit or stand action
            // itself is not written to AvatarInfo here.
            PLAY_MOTION(false, false, false, false, false);
        }

        return true;
    }

    /// <summary>
    /// Sends READY_GREET_MAINTAIN_START in place, with the same guards, zero target and zero speed
    /// as the sit command. Only the action index differs.
    /// </summary>
    public bool DO_GREET()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_GREET_MAINTAIN_START;

        // The greet keeps the current facing; nothing here turns the actor toward another object.
        tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

        tG_ACTION_INFO.mCoord_1 = new float[3];
        tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mCoord_2 = new float[3];
        tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mSpeed = 0;
        tG_ACTION_INFO.mSkillIndex = 0;

        tG_ACTION_INFO.mTargetObjectSort = 0;
        tG_ACTION_INFO.mTargetObjectServerIndex = 0;
        tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

        // 서버에게 Action 을 전달한다.
        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
        {
            // Returning false here also skips the standing-motion override, so a moving actor
            // keeps its current action.
            return false;
        }

        // SITDOWN or STANDUP 명령 후, 제자리 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
        if (CHECK_MOVE_ACTION_STATE() == true)
        {
            // 액터 애니메이션에 대한 강제 실행
            AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
            // Same override as in the other in-place commands: READY_STAND plus mWeapon - 1, then
            // the motion is played with every flag false.
            PLAY_MOTION(false, false, false, false, false);
        }

        return true;
    }

    /// <summary>
    /// Emote command following the same steps as DO_GREET, with READY_CHARGESIGN_MAINTAIN_START as
    /// the action index.
    /// </summary>
    public bool DO_CHARGESIGN()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_CHARGESIGN_MAINTAIN_START;

        // The current facing and coordinates are reused, so the emote starts where the actor
        // already stands.
        tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

        tG_ACTION_INFO.mCoord_1 = new float[3];
        tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mCoord_2 = new float[3];
        tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mSpeed = 0;
        tG_ACTION_INFO.mSkillIndex = 0;

        tG_ACTION_INFO.mTargetObjectSort = 0;
        tG_ACTION_INFO.mTargetObjectServerIndex = 0;
        tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

        // 서버에게 Action 을 전달한다.
        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
        {
            // A failed send returns before any local change.
            return false;
        }

        // SITDOWN or STANDUP 명령 후, 제자리 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
        if (CHECK_MOVE_ACTION_STATE() == true)
        {
            // 액터 애니메이션에 대한 강제 실행
            AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
            // Only a moving actor is affected locally; a standing or idle actor keeps its action
            // index until something else changes it.
            PLAY_MOTION(false, false, false, false, false);
        }

        return true;
    }

    /// <summary>
    /// Emote command following the same steps as DO_GREET, with READY_CHEER_MAINTAIN_START as the
    /// action index.
    /// </summary>
    public bool DO_CHEER()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_CHEER_MAINTAIN_START;

        tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

        tG_ACTION_INFO.mCoord_1 = new float[3];
        tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mCoord_2 = new float[3];
        tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        // Speed 0 and a copied position mean the server is told of no movement for this emote.
        tG_ACTION_INFO.mSpeed = 0;
        tG_ACTION_INFO.mSkillIndex = 0;

        tG_ACTION_INFO.mTargetObjectSort = 0;
        tG_ACTION_INFO.mTargetObjectServerIndex = 0;
        tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

        // 서버에게 Action 을 전달한다.
        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
        {
            // On failure the method returns false without touching AvatarInfo or the motion.
            return false;
        }

        // SITDOWN or STANDUP 명령 후, 제자리 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
        if (CHECK_MOVE_ACTION_STATE() == true)
        {
            // 액터 애니메이션에 대한 강제 실행
            AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
            // Forces the weapon's standing motion only when CHECK_MOVE_ACTION_STATE is true.
            PLAY_MOTION(false, false, false, false, false);
        }

        return true;
    }

    /// <summary>
    /// Sends READY_DRINK, the one in-place action in this file whose index is not a MAINTAIN_START
    /// value. The guards, send and local handling are otherwise the same as the emotes above.
    /// </summary>
    public bool DO_DRINK()
    {
        if (ClientIndex != 0)
        {
            return false;
        }

        if (AvatarInfo.mLifeInfo[(int)LF.HP] <= 0) return false;

        if (!CHECK_ACTION_COMMAND_POSSIBLE(true)) return false;

        G_ACTION_INFO tG_ACTION_INFO = new G_ACTION_INFO();

        tG_ACTION_INFO.mIndex = (int)SG_SORT.READY_DRINK;

        tG_ACTION_INFO.mFront = AvatarInfo.mG_ACTION_INFO.mFront;

        tG_ACTION_INFO.mCoord_1 = new float[3];
        tG_ACTION_INFO.mCoord_1[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_1[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_1[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        tG_ACTION_INFO.mCoord_2 = new float[3];
        tG_ACTION_INFO.mCoord_2[0] = AvatarInfo.mG_ACTION_INFO.mCoord_1[0];
        tG_ACTION_INFO.mCoord_2[1] = AvatarInfo.mG_ACTION_INFO.mCoord_1[1];
        tG_ACTION_INFO.mCoord_2[2] = AvatarInfo.mG_ACTION_INFO.mCoord_1[2];

        // Like the emotes, the drink action carries no speed, skill or target.
        tG_ACTION_INFO.mSpeed = 0;
        tG_ACTION_INFO.mSkillIndex = 0;

        tG_ACTION_INFO.mTargetObjectSort = 0;
        tG_ACTION_INFO.mTargetObjectServerIndex = 0;
        tG_ACTION_INFO.mTargetObjectUniqueNumber = 0;

        // 서버에게 Action 을 전달한다.
        if (S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(tG_ACTION_INFO.mIndex, tG_ACTION_INFO.mFront, tG_ACTION_INFO.mCoord_1[0], tG_ACTION_INFO.mCoord_1[1], tG_ACTION_INFO.mCoord_1[2], tG_ACTION_INFO.mCoord_2[0], tG_ACTION_INFO.mCoord_2[1], tG_ACTION_INFO.mCoord_2[2], tG_ACTION_INFO.mSpeed, tG_ACTION_INFO.mSkillIndex, tG_ACTION_INFO.mTargetObjectSort, tG_ACTION_INFO.mTargetObjectServerIndex, tG_ACTION_INFO.mTargetObjectUniqueNumber) == false)
        {
            // A failed send leaves everything local unchanged.
            return false;
        }

        // SITDOWN or STANDUP 명령 후, 제자리 하나때문에, 이전 상태를 덮어쓰지 않도록 하기위해 해당 비트를 확인한다.
        if (CHECK_MOVE_ACTION_STATE() == true)
        {
            // 액터 애니메이션에 대한 강제 실행
            AvatarInfo.mG_ACTION_INFO.mIndex = (int)SG_SORT.READY_STAND + (AvatarInfo.mWeapon - 1);
            // As in the other in-place commands, a moving actor is switched to READY_STAND plus
            // mWeapon - 1 and that motion is played.
            PLAY_MOTION(false, false, false, false, false);
        }

        return true;
    }
}
