/*
 * Drives the player's in-game status panel: HP and MP bars with number labels, level, name, a
 * tribe or guild symbol, and a row of buff icon slots. Values come from
 * InGameManager.Instance.Players[0].AvatarInfo and from the current avatar's entry in
 * S01_GLOBAL_OBJECT. InitializeSetData has to run before UpdateCharacterBuffInfo, because it
 * creates buffSkillLists and the rebuild reads that list without a null check. SetHP and SetMP set
 * one bar of each pair at once and store a pending distance and a direction flag, which Update
 * then plays out frame by frame. UpdateCharacterBuffInfo fills the buff slots, and Update blinks
 * nearly expired icons and closes the gap when one runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sprite, bar and label fields are assigned from outside this code. buffSkillIConSpr, Obj_Buff
/// and, when present, buffOptionLabel are parallel arrays that share one slot number.
/// </summary>
public class UIInGameCharacterInfo : MonoBehaviour {
    public UISprite USTribeSymbol;
    /// <summary>
    /// The two bars of a pair work together: SetHP moves one of them at once, and hpEffectAction
    /// makes the other trail toward it.
    /// </summary>
    public UIProgressBar UPHp, UPRuntimeHp;
    public UIProgressBar UPMp, UPRuntimeMp;
    public UILabel LBHp, LBMp;
    public UILabel LBCharLevel, LBCharName;
    /// <summary>
    /// Slot k shows the buff stored at buffSkillLists[k]. These arrays need at least as many
    /// entries as there are active buffs, or the indexing throws.
    /// </summary>
    public UISprite[] buffSkillIConSpr;
    public UILabel[] buffOptionLabel;
    public GameObject[] Obj_Buff;

    bool isFade;    // 버프 시간에 대한 아이콘 페이드 처리
    /// <summary>
    /// isFade and fadeT are single fields shared by every icon. When several icons blink at once
    /// they share one direction, and any icon that reaches zero alpha turns the direction for the
    /// icons handled after it.
    /// </summary>
    float fadeT;
    /// <summary>
    /// Scratch copy of the current icon's color. Color is a struct, so it is edited here and then
    /// assigned back to the sprite.
    /// </summary>
    Color col;
    /// <summary>
    /// Holds row indices of mSkillBuffInfo in display order. It stays null until InitializeSetData
    /// runs.
    /// </summary>
    public List<int> buffSkillLists { get; private set; }


    // 체력, 마나
    float deltaH;
    /// <summary>
    /// deltaH is the distance, in bar-value units, that the trailing HP bar still has to travel.
    /// deltaDmgHp makes UPHp rise toward UPRuntimeHp, and deltaRecoveryHp makes UPRuntimeHp fall
    /// toward UPHp. SetHP never sets both flags.
    /// </summary>
    bool deltaRecoveryHp, deltaDmgHp;
    /// <summary>
    /// Same roles for the MP bars, used by SetMP and mpEffectAction.
    /// </summary>
    float deltaM;
    bool deltaRecoveryMp, deltaDmgMp;
    /// <summary>
    /// Both bar animations run before the early returns, so they keep moving even when no buff is
    /// listed.
    /// </summary>
    void Update() {
        hpEffectAction(); mpEffectAction();
        if (buffSkillLists == null) return;
        if (buffSkillLists.Count <= 0) return;
        for (int i = 0; i < buffSkillLists.Count; i++) {
            // Hidden slots are skipped, so only icons shown by UpdateCharacterBuffInfo blink or
            // expire.
            if (!buffSkillIConSpr[i].gameObject.activeSelf) continue;
            int deltaT = 0;
            // Ids 11 and 12 get a fixed 11, which is above the blink threshold, so they never
            // blink or expire here. They leave only when UpdateCharacterBuffInfo rebuilds the
            // list. Every other id reads its remaining time from column 1 of its row.
            if (buffSkillLists[i] == 11 || buffSkillLists[i] == 12) deltaT = 11;
            else deltaT = InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[buffSkillLists[i], 1];
            col = buffSkillIConSpr[i].color;
            // At 10 or less the icon blinks. Above 10 a faded icon is restored to full alpha and
            // the shared blink state is reset.
            if (deltaT <= 10) {
                if (deltaT <= 0) {
                    // The shared blink state is reset so the next icon to blink starts by fading
                    // out from full alpha.
                    isFade = false; fadeT = 0;
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, buffSkillIConSpr[i].gameObject);
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_Buff[i].gameObject);
                    // Removing the entry shifts every later entry down by one, and their icons
                    // are moved down a slot to match. Breaking out here limits removal to one per frame
                    // and keeps i from running past the shortened list.
                    buffSkillLists.RemoveAt(i);
                    // Example: with entries in slots 0 to 3 and slot 1 expiring, Count drops to 3.
                    // Slots 1 and 2 then copy the sprite, color and visibility of slots 2 and 3,
                    // and slot 3 is hidden below.
                    for (int j = i; j < buffSkillLists.Count; j++) {
                        buffSkillIConSpr[j].spriteName = buffSkillIConSpr[j + 1].spriteName;
                        buffSkillIConSpr[j].color = buffSkillIConSpr[j + 1].color;
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(buffSkillIConSpr[j + 1].gameObject.activeSelf, buffSkillIConSpr[j].gameObject);
                        UtilitySetting.SET_ACTIVE_GAMEOBJECT(Obj_Buff[j + 1].gameObject.activeSelf, Obj_Buff[j].gameObject);
                    }
                    // After the shift, the old last slot, now at index Count, duplicates the slot
                    // before it, so it is hidden.
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, buffSkillIConSpr[buffSkillLists.Count].gameObject);
                    UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_Buff[buffSkillLists.Count].gameObject);
                    break;
                }
                // The alpha step depends on the frame time, so blink speed does not depend on
                // frame rate. If the step comes to 0.05, alpha falls from 1 to 0 in about 20
                // frames.
                fadeT = Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
                // Alpha follows a triangle wave: it falls to 0, climbs back to 1, then falls
                // again. The last step can overshoot 0 or 1 by less than one step.
                if (!isFade) {
                    col.a -= fadeT;
                    if (col.a <= 0f) isFade = true;
                }
                else {
                    col.a += fadeT;
                    if (col.a >= 1f) isFade = false;
                }
                buffSkillIConSpr[i].color = col;
            }
            else if (col.a < 1f) { isFade = false; fadeT = 0; col.a = 1f; buffSkillIConSpr[i].color = col; }
        }
    }

    /// <summary>
    /// The panel stays hidden while it is filled and is shown at the end. Index 1 of mLifeInfo and
    /// mManaInfo is passed as both current and delta, and index 0 as the maximum. Because current
    /// equals delta, SetHP and SetMP take their equal branch and place both bars with no animation.
    /// The buff slots and labels start hidden, and buffSkillLists stays empty until
    /// UpdateCharacterBuffInfo runs.
    /// </summary>
    public void InitializeSetData() {
        buffSkillLists = new List<int>();
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, this.gameObject);
        SetHP(InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[1],
            InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[0],
            InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[1]);
        SetMP(InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[1],
            InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[0],
            InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[1]);
        SetCharacterLevel(UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX));
        SetCharacterName(InGameManager.Instance.Players[0].AvatarInfo.mAvatarName);
        SetTribeSymbol();
        for (int i = 0; i < buffSkillIConSpr.Length; i++) {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, buffSkillIConSpr[i].gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_Buff[i].gameObject);
        }
        // Only this loop checks buffOptionLabel for null; UpdateCharacterBuffInfo indexes it
        // directly.
        if (buffOptionLabel != null) {
            for (int i = 0; i < buffOptionLabel.Length; i++) {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, buffOptionLabel[i].gameObject);
            }
        }
        // The equal branch of SetHP and SetMP has already cleared the direction flags, so zeroing
        // these leaves no animation pending.
        deltaH = 0f;
        deltaM = 0f;
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, this.gameObject);
    }

    /// <summary>
    /// The label shows current/max with group separators from the n0 format. The ratio
    /// deltaHp*100/(maxHp*100) equals deltaHp/maxHp: for example, 600 of 1000 gives 60000/100000 =
    /// 0.6.
    /// </summary>
    public void SetHP(int currentHp, int maxHp, int deltaHp) {
        if (null != LBHp) LBHp.text = string.Format("{0:n0}/{1:n0}", currentHp, maxHp);
        float v = 0f;
        // When current is above delta, UPHp jumps to the delta ratio and UPRuntimeHp later drains
        // down to it.
        if (currentHp > deltaHp) {
            v = ((deltaHp * 100.0f) / (maxHp * 100.0f));
            if (null != UPHp) UPHp.value = v;
            // This is the gap the trailing bar has to cover. If it is zero or negative, the first
            // frame of hpEffectAction just snaps the bars together.
            deltaH = (UPRuntimeHp.value - UPHp.value);
            deltaDmgHp = false; deltaRecoveryHp = true;
        }
        else if (currentHp < deltaHp) {
            v = ((deltaHp * 100.0f) / (maxHp * 100.0f));
            if (null != UPRuntimeHp) UPRuntimeHp.value = v;
            deltaH = (UPRuntimeHp.value - UPHp.value);
            deltaDmgHp = true; deltaRecoveryHp = false;
        }
        else {
            // When the values are equal, both bars take the current ratio and any animation in
            // progress is cancelled.
            v = ((currentHp * 100.0f) / (maxHp * 100.0f));
            if (null != UPHp) UPHp.value = v;
            if (null != UPRuntimeHp) UPRuntimeHp.value = v;

            deltaH = 0.0f;
            deltaDmgHp = false; deltaRecoveryHp = false;
        }
    }

    /// <summary>
    /// Works the same way as SetHP, for the MP bars and deltaM.
    /// </summary>
    public void SetMP(int currentMp, int maxMp, int deltaMp) {
        LBMp.text = string.Format("{0:n0}/{1:n0}", currentMp, maxMp);
        float v = 0f;
        if (currentMp > deltaMp) {
            v = ((deltaMp * 100.0f) / (maxMp * 100.0f));
            if (null != UPMp) UPMp.value = v;
            deltaM = (UPRuntimeMp.value - UPMp.value);
            deltaDmgMp = false; deltaRecoveryMp = true;
        }
        else if (currentMp < deltaMp) {
            v = ((deltaMp * 100.0f) / (maxMp * 100.0f));
            if (null != UPRuntimeMp) UPRuntimeMp.value = v;
            deltaM = (UPRuntimeMp.value - UPMp.value);
            deltaDmgMp = true; deltaRecoveryMp = false;
        }
        else {
            v = ((currentMp * 100.0f) / (maxMp * 100.0f));
            if (null != UPMp) UPMp.value = v;
            if (null != UPRuntimeMp) UPRuntimeMp.value = v;

            deltaM = 0.0f;
            deltaDmgMp = false; deltaRecoveryMp = false;
        }
    }

    /// <summary>
    /// Refreshes HP, MP and level from the same sources as InitializeSetData. Current equals delta
    /// here too, so the bars jump without animation. The name and symbol are not refreshed.
    /// </summary>
    public void UpdateCharacterInfo() {
        SetHP(InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[1],
            InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[0],
            InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[1]);
        SetMP(InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[1],
            InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[0],
            InGameManager.Instance.Players[0].AvatarInfo.mManaInfo[1]);
        SetCharacterLevel(UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX));
    }

    /// <summary>
    /// Rebuilds the buff slots from mSkillBuffInfo. The clear step resets every icon to opaque
    /// white, so a blink in progress does not carry over to the rebuilt slots.
    /// </summary>
    public void UpdateCharacterBuffInfo() {
        if (buffSkillLists != null) {
            buffSkillLists.Clear();
            for (int i = 0; i < buffOptionLabel.Length; i++) {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, buffOptionLabel[i].gameObject);
            }
            for (int i = 0; i < buffSkillIConSpr.Length; i++) {
                buffSkillIConSpr[i].color = new Color(1f, 1f, 1f, 1f);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, buffSkillIConSpr[i].gameObject);
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, Obj_Buff[i].gameObject);
            }
        }
        // The array is read as [row, column], and Length counts every element. With two columns,
        // Length/2 is the row count: a 13x2 array has Length 26 and gives rows 0 to 12. A row is
        // listed when column 0 is nonzero and its time in column 1 is zero or more.
        for (int i = 0; i < InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo.Length / 2; i++) {
            // 버프존재 & 0이상 & 중복체크
            if (InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0] != 0 &&
                    InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 1] >= 0 && !buffSkillLists.Contains(i))
                buffSkillLists.Add(i);
        }

        // cnt goes up once per entry, so it always equals i. That keeps slot k matched to
        // buffSkillLists[k], which the removal shift in Update depends on.
        int cnt = 0;
        for (int i = 0; i < buffSkillLists.Count; i++) {
            // Ids 1, 2, 4 and 8 use the same weapon buff lookup and so show the same icon. Ids 3
            // and 6, and any id above 12, set no sprite, so the slot keeps its old sprite name but
            // is still shown.
            switch (buffSkillLists[i]) {
                case 0:     // 공격력 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(
                                        S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                    S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))));
                    break;
                case 1:     // 방어력 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(
                                        S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                    S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                                                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))));
                    break;
                case 2:     // 전투력 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(
                                        S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                    S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                                                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))));
                    break;
                case 3:     

                    break;
                case 4:     // 공격 회피 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(
                                        S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                    S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                                                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))));
                    break;
                case 5:     // 속성공격력 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))));
                    break;
                case 6:     

                    break;
                case 7:     // 치명타 버프
                    // Ids 7, 9 and 10 pass a fixed skill number instead of a lookup by tribe or
                    // weapon.
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(83)));
                    break;
                case 8:     // 이동속도 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(
                                        S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                    S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                                                S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))));
                    break;
                case 9:     // 호신강기 버프
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(82)));
                    break;
                case 10:    // 호신강기 파괴
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(105)));
                    break;
                case 11:    // 염원 버프 - 무위
                    // Ids 11 and 12 pass the 2D data number straight to GET_SKILL_2DSPR_NAME,
                    // without going through GetSKillIconIndex.
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(
                                    S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                S03_DATA_OBJECT.Instance.GetLockSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])));
                    break;
                case 12:    // 염원 버프 - 자유
                    buffSkillIConSpr[cnt].spriteName = UtilitySetting.GET_SKILL_2DSPR_NAME(
                                    S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(
                                                S03_DATA_OBJECT.Instance.GetFreeSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])));
                    break;
            }
            // Every listed entry is made visible, whichever case ran above.
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, buffSkillIConSpr[cnt].gameObject);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Obj_Buff[cnt].gameObject);
            cnt++;
        }
    }

    public void SetCharacterLevel(int Level) {
        // The level number is joined with a suffix string. The suffix comes from player 0's
        // mLevel, not from the Level argument.
        if (null != LBCharLevel) LBCharLevel.text = Level + UtilitySetting.GetAvatarLevelDesc(InGameManager.Instance.Players[0].AvatarInfo.mLevel);
    }

    public void SetCharacterName(string name) {
        if (LBCharName != null) {
            LBCharName.text = name;
        }
    }

    public void SetTribeSymbol() {
        G_AVATAR_INFO avatarInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

        // An empty guild name shows the tribe sprite untinted. Any other value, including null
        // (which does not equal string.Empty), shows the guild mark in its guild color.
        if (avatarInfo.mGuildName == string.Empty) {
            USTribeSymbol.spriteName = UtilitySetting.Get_TribeSpriteName(avatarInfo.mTribe[0]);
            USTribeSymbol.color = Color.white;
        }
        else {
            USTribeSymbol.spriteName = UtilitySetting.Get_GuildIconSpriteName(avatarInfo.mGuildMarkSort);
            USTribeSymbol.color = UtilitySetting.Get_GuildColor(avatarInfo.mGuildMarkColor);
        }
    }

    /// <summary>
    /// Builds the label text for slot cnt from buff id index. Each case looks up the skill's
    /// current level and the bonus for that level, then formats the bonus with n0 followed by
    /// deltaT. It returns without change if the array or that slot is null. Ids 3, 6 and any id not
    /// listed leave the text empty, but the label is still shown when isActive is true.
    /// </summary>
    void setBuffLabelDesc(int cnt, int index, int deltaT, bool isActive) {   // 지속시간
        if (buffOptionLabel == null) return;
        if (null == buffOptionLabel[cnt]) return;

        string tempStr = string.Empty;
        switch (index) {
            case 0:     // 공격력 버프
                int damageSkillIdx = S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
                int damageSkillLevel = UtilitySetting.GetCurrSkillLv(damageSkillIdx);
                tempStr = string.Format(" 타격축적률 Up : {0:n0}(%) {1}초", S03_DATA_OBJECT.Instance.GetDamageUp(damageSkillIdx, damageSkillLevel), deltaT);
                break;
            case 1:     // 방어력 버프
                int weaponBuff1 = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);
                int weaponBuffSkillLevel1 = UtilitySetting.GetCurrSkillLv(weaponBuff1);
                tempStr = string.Format(" 공격력 Up {0:n0}(%) {1}초 ",
                                                S03_DATA_OBJECT.Instance.GetAttackPowerUp(weaponBuff1, weaponBuffSkillLevel1), deltaT);
                break;
            case 2:     // 전투력 버프
                int weaponBuff2 = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);
                int weaponBuffSkillLevel2 = UtilitySetting.GetCurrSkillLv(weaponBuff2);
                tempStr = string.Format(" 방어력 Up {0:n0}(%) {1}초",
                                                S03_DATA_OBJECT.Instance.GetDefensePowerUp(weaponBuff2, weaponBuffSkillLevel2), deltaT);
                break;
            case 3:     

                break;
            case 4:     // 공격 회피 버프
                int weaponBuff4 = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);
                int weaponBuffSkillLevel4 = UtilitySetting.GetCurrSkillLv(weaponBuff4);
                tempStr = string.Format(" 공격 회피 Up {0:n0} {1}초", S03_DATA_OBJECT.Instance.GetAttackBlockUp(weaponBuff4, weaponBuffSkillLevel4), deltaT);
                break;
            case 5:     // 속성공격력 버프
                int weaponBuff5 = S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
                int weaponBuffSkillLevel5 = UtilitySetting.GetCurrSkillLv(weaponBuff5);
                // The skill index and level are looked up again inline here rather than taken from
                // the two locals above; the values are the same.
                tempStr = string.Format(" 속성 공격력 Up {0:n0}(%) {1}초",
                                                S03_DATA_OBJECT.Instance.GetElementAttackPowerUp(
                                                        S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]),
                                                        UtilitySetting.GetCurrSkillLv(
                                                                S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(
                                                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))), deltaT);
                break;
            case 6:

                break;
            case 7:     // 치명타 버프
                int weaponBuff7 = 83;
                int weaponBuffSkillLevel7 = UtilitySetting.GetCurrSkillLv(weaponBuff7);
                tempStr = string.Format(" 치명 확률 Up {0:n0}(%) {1}초", S03_DATA_OBJECT.Instance.GetCriticalUp(weaponBuff7, weaponBuffSkillLevel7), deltaT);
                break;
            case 8:     // 이동속도 버프
                int weaponBuff6 = S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],
                                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);
                int weaponBuffSkillLevel6 = UtilitySetting.GetCurrSkillLv(weaponBuff6);
                tempStr = string.Format(" 이동 속도 Up {0:n0}(%) {1}초",
                                                S03_DATA_OBJECT.Instance.GetMoveSpeedUp(weaponBuff6, weaponBuffSkillLevel6), deltaT);
                break;
            case 9:     // 호신강기 버프
                int weaponBuff8 = 82;
                int weaponBuffSkillLevel8 = UtilitySetting.GetCurrSkillLv(weaponBuff8);
                tempStr = string.Format("호신 강기 배율 Up {0:n0}(%) {1}초",
                                                S03_DATA_OBJECT.Instance.GetShieldLifeUp(weaponBuff8, weaponBuffSkillLevel8), deltaT);
                break;
            case 10:    // 호신강기 파괴
                int weaponBuff9 = 105;
                int weaponBuffSkillLevel9 = UtilitySetting.GetCurrSkillLv(weaponBuff9);
                // The format has no {1} placeholder, so string.Format ignores deltaT and this
                // label shows no time.
                tempStr = string.Format(" 호신 강기 파괴 Up {0:n0}(%)",
                                                S03_DATA_OBJECT.Instance.GetDestroyShieldUp(105, weaponBuffSkillLevel9), deltaT);
                break;
            default:
                break;
        }
        buffOptionLabel[cnt].text = tempStr;
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, buffOptionLabel[cnt].gameObject);
    }

    /// <summary>
    /// While deltaDmgHp is set, UPHp rises by one step per frame until deltaH runs out, and then it
    /// is snapped onto UPRuntimeHp. The three locals at the top are only computed.
    /// </summary>
    void hpEffectAction() {
        if (deltaDmgHp) {
            float currHp = UPHp.value;
            float deltaHp = UPRuntimeHp.value;
            float deltaHealHp = deltaHp - currHp;

            // Example with step 0.1 and deltaH 0.25: deltaH goes to 0.15, then 0.05, then -0.05,
            // and UPHp rises 0.3 in total, overshooting by 0.05. On the fourth frame the else
            // branch snaps UPHp back onto UPRuntimeHp.
            if (deltaH > 0f) {
                deltaH -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
                if (null != UPHp) UPHp.value += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
            }
            else {
                deltaH = 0f;
                if (null != UPHp && null != UPRuntimeHp) UPHp.value = UPRuntimeHp.value;
                deltaDmgHp = false;
            }
        }
        else if (deltaRecoveryHp) {
            float currHp = UPRuntimeHp.value;
            float deltaHp = UPHp.value;
            float deltaHealHp = currHp - deltaHp;

            // The recovery case mirrors the one above: UPRuntimeHp drops one step per frame toward
            // UPHp, and the last step's overshoot is corrected by the snap on the next frame.
            if (deltaH > 0f) {
                deltaH -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
                if (null != UPRuntimeHp) UPRuntimeHp.value -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
            }
            else {
                deltaH = 0f;
                if (null != UPHp && null != UPRuntimeHp) UPRuntimeHp.value = UPHp.value;
                deltaRecoveryHp = false;
            }
        }
    }

    /// <summary>
    /// Works the same way as hpEffectAction, for the MP bars, driven by deltaM and the two MP
    /// flags.
    /// </summary>
    void mpEffectAction() {
        if (deltaDmgMp) {
            float currMp = UPMp.value;
            float deltaMp = UPRuntimeMp.value;
            float deltaHealMp = deltaMp - currMp;

            if (deltaM > 0f) {
                deltaM -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
                if (null != UPMp) UPMp.value += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
            }
            else {
                deltaM = 0f;
                if (null != UPMp && null != UPRuntimeMp) UPMp.value = UPRuntimeMp.value;
                deltaDmgMp = false;
            }
        }
        else if (deltaRecoveryMp) {
            float currMp = UPRuntimeMp.value;
            float deltaMp = UPMp.value;
            float deltaHealMp = currMp - deltaMp;

            if (deltaM > 0f) {
                deltaM -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
                if (null != UPRuntimeMp) UPRuntimeMp.value -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
            }
            else {
                deltaM = 0f;
                if (null != UPMp && null != UPRuntimeMp) UPRuntimeMp.value = UPMp.value;
                deltaRecoveryMp = false;
            }
        }
    }
}
