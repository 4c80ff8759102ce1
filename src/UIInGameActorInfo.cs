/*
 * Drives the in-game target panel, which shows the name, level, HP bar and tribe, guild or target
 * icon of a picked or attacked monster, NPC or other player, and handles the picking menu's trade,
 * whisper, PvP, party, friend and guild buttons. Picking a player stores its object index and
 * unique number in S01_GLOBAL_OBJECT, and the button handlers and their confirm or cancel
 * callbacks later find or address the target by that pair, so a pick must come before any button
 * press. Targeting goes through SetActive_TargetActorInfo, which caches the current target's index
 * and unique id so that later hits on the same target only refresh HP. reset clears that cache and
 * hides the panel. activePICKActorInfo and both targeting paths do nothing unless slot 0 of
 * InGameManager.Players has ClientIndex 0.
 */
using UnityEngine;

/// <summary>
/// The public fields are scene references, and each setter below skips its widget when the
/// reference is null. The private fields hold the cached target identity and the pick source, and
/// only reset sets them back to their initial values.
/// </summary>
public class UIInGameActorInfo : MonoBehaviour
{
    // 상대방 체력 정보.
    public GameObject Obj_Hp = null;
    // 캐릭터 피킹 상단 메뉴
    public GameObject PickingTopMenu = null;
    // 현재 타겟 아이콘.
    public UISprite CurrTargetIcon = null;
    // 현재 PICK 액터 아이콘.
    public UISprite CurrActorTriveIcon = null;
    // 이름 라벨
    public UILabel LBName = null;
    // 레벨 라벨
    public UILabel LBLv = null;
    // 체력 라벨 (텍스트도 변경하고)
    public UILabel LBHP = null;
    // 체력 라벨
    public UIProgressBar ProgressHP = null;
    // 길드명 라벨
    public UILabel GuildName = null;

    // 퀘스트에 또는 강제적으로 활성화된 변수 인지 판단
    bool isActiveByQuestPurpose = false;
    // 현재 타겟 위치.
    Vector3 currActiveTargetPos = Vector3.zero;
    // 현재 타겟 인덱스.
    int currTargetObjectIndex = -1;
    // 현재  타겟 유일번호.
    int currTargetObjectUniqId = -1;

