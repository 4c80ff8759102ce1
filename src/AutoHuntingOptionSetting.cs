/*
 * Drives the auto-hunting options panel: it fills labels and toggles from OptionData and the
 * current avatar's per-weapon auto-hunt data, and turns button clicks into option changes sent
 * through S02_NETWORK_OBJECT.T_SET_AUTO_HUNT_INFO. Most click handlers only send, and the toggles
 * and saved OptionData change when UpdataOptionData is called with a slot index and value.
 * UpdataOptionData shifts that value from the stored 1-based numbering to 0-based sprite indexes
 * before lighting toggles and saving. Skill slots are kept per weapon, with the consumable, knife
 * and bow slots WEAPON_TYPE_OFFSET_NUM apart, a layout that SendNetworkOptionChangeData and
 * UpdataOptionData both follow. InitializeContents sets labels, lights toggles from saved data,
 * re-saves the clamped values and initializes the attached skill list.
 */
using UnityEngine;

public class AutoHuntingOptionSetting : UIObjContents
{
    public UILabel AttackSkillSetLabel;
    public UILabel OneTargetSkillLabel;
    public UILabel MultiTartgetSkillLabel;
    public UILabel AutoAttackPlanLabel;
    public UILabel HoldingAttackPlanLabel;
    public UILabel MovingAttackPlanLabel;
    public UILabel MultiTargetSkillActiveConditionLabel;
    public UILabel Desc_1;
    public UILabel ItemlootingLabel;
    public UILabel[] ItemlootingConditionLabel;
    /// <summary>
    /// Skill icon sprites for the reserved single-target and multi-target slots, rewritten by
    /// setReservationSkillSpr from the current weapon's auto-hunt data.
    /// </summary>
    public UISprite[] ReservationSkillSprs;
    /// <summary>
    /// Selection markers: element 0 belongs to the single-target skill button and element 1 to the
    /// multi-target one; reset and both skill-set click handlers index them directly, so at least
    /// two entries are needed.
    /// </summary>
    public UISprite[] SkillSelectedSprs;
    /// <summary>
    /// One background per attack plan, indexed by the 0-based plan; setAttackPlanActive lights
    /// exactly one of them.
    /// </summary>
    public UISprite[] AutoAttackPlanToggleBGSprs;
    /// <summary>
    /// One background per multi-target monster-count choice, indexed 0-based as
    /// setMultiTargetMonsterActive receives it.
    /// </summary>
    public UISprite[] MultiTargetSkillActiveConditionToggleBGSprs;
    /// <summary>
    /// Looting condition backgrounds, indexed by GLOBAL_DEFINE.ITEM_LOOTING_CONDITION values in
    /// UpdataOptionData and by loop position in initialize, so the array order has to follow those
    /// enum values.
    /// </summary>
    public UISprite[] ItemLootingConditionBGSprs;
    /// <summary>
    /// Element 0 is used for empty skill slots and element 1 for skill icons; see setSkills.
    /// </summary>
    public UIAtlas[] atlasDatas;
    public UIOptionSkillList UiOptionSkillList;

    /// <summary>
    /// Toggles the single-target selection marker and asks the skill list to change reservation
    /// slot 0; this method itself sends nothing to the network.
    /// </summary>
    public void OnClickOneTargetSkillSet()
    {
        // The sound plays before the null checks, so it plays even when neither the marker nor the
        // list is assigned.
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        if (null != SkillSelectedSprs[0])
        {
            setSkillSelectedActive(0, !SkillSelectedSprs[0].gameObject.activeSelf);
        }

        if (null != UiOptionSkillList)
        {
            UiOptionSkillList.SetChangeOptionAutoHungingReservationSlill(0, true);
        }
    }

    /// <summary>
    /// Multi-target counterpart of OnClickOneTargetSkillSet, using marker and reservation slot 1.
    /// </summary>
    public void OnClickMultiTargetSkillSet()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        if (null != SkillSelectedSprs[1])
        {
            setSkillSelectedActive(1, !SkillSelectedSprs[1].gameObject.activeSelf);
        }

