/*
 * Manages the panel of quick slots used to place a skill onto a hotkey. Initialize loads the skill
 * icon atlas, creates the per-slot skill array, prepares each slot and both labels, and fills the
 * slots from the current avatar's hotkey info. SetRegistrationCurrSkill stores the skill waiting
 * to be placed, arms every slot and shows the panel; a slot click then reads
 * CurrReadyRegistrationSkillIndex back from this manager. OnClickClose clears that index, disarms
 * the slots and hides the panel, and Reset refreshes the slot contents before closing.
 */
using UnityEngine;

public class UIQuickSlotManager : MonoBehaviour
{
    #region Publice Variable

    public UIQuickSlot[] QuickSlots;
    public UILabel TitleLabel;
    public UILabel SubTitleLabel;

    /// <summary>
    /// Current Register skill index
    /// 현재 등록 스킬 인덱스
    /// </summary>
    public int CurrReadyRegistrationSkillIndex
    {
        get;
        private set;
    }

    #endregion


    #region Private Variable

    private UIAtlas skillAtlas;
    private UIAtlas defaultAtlas;
    /// <summary>
    /// Holds one skill index per quick slot, with 0 for an empty slot; its length matches
    /// QuickSlots.
    /// </summary>
    private int[] reservationSkillList;

    #endregion


    #region Public Function

    public void Initialize()
    {
        loadAtlas();

        initialize();
    }

    public void SetRegistrationCurrSkill(int skillIndex)
    {
        CurrReadyRegistrationSkillIndex = skillIndex;

        if(null != QuickSlots)
        {
            // Initialize must run first, since it creates reservationSkillList, whose length
            // bounds this loop.
            for(int index = 0; index < reservationSkillList.Length; index++)
            {
                QuickSlots[index].SetReadyRegistrationHotSkill(true);
            }
        }

        SetActiveSkillQuickSlot(true);
    }

    public void SetActiveSkillQuickSlot(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    public void OnClickClose()
    {
        // A value of -1 marks that no skill is waiting to be placed.
        CurrReadyRegistrationSkillIndex = -1;

        if(null != QuickSlots)
        {
            for (int index = 0; index < reservationSkillList.Length; index++)
            {
                QuickSlots[index].Reset();
            }
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, gameObject);
        // The broadcast tells other listeners to reset their skill info view.
        BroadCastMessenger.Broadcast(BroadCastType.UI_SKILL_INFO_VIEW_RESET);
    }

    public void Reset()
    {
        // Slot contents are rebuilt before closing, so the reset slots show the latest hotkey
        // data.
        setQuickSlotSkills();
        OnClickClose();
    }

    #endregion


    #region Private Function

    private void loadAtlas()
    {
        GameObject UI = AssetLoad.CreateUIAtlasLoad(AtlasFolderName.SkillIcon.ToString());
        // If the atlas object fails to load, skillAtlas stays null and setSkillIconSpr keeps each
        // sprite's existing atlas.
        if (UI != null)
            skillAtlas = UI.GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Check whether the current skill is reservable.
    /// 현재 스킬 예약가능 여부를 체크합니다.
    /// </summary>
    /// <returns></returns>
    private bool checkCurrSkillReservePossible(int currSkillIndex)
    {
        // Only skills that UtilitySetting classes as the attack type can be placed.
        return UtilitySetting.IsCurrSkillTypeAttack(currSkillIndex);
    }

    /// <summary>
    ///  Quick slot skill setting function
    /// 퀵슬롯 스킬 설정 함수
    /// </summary>
    private void setQuickSlotSkills()
    {
        // The avatar's mWeapon value picks which block of four hotkey entries fills the slots.
        int currCharacterJobIndex = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon;
        // Clearing first makes every slot that no entry fills read as 0, which is drawn as empty.
        System.Array.Clear(reservationSkillList, 0, reservationSkillList.Length);

        for(int index = 0; index < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo.Length; index++)
        {
            // Skipped if it can not be reserved.
            // 예약할수 없는 경우 넘어감
            if (!checkCurrSkillReservePossible(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[index]))
                continue;

            // Values 1, 2 and 3 take hotkey entries 0–3, 4–7 and 8–11, and any other value falls
            // back to 0–3; with value 2, for example, entry 5 lands in slot 1.
            switch (currCharacterJobIndex)
            {
                case 1:
                    if (0 <= index && index < 4)
                    {
                        reservationSkillList[index] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[index];
                    }
                    break;
                case 2:
                    if (4 <= index && index < 8)
                    {
                        reservationSkillList[index - 4] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[index];
                    }
                    break;
                case 3:
                    if (8 <= index && index < 12)
                    {
                        reservationSkillList[index - 8] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[index];
                    }
                    break;
                default:
                    if (0 <= index && index < 4)
                    {
                        reservationSkillList[index] = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillHotkeyInfo[index];
                    }
                    break;
            }
        }

        // Empty slots use the default atlas, registered skills use the skill icon atlas
        for (int index = 0; index < reservationSkillList.Length; index++)
        {
            // An index of 0 makes UIQuickSlot show its plus button sprite.
            if (0 == reservationSkillList[index])
            {
                QuickSlots[index].SetSkillHotKeyData(index, reservationSkillList[index], defaultAtlas);
                continue;
            }

            QuickSlots[index].SetSkillHotKeyData(index, reservationSkillList[index], skillAtlas);
        }
    }

    private void setTitleLabel()
    {
        if(null != TitleLabel)
        {
            UtilitySetting.SET_LABEL(TitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(348), Color.white);
        }
    }

    private void setSubTitleLabel()
    {
        if(null != SubTitleLabel)
        {
            // The subtitle colour is written as 0–255 channel values scaled to Unity's 0–1 range.
            UtilitySetting.SET_LABEL(SubTitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(349), new Color(132 / 255f, 159 / 255f, 178 / 255f));
        }
    }

    private void initialize()
    {
        // With no slots assigned, nothing is set up, including reservationSkillList.
        if (null == QuickSlots)
            return;

        if(null == reservationSkillList)
        {
            // Created only once; its values are rebuilt on each refresh.
            reservationSkillList = new int[QuickSlots.Length];
        }

        // Each slot is reset to hidden sprites before setQuickSlotSkills draws its icon.
        for(int index = 0; index < QuickSlots.Length; index++)
        {
            QuickSlots[index].Initialize();
        }

        setTitleLabel();
        setSubTitleLabel();
        setQuickSlotSkills();
    }

    #endregion
}