    /// <summary>
    /// Refuses the request when slot 0's first community value is non-zero. Then it finds the
    /// picked player by matching both ObjectIndex and UniqueNumber against the pair stored at pick
    /// time. A busy or dead target gets a message and returns before Reset, so the panel stays up.
    /// </summary>
    public void OnClickTrade()
    {
        if (0 != InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0])
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
            return;
        }

        if (null != InGameManager.Instance)
        {
            // Invalid slots are skipped. If no valid slot matches the stored pair, no popup opens,
            // but Reset below still runs.
            for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
            {
                if (false == InGameManager.Instance.Players[i].mValidState) continue;

                if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
                    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
                {
                    // 대상이 거래중이면...
                    if (0 != InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0])
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                        return;
                    }

                    // 대상이 죽어있으면...
                    if (InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0)
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);
                        return;
                    }

                    // Popup kind 1 is paired with the trade callbacks. Those callbacks send
                    // T_COMMUNITY with the same stored target pair, so the pair must not change
                    // while the popup is open.
                    UIController.Instance.SetActiveCommunityRequestPopup(1,
                                                                         InGameManager.Instance.Players[i].AvatarInfo.mAvatarName,
                                                                         onTradeConfirmCallback, // 넘겨받는걸로...
                                                                         onTradeCancelCallback);

                    // Stops at the first match so only one popup opens. Reset then hides the panel
                    // after the popup is requested.
                    break;
                }
            }
        }

        Reset();
    }

    /// <summary>
    /// Uses the same guards as OnClickTrade except the dead-target check, so a dead player can
    /// still be whispered. The match opens the chat whisper for the avatar's name and never shows a
    /// popup.
    /// </summary>
    public void OnClickWisper()
    {
        if (0 != InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0])
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
            return;
        }

        if (null != InGameManager.Instance)
        {
            for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
            {
                if (false == InGameManager.Instance.Players[i].mValidState) continue;

                if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
                    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
                {
                    // 대상이 거래중이면...
                    if (0 != InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0])
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                        return;
                    }

                    // There is no break after this call, so the scan goes on through the rest of
                    // Players. A second slot with the same pair would call OnChatWisper again.
                    UIInGame.Instance.UIIngameChat.OnChatWisper(InGameManager.Instance.Players[i].AvatarInfo.mAvatarName);
                }
            }
        }

        Reset();
    }

    /// <summary>
    /// Adds a range check to the trade guards. The positions of slot 0 and the target from
    /// GetCoord1 are compared by straight-line distance.
    /// </summary>
    public void OnClickPVP()
    {
        if (0 != InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0])
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
            return;
        }

        if (null != InGameManager.Instance)
        {
            for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
            {
                if (false == InGameManager.Instance.Players[i].mValidState) continue;

                if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
                    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
                {
                    // 대상이 거래중이면...
                    if (0 != InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0])
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                        return;
                    }

                    // 대상이 죽어있으면...
                    if (InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0)
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);
                        return;
                    }

                    // 대상이 10M 이상 떨어져 있으면...
                    float currDistance = Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), InGameManager.Instance.Players[i].GetCoord1());
                    // The check is strict, so a distance of exactly 10.0 passes and 10.01 is
                    // refused. For example, avatars at (0,0,0) and (6,0,8) are 10 apart and the
                    // popup opens.
                    if (10.0f < currDistance)
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                        return;
                    }

                    // Popup kind 0 is wired to the PvP confirm and cancel callbacks.
                    UIController.Instance.SetActiveCommunityRequestPopup(0,
                                                                         InGameManager.Instance.Players[i].AvatarInfo.mAvatarName,
                                                                         onPvpConfirmCallback, // 넘겨받는걸로...
                                                                         onPvpCancelCallback);

                    break;
                }
            }
        }

        Reset();
    }

    /// <summary>
    /// Works like OnClickTrade with one extra precondition. The current avatar's mPartyName must be
    /// non-empty before any target lookup happens, so a player with no group sees the fixed message
    /// and nothing is sent.
    /// </summary>
    public void OnClickParty()
    {
        if (0 != InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0])
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
            return;
        }

        // A zero-length name refuses the invite. Length is read directly, so mPartyName is
        // expected to be a non-null string.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName.Length <= 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 동행원을 초대하기전에 동행을 먼저 생성 하세요 ", Color.red);
            return;
        }

        if (null != InGameManager.Instance)
        {
            for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
            {
                if (false == InGameManager.Instance.Players[i].mValidState) continue;

                if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
                    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
                {
                    // 대상이 거래중이면...
                    if (0 != InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0])
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                        return;
                    }

                    // 대상이 죽어있으면...
                    if (InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0)
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);
                        return;
                    }

                    // Popup kind 3 is paired with the party callbacks, which send codes 15 and 16.
                    UIController.Instance.SetActiveCommunityRequestPopup(3,
                                                                         InGameManager.Instance.Players[i].AvatarInfo.mAvatarName,
                                                                         onPartyConfirmCallback, // 넘겨받는걸로...
                                                                         onPartyCancelCallback);

                    break;
                }
            }
        }

        Reset();
    }

    /// <summary>
    /// Uses the same guards and lookup as OnClickTrade, but opens popup kind 2 with the friend
    /// callbacks.
    /// </summary>
    public void OnClickFriend()
    {
        if (0 != InGameManager.Instance.Players[0].AvatarInfo.mCommunityObjectInfo[0])
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(460), Color.red);
            return;
        }

        if (null != InGameManager.Instance)
        {
            for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
            {
                if (false == InGameManager.Instance.Players[i].mValidState) continue;

                if (InGameManager.Instance.Players[i].ObjectIndex == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex &&
                    InGameManager.Instance.Players[i].UniqueNumber == S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex)
                {
                    // 대상이 거래중이면...
                    if (0 != InGameManager.Instance.Players[i].AvatarInfo.mCommunityObjectInfo[0])
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(494), Color.red);
                        return;
                    }

                    // 대상이 죽어있으면...
                    if (InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0)
                    {

                        S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(461), Color.red);
                        return;
                    }

                    UIController.Instance.SetActiveCommunityRequestPopup(2,
                                                                         InGameManager.Instance.Players[i].AvatarInfo.mAvatarName,
                                                                         onFriendConfirmCallback, // 넘겨받는걸로...
                                                                         onFriendCancelCallback);

                    break;
                }
            }
        }

        Reset();
    }

    /// <summary>
    /// Only closes the panel. No request or popup is made for the guild button.
    /// </summary>
    public void OnClickGuild()
    {
        Reset();
    }

    // 몬스터를 피킹때만 처리..
    public void SetActive_PICK_EnemyActor(EnemyActor enemyInfo)
    {

        // For a boss monster the pick display is skipped. Type -1 sends SetActive_TargetActorInfo
        // down its hide branch, which turns off the picking menu and the HP panel.
        if (null == enemyInfo) return;
        if (S03_DATA_OBJECT.Instance.CHECK_BOSS_MONSTER(enemyInfo.MonsterInfo.mIndex))
        {
            SetActive_TargetActorInfo(-1, enemyInfo.gameObject, 0);
            return;
        }

        currActiveTargetPos = enemyInfo.GetCoord1();
        isActiveByQuestPurpose = false;
        // Type 1 first lays down the monster layout with white placeholders and a full 1/1 HP bar.
        // The calls below then overwrite the name, HP and level with real values colored by
        // getMonsterNameColor.
        activePICKActorInfo(1,
                            S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyInfo.MonsterInfo.mIndex),
                            S03_DATA_OBJECT.Instance.GetMonsterName(enemyInfo.MonsterInfo.mIndex),
                            -1,
                            -1);

        setNameLabel(S03_DATA_OBJECT.Instance.GetMonsterName(enemyInfo.MonsterInfo.mIndex),
                     getMonsterNameColor(enemyInfo.MonsterInfo));

        // mLifeInfo[1] is passed as current HP and mLifeInfo[0] as max HP. In a raid zone the
        // numeric HP text is hidden for enemies while the bar stays visible.
        setHpLabel(true,
                   enemyInfo.MonsterInfo.mLifeInfo[1],
                   enemyInfo.MonsterInfo.mLifeInfo[0],
                   getMonsterNameColor(enemyInfo.MonsterInfo),
                   UtilitySetting.IsCurrRaidZoneNumber(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER),
                   true);

        setLvLabel(true,
                   S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyInfo.MonsterInfo.mIndex),
                   getMonsterNameColor(enemyInfo.MonsterInfo));

        // Type 0 goes on to setActive_TargetEnemyActorInfo. That call caches this monster's index
        // and unique id so later SetUpdate_EnemeyHpInfo calls refresh it.
        SetActive_TargetActorInfo(0, enemyInfo.gameObject, 0);
    }

    // NPC를 피킹때만 처리..
    public void SetActive_PICK_NPCActor(NPCActor npcInfo, bool isForcePick)
    {
        // NPCs take the type 0 layout with a fixed level value of 999 and the tribe from NPC data.
        // No HP or damage data is read, so the bar shows the 1/1 placeholder.
        if (null == npcInfo) return;

        currActiveTargetPos = npcInfo.GetCoord1();
        isActiveByQuestPurpose = false;
        activePICKActorInfo(0,
                            999,
                            S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(npcInfo.NpcInfo.mIndex),
                            S03_DATA_OBJECT.Instance.GET_TRIBE_WITH_NPC_DATA(npcInfo.NpcInfo.mIndex),
                            -1,
                            string.Empty,
                            0,
                            0);
    }

    // 퀘스트 타켓 NPC 처리.
    public void SetActive_PICK_QuestNPCActor(int tribe, string name, Vector3 targetPos)
    {
        // Returns when slot 0's ClientIndex is non-zero. Otherwise it records the given position
        // and marks the pick as quest-driven; every other pick path clears that mark.
        if (0 != InGameManager.Instance.Players[0].ClientIndex)
        {
            return;
        }

        currActiveTargetPos = targetPos;
        isActiveByQuestPurpose = true;
        // Uses the same type 0 layout as a regular NPC pick, but the tribe, name and position come
        // from the caller instead of an NPCActor.
        activePICKActorInfo(0, 999, name, tribe, -1, string.Empty, 0, 0);
    }

    // 다른 유저를 피킹때만 처리..
    public void SetActive_PICK_PlayerActor(PlayerActor playerActor, int isPvpState)
    {
        // The stored pair written below is the only target reference that the button handlers and
        // community callbacks use. It also shows the lock-on icon on the picked actor.
        if (null == playerActor) return;
        if (null == InGameManager.Instance) return;
        isActiveByQuestPurpose = false;

        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex = playerActor.ObjectIndex;
        S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex = playerActor.UniqueNumber;

        // 아이콘 활성화..
        playerActor.SetActiveLockOnIcon(true);

        // Same tribe as the current avatar selects the name color and menu from the attack check
        // below. A different tribe always hides the menu.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] == playerActor.AvatarInfo.mTribe[0])
        {
            // 동족이 공성 팀일때만 피킹창에서 확인 할수 있게 설정.
            if (InGameManager.Instance.CHECK_ATTACK_TARGET_POSSIBLE(1, playerActor.ObjectIndex, playerActor.UniqueNumber, 0))
            {
                setNameLabel(playerActor.AvatarInfo.mAvatarName, Color.red);
                setActivePickingMenu(false);
            }
            else
            {
                setNameLabel(playerActor.AvatarInfo.mAvatarName, Color.white);

                // && binds tighter than ||, so the menu hides either in zone 22 when the
                // occupation battle state is 2, or in any zone from 80 to 85. For example, zone 82
                // hides it whatever the battle state, and zone 22 with state 1 shows it.
                if (22 == S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER &&
                    2 == S01_GLOBAL_OBJECT.Instance.mG_WORLD_INFO.mTribeOccupationBattleState || (80 <= S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER <= 85))
                {
                    setActivePickingMenu(false);
                }
                else
                {
                    setActivePickingMenu(true);
                }
            }
        }
        else
        {
            // 동족 아니면...
            if (1 == playerActor.AvatarInfo.mTribe[0]) // 중파 
            {
                setNameLabel(playerActor.AvatarInfo.mAvatarName, UtilitySetting.NameColor_Jung);
            }
            else if (2 == playerActor.AvatarInfo.mTribe[0]) // 사파
            {
                setNameLabel(playerActor.AvatarInfo.mAvatarName, UtilitySetting.NameColor_Sa);
            }
            else // 마교 
            {
                setNameLabel(playerActor.AvatarInfo.mAvatarName, UtilitySetting.NameColor_Ma);
            }

            setActivePickingMenu(false);
        }

        // [ 2014/07/02 ] 액터 피킹만 이고 아바타 타겟팅만 진행으로 수정.
        SetActive_TargetActorInfo(2, playerActor.gameObject, 0);
    }

    // ** 공통.
    // ** 두 정보다 항상 활성화 되어 있으므로 ^^
    // 2012/07/13 이름정보 업데이트.
    public void SetUpdate_ActorNameInfo(string avatarName, Color newNameCol)
    {
        // Skips the update while this panel's GameObject is inactive. It also relabels only when
        // the color differs, so a name change with an unchanged color is not shown.
        if (null != LBName)
        {
            if (false == gameObject.activeSelf)
            {
                return;
            }

            if (LBName.color != newNameCol)
            {
                setNameLabel(avatarName, newNameCol);
            }
        }
    }

    // 2012/02/08 몬스터만 공격하는 경우에는 아바타 대상으로 공격하지 못하게 막아준다.
    // ** 몬스터 체력정보 업데이트.
    // 2012/07/13 함수 이름 수정.
    public void SetUpdate_EnemeyHpInfo(int objectIndex, int uniqNumber, EnemyActor enemey)
    {
        // The HP refresh applies only when both the object index and the unique id match the
        // cached target. Updates for any other monster are ignored.
        if (null == enemey)
        {
            return;
        }

        if (currTargetObjectIndex == objectIndex &&
            currTargetObjectUniqId == uniqNumber)
        {
            setHpLabel(true, enemey.MonsterInfo.mLifeInfo[1],
                       enemey.MonsterInfo.mLifeInfo[0],
                       getMonsterNameColor(enemey.MonsterInfo),
                       UtilitySetting.IsCurrRaidZoneNumber(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER),
                       true);
        }
    }

    // 타겟팅 액터 정보 활성.
    public void SetActive_TargetActorInfo(int type, GameObject gObj, int dmg)
    {
        // Any negative type hides the menu and the HP panel without reading gObj. Positive values
        // other than 1 and 2 fall through the switch and change nothing.
        if (type < 0)
        {
            setActivePickingMenu(false);
            setActive(false);
            return;
        }

        switch (type)
        {
            case 0:
                setActive_TargetEnemyActorInfo(gObj.GetComponent<EnemyActor>(), dmg);
                break;
            // Type 1 passes the damage through so a lethal hit on a player triggers the battle HUD
            // effect. Type 2 is the picking path and skips that check.
            case 1:
                setActive_TargetPlayerActorInfo(gObj.GetComponent<PlayerActor>(), dmg, 1);
                break;
            case 2:
                setActive_TargetPlayerActorInfo(gObj.GetComponent<PlayerActor>(), dmg, 0);
                break;
        }
    }

    public void Initialize()
    {
        // Initialize and Reset both reduce to the private reset, so either one clears the cached
        // target and hides the panel.
        reset();
    }

    public void Reset()
    {
        reset();
    }

    public void OnClickReleaseAttackTarget()
    {
        // Clears the attack target through InGameManager. This panel's own cache is left
        // unchanged.
        InGameManager.Instance.INITIALIZE_CURR_SET_TARGET();
    }

    // pvp 응답
    void onPvpConfirmCallback()
    {
        // Sends the request code with the pair stored by the last player pick. Each cancel
        // callback below sends the code one above its confirm code.
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(1, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
    }

    // pvp 거절
    void onPvpCancelCallback()
    {
        // The reply is sent to the server only while IsPlayerOccupiedByNetwork is true. Otherwise
        // the popup is just closed locally and nothing is sent.
        if (true == S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
        {
            S02_NETWORK_OBJECT.Instance.T_COMMUNITY(2, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
        }
        else
        {
            if (null != UIController.Instance)
            {
                UIController.Instance.ClearPopup();
            }
        }
    }

    // 거래 응답
    void onTradeConfirmCallback()
    {
        // Confirms the trade popup opened by OnClickTrade, addressed to the stored target pair.
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(4, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
    }

    // 거래 거절
    void onTradeCancelCallback()
    {
        // Uses the same choice as the PvP cancel: a network reply when occupied, a local popup
        // close otherwise.
        if (true == S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
        {
            S02_NETWORK_OBJECT.Instance.T_COMMUNITY(5, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
        }
        else
        {
            if (null != UIController.Instance)
            {
                UIController.Instance.ClearPopup();
            }
        }
    }

    // 친구관련 응답
    void onFriendConfirmCallback()
    {
        // Confirms the friend popup opened by OnClickFriend.
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(10, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
    }

    // 친구관련 거절
    void onFriendCancelCallback()
    {
        // Sends the friend decline code only while the player is occupied by the network, and
        // otherwise clears the popup.
        if (true == S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
        {
            S02_NETWORK_OBJECT.Instance.T_COMMUNITY(11, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
        }
        else
        {
            if (null != UIController.Instance)
            {
                UIController.Instance.ClearPopup();
            }
        }
    }

    // 파티 응답
    void onPartyConfirmCallback()
    {
        // Confirms the party invite popup opened by OnClickParty.
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY(15, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
    }

    // 파티 거절
    void onPartyCancelCallback()
    {
        // Sends the party decline code when occupied, and otherwise clears the popup.
        if (true == S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork)
        {
            S02_NETWORK_OBJECT.Instance.T_COMMUNITY(16, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectIndex, S01_GLOBAL_OBJECT.Instance.tTargetAvatarObjectUniqIndex);
        }
        else
        {
            if (null != UIController.Instance)
            {
                UIController.Instance.ClearPopup();
            }
        }
    }

    // ** 피킹 메뉴 활성 여부.
    void setActivePickingMenu(bool isActive)
    {
        // A null PickingTopMenu makes every show or hide request a no-op.
        if (null != PickingTopMenu)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, PickingTopMenu);
        }
    }

    // 2012/07/16 
    // 타겟팅 몬스터 정보 라벨 활성 및 비활성.
    void setActive_TargetEnemyActorInfo(EnemyActor enemyActor, int dmg)
    {
        // Handles monster targeting. Damage is subtracted from the stored current HP only to
        // decide whether this hit is lethal; the stored HP itself is not changed.
        if (0 != InGameManager.Instance.Players[0].ClientIndex)
        {
            return;
        }

        // With current HP 30 and damage 30 the result is 0, so the bar shows 0 of max. This branch
        // does not update the cache or call setActive, so the panel keeps its previous visibility.
        if (enemyActor.MonsterInfo.mLifeInfo[1] - dmg <= 0)
        {
            setHpLabel(true,
                       0,
                       enemyActor.MonsterInfo.mLifeInfo[0],
                       getMonsterNameColor(enemyActor.MonsterInfo),
                       UtilitySetting.IsCurrRaidZoneNumber(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER),
                       true);
        }
        else
        {
            // Name, level and icons are rebuilt only when the object index or unique id changes.
            // Later calls for the same target refresh HP alone.
            if (currTargetObjectIndex != enemyActor.ObjectIndex ||
                currTargetObjectUniqId != enemyActor.UniqueNumber)
            {
                activeTargetInfo(0,
                                 S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyActor.MonsterInfo.mIndex),
                                 S03_DATA_OBJECT.Instance.GetMonsterName(enemyActor.MonsterInfo.mIndex),
                                 -1,
                                 -1,
                                 -1);

                setNameLabel(S03_DATA_OBJECT.Instance.GetMonsterName(enemyActor.MonsterInfo.mIndex), getMonsterNameColor(enemyActor.MonsterInfo));
                setLvLabel(true, S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyActor.MonsterInfo.mIndex), getMonsterNameColor(enemyActor.MonsterInfo));
            }

            // HP is shown from the stored current value, not current minus damage. The bar only
            // moves once the monster data itself changes.
            setHpLabel(true,
                       enemyActor.MonsterInfo.mLifeInfo[1],
                       enemyActor.MonsterInfo.mLifeInfo[0],
                       getMonsterNameColor(enemyActor.MonsterInfo),
                       UtilitySetting.IsCurrRaidZoneNumber(S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER),
                       true);

            // 캐쉬..
            currTargetObjectIndex = enemyActor.ObjectIndex;
            currTargetObjectUniqId = enemyActor.UniqueNumber;
            // Shows the panel only on the non-lethal path, after the cache has been updated.
            setActive(true);
        }
    }

    // 2012/07/16 
    // 타겟팅 유저 정보 라벨 활성 및 비활설.
    void setActive_TargetPlayerActorInfo(PlayerActor playerActor, int dmg, int type = 0)
    {
        // Handles player targeting. Type 1 treats a hit as lethal when stored HP minus damage is 0
        // or less, for example 40 HP and 45 damage.
        if (0 != InGameManager.Instance.Players[0].ClientIndex) // 캐릭터 원본 에게서만 보여야 한다.
        {
            return;
        }

        // 타겟 캐릭터가 사망 하는 상태라면?
        if (1 == type && playerActor.AvatarInfo.mLifeInfo[1] - dmg <= 0)
        {
            if (null != InGameManager.Instance)
            {
                // Effect 5 is requested on the target's HUD. The return that follows leaves the
                // labels and cache as they were.
                InGameManager.Instance.SetBattleEffectHudObject(5, playerActor.gameObject);
            }

            return;
        }

        // 스폰인 경우에는 비활성화 하고 리턴.
        if (playerActor.AvatarInfo.mLifeInfo[1] <= 0)
        {
            // A player at 0 HP or less only loses the picking menu. The HP panel is neither hidden
            // nor updated.
            setActivePickingMenu(false);
            return;
        }

        // 타켓팅 아바타 정보 활성화.
        if (currTargetObjectIndex != playerActor.ObjectIndex)
        {
            // Only ObjectIndex is compared here, unlike the enemy path, which also compares the
            // unique id. An outlaw state of 0 gives a white level, and any other value gives red.
            activeTargetInfo(1, playerActor.AvatarInfo.mLevel,
                             playerActor.AvatarInfo.mAvatarName,
                             playerActor.AvatarInfo.mOutlawState,
                             -1, -1);

            setLvLabel(false, playerActor.AvatarInfo.mLevel, 0 == playerActor.AvatarInfo.mOutlawState ?
                       Color.white : Color.red);
        }

        // 타켓팅 아바타 체력 정보 활성화.
        setHpLabel(false, playerActor.AvatarInfo.mLifeInfo[1],
                   playerActor.AvatarInfo.mLifeInfo[0],
                   0 == playerActor.AvatarInfo.mOutlawState ? Color.white : Color.red,
                   false,
                   false);

        // 캐쉬..
        currTargetObjectIndex = playerActor.ObjectIndex;
        currTargetObjectUniqId = playerActor.UniqueNumber;
        setActive(true);

        // ** 상대 레벨을 보고 색상을 설정한다.
        // 타겟팅 아바타 피핑 액터 정보 활성화
        activePICKActorInfo(2,
                            playerActor.AvatarInfo.mLevel,
                            playerActor.AvatarInfo.mAvatarName,
                            playerActor.AvatarInfo.mTribe[0],
                            -1,
                            playerActor.AvatarInfo.mGuildName,
                            playerActor.AvatarInfo.mGuildMarkSort,
                            playerActor.AvatarInfo.mGuildMarkColor);
    }

    // PICK 아바타 정보 활성화.
    void activePICKActorInfo(int type, int lv, string name, int tribe, int outLawPoint, string guildName = "", int marksort = 0, int guildColor = 0)
    {
        // Builds the panel for one of three layouts. 0 shows the tribe icon, 1 shows the target
        // icon, and 2 is the player layout with a guild or tribe mark; any other type blanks every
        // field.
        if (0 != InGameManager.Instance.Players[0].ClientIndex)
        {
            return;
        }

        switch (type)
        {
            case 0:
                {
                    setNameLabel(name, Color.white);
                    setLvLabel(true, lv, Color.white);
                    // The 1/1 values are placeholders that make the bar full, since 1.0 / 1.0 = 1.
                    // Callers that have real HP overwrite them afterwards.
                    setHpLabel(true, 1, 1, Color.white, false, false);

                    setCurrTribeIcon(true, tribe);
                    setCurrTargetIcon(false);

                    setActivePickingMenu(false);
                    GuildName.gameObject.SetActive(false);
                    break;
                }
            case 1:
                {
                    setNameLabel(name, Color.white);
                    setLvLabel(true, lv, Color.white);
                    setHpLabel(true, 1, 1, Color.white, false, false);

                    setCurrTribeIcon(false, tribe);
                    setCurrTargetIcon(true);

                    setActivePickingMenu(false);
                    GuildName.gameObject.SetActive(false);
                    break;
                }
            case 2:
                {
                    // In the player layout the level and HP widgets are hidden and the name label
                    // is left as the caller set it.
                    setLvLabel(false, lv, outLawPoint <= 0 ? Color.white : Color.red);
                    setHpLabel(false, 1, 1, Color.white, false, false);

                    // An empty guild name shows the tribe sprite but leaves the icon's visibility
                    // as it was. A non-empty one tints the shared icon with the guild color and
                    // shows the name as "[ name ]".
                    if (guildName == string.Empty)
                    {
                        setSpriteTribeIcon(tribe);
                        GuildName.gameObject.SetActive(false);
                    }
                    else
                    {

                        setCurrGuildIcon(true, marksort, guildColor);
                        GuildName.text = string.Format("[ {0} ]", guildName);
                        GuildName.gameObject.SetActive(true);
                    }

                    setCurrTargetIcon(false);
                    break;
                }
            default:
                {
                    setNameLabel(string.Empty, Color.black);
                    setLvLabel(false, 0, Color.black);
                    setHpLabel(false, 0, 0, Color.black, false, false);
                    setCurrTribeIcon(false, 0, 0);
                    setCurrTargetIcon(false);

                    setActivePickingMenu(false);
                    GuildName.gameObject.SetActive(false);
                    break;
                }
        }


        // Every layout, including the blank default, ends with the HP panel visible.
        setActive(true);
    }

    /// <summary>
    /// Returns false when the manager or Players is missing, when slot 0's ClientIndex is non-zero,
    /// or when slot 0 stands in a safe region. GetCoord1()[0] and [2] are the Vector3 x and z
    /// components.
    /// </summary>
    bool isPossibleToAttackTargetForAvatarObject(int forcePickAvatarObjectIndex, int forcePickAvatarObjectUniqueNumber)
    {
        bool result = false;
        if (null == InGameManager.Instance) return result;
        if (null == InGameManager.Instance.Players) return result;
        if (0 != InGameManager.Instance.Players[0].ClientIndex) return result;

        // 플레이어가 세이프티 지대에 존재 하면 타겟팅 표시 및 텍스트 표시 하지 않음.
        if (S01_GLOBAL_OBJECT.Instance.CHECK_SAFE_REGION(InGameManager.Instance.Players[0].GetCoord1()[0],
                                                         InGameManager.Instance.Players[0].GetCoord1()[2]))
        {
            return result;
        }

        // 아바타가 무자비 모드이면...
        if (1 == InGameManager.Instance.Players[0].AvatarInfo.mOutlawState)
        {
            return true;
        }

        // 범죄자 이면...
        if (0 < InGameManager.Instance.Players[0].AvatarInfo.mOutlawPoint)
        {
            return true;
        }

        // Dead and invalid slots are skipped before the match test, so a dead target is never
        // found and the result stays false.
        for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
        {
            if (false == InGameManager.Instance.Players[i].mValidState) continue;

            // 타겟팅이 죽어있으면...
            if (InGameManager.Instance.Players[i].AvatarInfo.mLifeInfo[1] <= 0)
            {
                continue;
            }

            // For the matching player, a safe region wins first, then outlaw state 1, a positive
            // outlaw point or ready state 1 each allow the attack. If none apply the result stays
            // false and the scan continues.
            if (InGameManager.Instance.Players[i].ObjectIndex == forcePickAvatarObjectIndex &&
                InGameManager.Instance.Players[i].UniqueNumber == forcePickAvatarObjectUniqueNumber)
            {
                // 타겟팅이 세이프티 지대에 존재 하면 타겟팅 표시 및 텍스트 표시 하지 않음.
                if (S01_GLOBAL_OBJECT.Instance.CHECK_SAFE_REGION(InGameManager.Instance.Players[i].GetCoord1()[0],
                                                                 InGameManager.Instance.Players[i].GetCoord1()[2]))
                {
                    result = false;
                    break;
                }

                // 아바타가 무자비 모드이면...
                if (1 == InGameManager.Instance.Players[i].AvatarInfo.mOutlawState)
                {
                    result = true;
                    break;
                }

                // 범죄자 이면...
                if (0 < InGameManager.Instance.Players[i].AvatarInfo.mOutlawPoint)
                {
                    result = true;
                    break;
                }

                // 공격 예약이면...
                if (1 == InGameManager.Instance.Players[i].AvatarInfo.mOutlawReadyState)
                {
                    result = true;
                    break;
                }
            }
        }

        return result;
    }

    // 2012/07/16 
    // ** 타겟팅 아바타 정보 활성화.
    void activeTargetInfo(int type, int lv, string name, int tribe, int outLawState, int guild = -1)
    {
        // 1 : CURR_TRIBE
        // 0 : CURR_TARGET
        if (0 == type)
        {
            // Only the type is read. Hiding the tribe icon still calls setTribeSpr(-1), which
            // falls to the default sprite.
            setCurrTribeIcon(false, -1, -1);
            setCurrTargetIcon(true);
        }
        else
        {
            setCurrTribeIcon(true, tribe, -1);
            setCurrTargetIcon(false);
        }
    }

    /// <summary>
    /// The tribe sprite is replaced only when guild is 0 or below. A positive guild leaves whatever
    /// guild mark the icon already holds and only changes its visibility.
    /// </summary>
    void setCurrTribeIcon(bool isActive, int tribe, int guild = -1)
    {
        if (null != CurrActorTriveIcon)
        {
            if (guild <= 0)
            {
                setTribeSpr(tribe);
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CurrActorTriveIcon.gameObject);
        }
    }

    /// <summary>
    /// Writes the guild mark sprite and tint onto the same icon that shows the tribe mark, so the
    /// two marks replace each other.
    /// </summary>
    void setCurrGuildIcon(bool isActive, int marksort, int color)
    {
        if (null != CurrActorTriveIcon)
        {
            setSpriteGuildIcon(marksort, color);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CurrActorTriveIcon.gameObject);
        }
    }

    /// <summary>
    /// Toggles only the target icon. The tribe icon is handled separately by setCurrTribeIcon and
    /// setCurrGuildIcon.
    /// </summary>
    void setCurrTargetIcon(bool isActive)
    {
        if (null != CurrTargetIcon)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CurrTargetIcon.gameObject);
        }
    }

    /// <summary>
    /// 0, 1, 2 and any unknown value all give the same sprite. Only 3 and 4 select the other two
    /// marks.
    /// </summary>
    void setTribeSpr(int tribe)
    {
        string spriteName = string.Empty;
        switch (tribe)
        {
            // 중파.
            case 0: // [ 2014/08/19 ] 초기 값 체크.
            case 1:
            case 2:
                spriteName = "UI_MARK_JUNGPA_W108X108";
                break;
            // 사파.
            case 3:
                spriteName = "UI_MARK_SAPA_W108X108";
                break;
            // 마교.
            case 4:
                spriteName = "UI_MARK_MAGYO_W108X108";
                break;
            default:
                spriteName = "UI_MARK_JUNGPA_W108X108";
                break;
        };

        if (null != CurrActorTriveIcon)
        {
            CurrActorTriveIcon.spriteName = spriteName;
            // The color is reset to white because setSpriteGuildIcon tints this same sprite, and
            // without the reset a guild color would stay on the tribe mark.
            CurrActorTriveIcon.color = Color.white;
        }
    }

    void setSpriteTribeIcon(int tribe)
    {
        // The sprite name comes from UtilitySetting, not from the table in setTribeSpr. The color
        // is still reset so a guild tint does not remain.
        CurrActorTriveIcon.spriteName = UtilitySetting.Get_TribeSpriteName(tribe);
        CurrActorTriveIcon.color = Color.white;
    }

    void setSpriteGuildIcon(int marksort, int color)
    {
        // The mark shape comes from marksort and the tint from color, both looked up through
        // UtilitySetting.
        CurrActorTriveIcon.spriteName = UtilitySetting.Get_GuildIconSpriteName(marksort);
        CurrActorTriveIcon.color = UtilitySetting.Get_GuildColor(color);
    }

    // 이름라벨 텍스트 셋 팅.
    void setNameLabel(string name, Color col)
    {
        // Sets the text and color together through UtilitySetting.SET_LABEL.
        if (null != LBName)
        {
            UtilitySetting.SET_LABEL(LBName, name, col);
        }
    }

    // 레벨라벨 텍스를 셋팅 한다.
    void setLvLabel(bool isActive, int lv, Color col)
    {
        // The label text is always written, for example level 7 becomes "Lv.7", even when isActive
        // hides the label.
        if (null != LBLv)
        {
            UtilitySetting.SET_LABEL(LBLv, string.Format("Lv.{0}", lv), col);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, LBLv.gameObject);
        }
    }

    // 체력라벨 텍스트를 셋팅 한다.
    void setHpLabel(bool isActive, int currHP, int maxHP, Color col, bool isBossRiadZone, bool isEnemy = false)
    {
        // When max HP is 0 or less the bar is hidden and the method returns before touching LBHP,
        // so the text label keeps its old value. reset relies on this path by passing 0 and 0.
        if (null != ProgressHP)
        {
            if (maxHP <= 0)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, ProgressHP.gameObject);
                return;
            }
            else
            {
                // Both values are turned into floats so the division keeps its fraction. 350 of
                // 700 gives 0.5, where plain integer division would give 0.
                ProgressHP.value = (currHP * 1.0f) / (maxHP * 1.0f);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive , ProgressHP.gameObject);
            }
        }

        if (null != LBHP)
        {
            // For enemies in a raid zone the "curr/max" text is still written but the label is
            // hidden. In every other case the label follows isActive.
            if (isBossRiadZone && isEnemy)
            {
                UtilitySetting.SET_LABEL(LBHP, string.Format("{0}/{1}", currHP, maxHP), col);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, LBHP.gameObject);
            }
            else
            {
                UtilitySetting.SET_LABEL(LBHP, string.Format("{0}/{1}", currHP, maxHP), col);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, LBHP.gameObject);
            }
        }
    }

    /// <summary>
    /// Colors the monster by its level minus the avatar's level. For example, with the avatar at
    /// 50: a monster at 58 gives 8, which is red; 53 gives 3, yellow; 46 gives -4, white; and 40
    /// gives -10, gray.
    /// </summary>
    Color getMonsterNameColor(G_OBJECT_FOR_MONSTER monsterInfo)
    {
        int avatarLV = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel;
        int lvLabel = -1;

        // Avatar levels from 146 up, from 113 up and below 113 each reach a branch. Each branch
        // computes the same difference and checks it against the same bounds.
        if (avatarLV - 146 >= 0)
        {
            lvLabel = S03_DATA_OBJECT.Instance.GetMonsterLevel(monsterInfo.mIndex) - avatarLV;

            if (5 < lvLabel) return Color.red;
            if (0 < lvLabel && lvLabel <= 5) return Color.yellow;
            if (-5 <= lvLabel && lvLabel <= 0) return Color.white;
            return Color.gray;
        }

        if (avatarLV - 113 >= 0)
        {
            lvLabel = S03_DATA_OBJECT.Instance.GetMonsterLevel(monsterInfo.mIndex) - avatarLV;

            if (5 < lvLabel) return Color.red;
            if (0 < lvLabel && lvLabel <= 5) return Color.yellow;
            if (-5 <= lvLabel && lvLabel <= 0) return Color.white;
            return Color.gray;
        }

        lvLabel = S03_DATA_OBJECT.Instance.GetMonsterLevel(monsterInfo.mIndex) - avatarLV;
        if (5 < lvLabel) return Color.red;
        if (0 < lvLabel && lvLabel <= 5) return Color.yellow;
        if (-5 <= lvLabel && lvLabel <= 0) return Color.white;
        return Color.gray;

    }

    // ** UI 활성화.
    void setActive(bool isActive)
    {
        // Shows or hides only the Obj_Hp root. The picking menu has its own toggle in
        // setActivePickingMenu.
        if (null != Obj_Hp)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, Obj_Hp);
        }

    }

    /// <summary>
    /// Sets both cached ids back to -1 so the next enemy or player target counts as new and
    /// rebuilds its name, level and icons.
    /// </summary>
    void reset()
    {
        // 마지막 타겟팅 정보가 활성화 상태 였다가 두번의 캐릭터 정보 타격을 허용하는 테스트 때문에 사용.
        currTargetObjectIndex = -1;
        currTargetObjectUniqId = -1;
        currActiveTargetPos = Vector3.zero;
        isActiveByQuestPurpose = false;

        setNameLabel(string.Empty, Color.black);
        setLvLabel(false, 0, Color.black);
        // Passing a max of 0 hides the HP bar through the early return in setHpLabel. The tribe
        // icon gets the default sprite before it is hidden.
        setHpLabel(false, 0, 0, Color.black, false, false);
        setCurrTribeIcon(false, 0, 0);
        setCurrTargetIcon(false);

        setActivePickingMenu(false);

        // 유아이 비활성화.
        setActive(false);
    }
}