        if (null != UiOptionSkillList)
        {
            UiOptionSkillList.SetChangeOptionAutoHungingReservationSlill(1, true);
        }
    }

    /// <summary>
    /// Copies the current weapon's stored single- and multi-target skill pair from mAutoHuntInfo
    /// into OptionSetting, then redraws the reserved skill icons. A weapon outside the three cases
    /// copies nothing but still redraws, and SaveOptionSettingData is not called here.
    /// </summary>
    public void UpdateAutoSKills()
    {
        // mWeapon selects which pair of mAutoHuntInfo elements applies: 0 and 1 for the
        // consumable, 2 and 3 for the knife, 4 and 5 for the bow.
        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
        {
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_CONSUME:
                OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[0]);
                OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[1]);
                break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_KNIFE:
                OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[2]);
                OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[3]);
                break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_BOW:
                OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[4]);
                OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[5]);
                break;
        }

        setReservationSkillSpr();
    }

    /// <summary>
    /// Requests the attack plan COMBAT; the toggle itself is lit later by UpdataOptionData or
    /// initialize, not here.
    /// </summary>
    public void OnClickHoldHuntingEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ATTACK_PLAN, (int)GLOBAL_DEFINE.HUNT_ATTACK_PLAN.COMBAT);
    }

    /// <summary>
    /// Same path as OnClickHoldHuntingEnable with the plan CHANGE_ATTACK.
    /// </summary>
    public void OnClickMoveHuntingEnable()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ATTACK_PLAN, (int)GLOBAL_DEFINE.HUNT_ATTACK_PLAN.CHANGE_ATTACK);
    }

    /// <summary>
    /// Each of the five count buttons sends one fixed HUNT_MULTI_TARGET_MONSTER_CNT value and
    /// leaves the toggles to UpdataOptionData.
    /// </summary>
    public void OnClickTargetMonsterCNT_1()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_MONSTER_CNT, (int)GLOBAL_DEFINE.HUNT_MULTI_TARGET_MONSTER_CNT.CNT_4);
    }

    public void OnClickTargetMonsterCNT_2()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_MONSTER_CNT, (int)GLOBAL_DEFINE.HUNT_MULTI_TARGET_MONSTER_CNT.CNT_5);
    }

    public void OnClickTargetMonsterCNT_3()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_MONSTER_CNT, (int)GLOBAL_DEFINE.HUNT_MULTI_TARGET_MONSTER_CNT.CNT_6);
    }

    public void OnClickTargetMonsterCNT_4()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_MONSTER_CNT, (int)GLOBAL_DEFINE.HUNT_MULTI_TARGET_MONSTER_CNT.CNT_7);
    }

    public void OnClickTargetMonsterCNT_5()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
        sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_MONSTER_CNT, (int)GLOBAL_DEFINE.HUNT_MULTI_TARGET_MONSTER_CNT.CNT_8);
    }

    /// <summary>
    /// Sends the opposite of the stored equipment looting state: a stored ON sends OFF, and any
    /// other stored value sends ON. When OptionData or its OptionSetting is missing, no sound plays
    /// and nothing is sent.
    /// </summary>
    public void OnClickItemLootingCondition_1()
    {
        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);

            sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_EQUIP,
                (OptionData.Instance.OptionSetting.GetItemLootingCondition((int)GLOBAL_DEFINE.HUNT_ITEM_LOOTING_CONDITION.EQUIPMENT) == (byte)GLOBAL_DEFINE.HUNT_ONOFF.ON)
                    ? (int)GLOBAL_DEFINE.HUNT_ONOFF.OFF
                    : (int)GLOBAL_DEFINE.HUNT_ONOFF.ON);
        }
    }

    /// <summary>
    /// Same toggle rule as OnClickItemLootingCondition_1, for the usable-item condition.
    /// </summary>
    public void OnClickItemLootingCondition_2()
    {
        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
            sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_USEABLE,
                (OptionData.Instance.OptionSetting.GetItemLootingCondition((int)GLOBAL_DEFINE.HUNT_ITEM_LOOTING_CONDITION.USEABLE) == (byte)GLOBAL_DEFINE.HUNT_ONOFF.ON)
                    ? (int)GLOBAL_DEFINE.HUNT_ONOFF.OFF
                    : (int)GLOBAL_DEFINE.HUNT_ONOFF.ON);
        }
    }

    /// <summary>
    /// Same toggle rule as OnClickItemLootingCondition_1, for the ETC condition.
    /// </summary>
    public void OnClickItemLootingCondition_3()
    {
        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
            sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_ETC,
                (OptionData.Instance.OptionSetting.GetItemLootingCondition((int)GLOBAL_DEFINE.HUNT_ITEM_LOOTING_CONDITION.ETC) == (byte)GLOBAL_DEFINE.HUNT_ONOFF.ON)
                    ? (int)GLOBAL_DEFINE.HUNT_ONOFF.OFF
                    : (int)GLOBAL_DEFINE.HUNT_ONOFF.ON);
        }
    }

    /// <summary>
    /// Same toggle rule for the ticket condition; the state is read through
    /// HUNT_ITEM_LOOTING_CONDITION while the change is sent under its HUNT_OPTION_TYPE slot.
    /// </summary>
    public void OnClickItemLootingCondition_4()
    {
        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);
            sendNetworkOptionChangeData((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_TICKET,
                (OptionData.Instance.OptionSetting.GetItemLootingCondition((int)GLOBAL_DEFINE.HUNT_ITEM_LOOTING_CONDITION.TICKEBT) == (byte)GLOBAL_DEFINE.HUNT_ONOFF.ON)
                    ? (int)GLOBAL_DEFINE.HUNT_ONOFF.OFF
                    : (int)GLOBAL_DEFINE.HUNT_ONOFF.ON);
        }
    }

    /// <summary>
    /// Applies one option slot change to the panel and to OptionData. The value is first shifted to
    /// 0-based: anything at or below 1 becomes 0 and larger values drop by 1, so 3 becomes 2,
    /// lights the third attack-plan toggle, and setAttackPlanActive saves 3 again. Paths that add 1
    /// back (skills, looting) therefore store values of 2 and up unchanged but turn 0, 1 or
    /// negatives into 1.
    /// </summary>
    public void UpdataOptionData(int optionSlotIndex, int optionSlotValue)
    {
        if ((optionSlotValue - 1) <= 0)
        {
            optionSlotValue = 0;
        }
        else
        {
            // 1 빼주는 이유 디비상에 디폴트 이므로 ON 으로 되어 있어 0 번부터 인덱싱 해주기위해 사용.
            --optionSlotValue;
        }

        // The skill cases accept the base slot plus 0, 1 or 2 times WEAPON_TYPE_OFFSET_NUM, the
        // same per-weapon indexes SendNetworkOptionChangeData produces, and all three store into
        // the same OptionSetting field whatever the weapon.
        switch (optionSlotIndex)
        {
            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL:
            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 1:
            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 2:
                if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
                {
                    OptionData.Instance.OptionSetting.SetOneTargetSkillIndex(optionSlotValue + 1); // 스킬슬롯 인덱스 저장은 디비에서나 클라에서 1번부터 시작이기 때문에 +1
                    OptionData.Instance.SaveOptionSettingData();
                }

                // Redraw the reserved icons, then clear both selection markers and reset the skill
                // list so no marker stays lit after the change is applied.
                setReservationSkillSpr();
                reset();

                if (null != UiOptionSkillList)
                {
                    UiOptionSkillList.Reset();
                }
            break;

            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL:
            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 1:
            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 2:
                if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
                {
                    OptionData.Instance.OptionSetting.SetMultiTargetSkillIndex(optionSlotValue + 1); // 스킬슬롯 인덱스 저장은 디비에서나 클라에서 1번부터 시작이기 때문에 +1
                    OptionData.Instance.SaveOptionSettingData();
                }

                setReservationSkillSpr();
                reset();

                if (null != UiOptionSkillList)
                {
                    UiOptionSkillList.Reset();
                }
            break;

            // Attack plan and monster count take the 0-based value directly; their setters light
            // one toggle and save value + 1.
            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ATTACK_PLAN:
                setAttackPlanActive(optionSlotValue);
            break;

            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_MONSTER_CNT:
                setMultiTargetMonsterActive(optionSlotValue);
            break;

            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_EQUIP:
                // When this condition's background sprite is null, setItemLootingConditionActive
                // is skipped, so the stored looting value is not updated either.
                if (null != ItemLootingConditionBGSprs[(int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.EQUIP])
                {
                    setItemLootingConditionActive((int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.EQUIP, (optionSlotValue + 1)); // 약접 혹은 좌표 문제로 1 을 더해준다.
                }
            break;

            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_USEABLE:
                if (null != ItemLootingConditionBGSprs[(int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.USEABLE])
                {
                    setItemLootingConditionActive((int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.USEABLE, (optionSlotValue + 1)); // 약접 혹은 좌표 문제로 1 을 더해준다.
                }
            break;

            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_ETC:
                if (null != ItemLootingConditionBGSprs[(int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.ETC])
                {
                    setItemLootingConditionActive((int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.ETC, (optionSlotValue + 1)); // 약접 혹은 좌표 문제로 1 을 더해준다.
                }
            break;

            case (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ITEM_LOOTING_CONDITION_TICKET:
                if (null != ItemLootingConditionBGSprs[(int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.TICKEBT])
                {
                    setItemLootingConditionActive((int)GLOBAL_DEFINE.ITEM_LOOTING_CONDITION.TICKEBT, (optionSlotValue + 1)); // 약접 혹은 좌표 문제로 1 을 더해준다.
                }
                break;
            // Slot indexes that match no case are ignored.
            default: break;
        }
    }

    /// <summary>
    /// Moves a generic AUTO_HUNT_1_TARGET_SKILL or AUTO_HUNT_MULTI_TARGET_SKILL index to the
    /// current weapon's slot by adding WEAPON_TYPE_OFFSET_NUM times 0 for the consumable, 1 for the
    /// knife or 2 for the bow. For example, a bow with the multi-target index sends
    /// AUTO_HUNT_MULTI_TARGET_SKILL + 2 × WEAPON_TYPE_OFFSET_NUM. Other indexes, or a weapon
    /// outside the three, pass through unchanged, and the private sender still drops a -1 in either
    /// argument.
    /// </summary>
    public void SendNetworkOptionChangeData(int optionSlotIndex, int optionSlotValue)
    {
        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
        {
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_CONSUME:
                if (optionSlotIndex == (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL)
                {
                    optionSlotIndex = (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL;
                }

                if (optionSlotIndex == (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL)
                {
                    optionSlotIndex = (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL;
                }
            break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_KNIFE:
                if (optionSlotIndex == (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL)
                {
                    optionSlotIndex = (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM;
                }

                if (optionSlotIndex == (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL)
                {
                    optionSlotIndex = (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM;
                }
            break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_BOW:
                if (optionSlotIndex == (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL)
                {
                    optionSlotIndex = (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 2;
                }

                if (optionSlotIndex == (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL)
                {
                    optionSlotIndex = (int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 2;
                }
            break;
        }

        sendNetworkOptionChangeData(optionSlotIndex, optionSlotValue);
    }

    /// <summary>
    /// Panel setup runs before the base class's own initialization.
    /// </summary>
    public override void InitializeContents()
    {
        initialize();
        base.InitializeContents();
    }

    /// <summary>
    /// Clears both selection markers, then runs the base reset.
    /// </summary>
    public override void Reset(int type = 0)
    {
        reset();
        base.Reset();
    }

    /// <summary>
    /// Asks to clear the current weapon's single-target skill slot by sending SKILL_REMOVE_SLOT_NUM
    /// straight to T_SET_AUTO_HUNT_INFO, without the -1 check of sendNetworkOptionChangeData; a
    /// weapon outside the three cases sends nothing.
    /// </summary>
    public void OnClickRemoveAttackSkillSlot_0()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);

        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
        {
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_CONSUME:
                S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO(0, (int)GLOBAL_DEFINE.SKILL_REMOVE_SLOT_NUM);
            break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_KNIFE:
                S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 1, (int)GLOBAL_DEFINE.SKILL_REMOVE_SLOT_NUM);
            break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_BOW:
                S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_1_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 2, (int)GLOBAL_DEFINE.SKILL_REMOVE_SLOT_NUM);
            break;
        }
    }

    /// <summary>
    /// Multi-target counterpart of OnClickRemoveAttackSkillSlot_0, using the same per-weapon
    /// offsets.
    /// </summary>
    public void OnClickRemoveAttackSkillSlot_1()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(EFFECT_SOUND_TYPE.COMMON_BUTTON);

        switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon)
        {
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_CONSUME:
                S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL, (int)GLOBAL_DEFINE.SKILL_REMOVE_SLOT_NUM);
                break;
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_KNIFE:
                S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 1, (int)GLOBAL_DEFINE.SKILL_REMOVE_SLOT_NUM);
                break;
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_BOW:
                S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO((int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_MULTI_TARGET_SKILL + (int)GLOBAL_DEFINE.WEAPON_TYPE_OFFSET_NUM * 2, (int)GLOBAL_DEFINE.SKILL_REMOVE_SLOT_NUM);
            break;
        }
    }

    /// <summary>
    /// Labels and reserved icons are set first. The plan and monster-count toggles are then lit
    /// from saved values, and their setters save again, so a stored 0 or 1 both come back as index
    /// 0 and are written back as 1.
    /// </summary>
    private void initialize()
    {
        setReservationSkillSpr();
        setAttackSkillSetLabels();
        setAutoAttackPlanLabels();
        setDetailSetLabels();

        int tempAttackPlanIndex = OptionData.Instance.OptionSetting.GetAttackPlaneIdx() - 1;// - 1 이유는 스프라이트 인덱스가 0부터 시작하고 현재 DB 에는 1부터 시작하므로 -1
        if (tempAttackPlanIndex <= 0)
        {
            tempAttackPlanIndex = 0;
        }
        setAttackPlanActive(tempAttackPlanIndex);

        int tempMultiTargetConditionCnt = OptionData.Instance.OptionSetting.GetMultiTargetSkillActiveConditionIndex() - 1; // - 1 이유는 스프라이트 인덱스가 0부터 시작하고 현재 DB 에는 1부터 시작하므로 -1
        if (tempMultiTargetConditionCnt <= 0)
        {
            tempMultiTargetConditionCnt = 0;
        }

        setMultiTargetMonsterActive(tempMultiTargetConditionCnt);

        //Item Looting Condition Setting
        if (ItemLootingConditionBGSprs != null)
        {
            // Each looting condition is read by its array position: a stored 2 hides that
            // background, and any other value shows it.
            for (int i = 0; i < ItemLootingConditionBGSprs.Length; ++i)
            {
                if (OptionData.Instance.OptionSetting.GetItemLootingCondition(i) == (byte)2)
                {
                    setItemLootingConditionBGSpr(i, false);
                }
                else
                {
                    setItemLootingConditionBGSpr(i, true);
                }
            }
        }

        if (SkillSelectedSprs != null)
        {
            // All selection markers start hidden; every element must be assigned, since each one's
            // gameObject is read.
            for (int i = 0; i < SkillSelectedSprs.Length; ++i)
            {
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillSelectedSprs[i].gameObject);
            }
        }

        if (null != UiOptionSkillList)
        {
            UiOptionSkillList.Initialize();
        }
    }

    /// <summary>
    /// This reads the stored plan as 1-based, which matches what setAttackPlanActive stores.
    /// </summary>
    private void setAttackPlans()
    {
        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null && AutoAttackPlanToggleBGSprs != null)
        {
            // The stored plan is re-read on every pass; only the toggle at stored value minus 1 is
            // lit, so a stored 3 lights toggle 2 and a stored 0 lights none.
            for (int i = 0; i < AutoAttackPlanToggleBGSprs.Length; ++i)
            {
                if (i == (OptionData.Instance.OptionSetting.GetAttackPlaneIdx() - 1)) // - 1 이유는 스프라이트 인덱스가 0부터 시작하고 현재 DB 에는 1부터 시작하므로 -1
                {
                    setAutoAttackPlanBgSprs(i, true);
                }
                else
                {
                    setAutoAttackPlanBgSprs(i, false);
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides one plan background; a null array or null element is skipped, but index has
    /// to be inside the array.
    /// </summary>
    private void setAutoAttackPlanBgSprs(int index, bool isActive)
    {
        if (AutoAttackPlanToggleBGSprs == null)
        {
            return;
        }

        if (null != AutoAttackPlanToggleBGSprs[index])
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, AutoAttackPlanToggleBGSprs[index].gameObject);
        }
    }

    /// <summary>
    /// Same null handling as setAutoAttackPlanBgSprs, for the monster-count backgrounds.
    /// </summary>
    private void setMultiTargetToggleBGSpr(int index, bool isActive)
    {
        if (MultiTargetSkillActiveConditionToggleBGSprs == null)
        {
            return;
        }

        if (null != MultiTargetSkillActiveConditionToggleBGSprs[index])
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, MultiTargetSkillActiveConditionToggleBGSprs[index].gameObject);
        }
    }

    /// <summary>
    /// Same null handling as setAutoAttackPlanBgSprs, for the looting condition backgrounds.
    /// </summary>
    private void setItemLootingConditionBGSpr(int index, bool isActive)
    {
        if (ItemLootingConditionBGSprs == null)
        {
            return;
        }

        if (null != ItemLootingConditionBGSprs[index])
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ItemLootingConditionBGSprs[index].gameObject);
        }
    }

    /// <summary>
    /// Labels left unassigned are skipped; each assigned one gets a fixed message in white.
    /// </summary>
    private void setAttackSkillSetLabels()
    {
        if (null != AttackSkillSetLabel)
        {
            UtilitySetting.SET_LABEL(AttackSkillSetLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_04), Color.white);
        }

        if (null != OneTargetSkillLabel)
        {
            UtilitySetting.SET_LABEL(OneTargetSkillLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_05), Color.white);
        }

        if (null != MultiTartgetSkillLabel)
        {
            UtilitySetting.SET_LABEL(MultiTartgetSkillLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_06), Color.white);
        }
    }

    private void setAutoAttackPlanLabels()
    {
        if (null != AutoAttackPlanLabel)
        {
            UtilitySetting.SET_LABEL(AutoAttackPlanLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_08), Color.white);
        }

        if (null != HoldingAttackPlanLabel)
        {
            UtilitySetting.SET_LABEL(HoldingAttackPlanLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_09), Color.white);
        }

        if (null != MovingAttackPlanLabel)
        {
            UtilitySetting.SET_LABEL(MovingAttackPlanLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_10), Color.white);
        }
    }

    private void setDetailSetLabels()
    {
        if (null != MultiTargetSkillActiveConditionLabel)
        {
            UtilitySetting.SET_LABEL(MultiTargetSkillActiveConditionLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_12), Color.white);
        }

        if (null != ItemlootingLabel)
        {
            UtilitySetting.SET_LABEL(ItemlootingLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(MESSAGE_INDEX.AUTOHUNTING_OPTION_LABEL_15), Color.white);
        }

        // Condition labels take consecutive messages in array order: element 0 gets message 176,
        // element 1 gets 177 and so on, so reordering the array changes which text each label
        // shows.
        if (ItemlootingConditionLabel != null)
        {
            int tempMessageIndx = 176;
            for (int i = 0; i < ItemlootingConditionLabel.Length; ++i)
            {
                // 순서 보장을 위해서 직접 입력.
                UtilitySetting.SET_LABEL_FIXCOLOR(ItemlootingConditionLabel[i], S03_DATA_OBJECT.Instance.GET_MESSAGE(tempMessageIndx + i));
            }
        }
    }

    /// <summary>
    /// Lights exactly one plan toggle and saves idx in its 1-based form. An idx outside the array
    /// range lights none of them, but it is still saved.
    /// </summary>
    private void setAttackPlanActive(int idx)
    {
        if (AutoAttackPlanToggleBGSprs == null)
        {
            return;
        }

        // Every toggle is written on each call, so the previously lit plan is turned off.
        for (int i = 0; i < AutoAttackPlanToggleBGSprs.Length; ++i)
        {
            if (i == idx)
            {
                setAutoAttackPlanBgSprs(i, true);
            }
            else
            {
                setAutoAttackPlanBgSprs(i, false);
            }
        }

        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetAttackPlaneIdx(idx + 1);// + 1 이유는 클라에서는 0부터 시작하고 저장값은 DB 와 같이 1부터 시작하므로 +1
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Lights exactly one monster-count toggle and saves the index in 1-based form. The five count buttons
    /// send CNT_4 through CNT_8, which come back here as toggles 0 to 4 only if those codes are
    /// consecutive and start at 1.
    /// </summary>
    private void setMultiTargetMonsterActive(int cnt)
    {
        if (MultiTargetSkillActiveConditionToggleBGSprs == null)
        {
            return;
        }

        // Every toggle is written on each call, so the previously lit count is turned off; a cnt
        // outside the array lights none but is still saved.
        for (int i = 0; i < MultiTargetSkillActiveConditionToggleBGSprs.Length; ++i)
        {
            if (i == cnt)
            {
                setMultiTargetToggleBGSpr(i, true);
            }
            else
            {
                setMultiTargetToggleBGSpr(i, false);
            }
        }

        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetMultiTargetSkillActiveConditionIndex(cnt + 1);
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Shows the background only when optionSlotValue equals HUNT_ONOFF.ON, then stores
    /// optionSlotValue as it is and saves. UpdataOptionData passes the value with 1 added back, so
    /// a received 2 arrives here as 2.
    /// </summary>
    private void setItemLootingConditionActive(int idx, int optionSlotValue)
    {
        if (ItemLootingConditionBGSprs == null)
        {
            return;
        }

        if (null != ItemLootingConditionBGSprs[idx])
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(optionSlotValue == (int)GLOBAL_DEFINE.HUNT_ONOFF.ON ? true : false, ItemLootingConditionBGSprs[idx].gameObject);
        }

        if (OptionData.Instance != null && OptionData.Instance.OptionSetting != null)
        {
            OptionData.Instance.OptionSetting.SetItemLootingConditionIndex(idx, optionSlotValue); // ETC 만 2 가 DEFAULT 이고 나머지는 1이 DEFAULT 이다.
            OptionData.Instance.SaveOptionSettingData();
        }
    }

    /// <summary>
    /// Index 0 is the single-target marker and 1 the multi-target one; a null array or element is
    /// skipped.
    /// </summary>
    private void setSkillSelectedActive(int index, bool isActive)
    {
        if (SkillSelectedSprs == null)
        {
            return;
        }

        if (null != SkillSelectedSprs[index])
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SkillSelectedSprs[index].gameObject);
        }
    }

    /// <summary>
    /// Walks ReservationSkillSprs and, by the parity of i, looks up the single- or multi-target
    /// skill of the current weapon. A skill index at or below HUNT_SELECTED_SKILL_TYPE.NONE clears
    /// the slot with the empty atlas and an empty sprite name; otherwise the icon name is found
    /// through the skill's 2D data number. The target sprites are fixed elements rather than
    /// element i, so each pair of loop passes rewrites the same two sprites.
    /// </summary>
    private void setReservationSkillSpr()
    {
        int skillIdx = (int)GLOBAL_DEFINE.HUNT_SELECTED_SKILL_TYPE.NONE;

        for (int i = 0; i < ReservationSkillSprs.Length; ++i)
        {
            if (i % 2 == (int)GLOBAL_DEFINE.HUNT_SLOT_IDX.ONETARGET)
            {
                skillIdx = getSkillIndex((int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);

                if (skillIdx <= (int)GLOBAL_DEFINE.HUNT_SELECTED_SKILL_TYPE.NONE)
                {
                    setSkills((int)GLOBAL_DEFINE.HUNT_SKILL_TYPE.NONE, string.Empty, ReservationSkillSprs[0]);
                }
                else
                {
                    setSkills((int)GLOBAL_DEFINE.HUNT_SKILL_TYPE.ACTIVE, UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIdx)), ReservationSkillSprs[(int)GLOBAL_DEFINE.HUNT_SLOT_IDX.ONETARGET]);
                }
            }
            else
            {
                skillIdx = getSkillIndex((int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.MULTI_TARGET_SKIL, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon);

                if (skillIdx <= (int)GLOBAL_DEFINE.HUNT_SELECTED_SKILL_TYPE.NONE)
                {
                    setSkills((int)GLOBAL_DEFINE.HUNT_SKILL_TYPE.NONE, string.Empty, ReservationSkillSprs[1]);
                }
                else
                {
                    setSkills((int)GLOBAL_DEFINE.HUNT_SKILL_TYPE.ACTIVE, UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIdx)), ReservationSkillSprs[(int)GLOBAL_DEFINE.HUNT_SLOT_IDX.MULTITARGET]);
                }
            }
        }
    }

    /// <summary>
    /// Reads mAutoHuntInfo at the weapon's HUNT_WEAPON_INFO offset plus the slot type. Any slotType
    /// other than ONE_TARGET_SKILL is read as multi-target, and a weapon outside the three cases
    /// returns -1.
    /// </summary>
    private int getSkillIndex(int slotType, int weapon)
    {
        int skillIdx = -1;

        switch (weapon)
        {
            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_CONSUME:
                if (slotType == (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL)
                {
                    skillIdx = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_WEAPON_INFO.CONSUMABLE + (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL];
                }
                else
                {
                    skillIdx = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_WEAPON_INFO.CONSUMABLE + (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.MULTI_TARGET_SKIL];
                }
            break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_KNIFE:
                if (slotType == (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL)
                {
                    skillIdx = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_WEAPON_INFO.KNIFE + (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL];
                }
                else
                {
                    skillIdx = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_WEAPON_INFO.KNIFE + (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.MULTI_TARGET_SKIL];
                }
            break;

            case (int)T_AVATAR_EQUIP_INDEX.WEAPON_BOW:
                if (slotType == (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL)
                {
                    skillIdx = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_WEAPON_INFO.BOW + (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.ONE_TARGET_SKILL];
                }
                else
                {
                    skillIdx = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_WEAPON_INFO.BOW + (int)GLOBAL_DEFINE.HUNT_SKILL_SLOT_TYPE.MULTI_TARGET_SKIL];
                }
            break;
        }

        return skillIdx;
    }
    
    /// <summary>
    /// A null sprite is ignored. NONE picks atlasDatas[0] and any other type picks atlasDatas[1],
    /// so atlasDatas needs two entries.
    /// </summary>
    private void setSkills(int type, string sprName, UISprite spr)
    {
        if (null == spr)
        {
            return; //예외처리.
        }

        if (type == (int)GLOBAL_DEFINE.HUNT_SKILL_TYPE.NONE)
        {
            spr.atlas = atlasDatas[0];

            spr.spriteName = sprName;
        }
        else
        {
            spr.atlas = atlasDatas[1];

            spr.spriteName = sprName;
        }
    }

    /// <summary>
    /// A -1 in either argument suppresses the send. Local toggles and OptionData are not touched
    /// here; UpdataOptionData updates them.
    /// </summary>
    private void sendNetworkOptionChangeData(int optionSlotIndex, int optionSlotValue)
    {
        if (optionSlotIndex != -1 && optionSlotValue != -1)
        {
            S02_NETWORK_OBJECT.Instance.T_SET_AUTO_HUNT_INFO(optionSlotIndex, optionSlotValue);
        }
    }

    /// <summary>
    /// Hides both selection markers; SkillSelectedSprs must hold at least two elements, since it is
    /// indexed before setSkillSelectedActive checks the array.
    /// </summary>
    private void reset()
    {
        if (null != SkillSelectedSprs[0])
        {
            setSkillSelectedActive(0, false);
        }

        if (null != SkillSelectedSprs[1])
        {
            setSkillSelectedActive(1, false);
        }
    }
}
