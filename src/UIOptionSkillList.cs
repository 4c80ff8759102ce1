/*
 * A panel for choosing a skill for an auto-hunting slot. attackSkillList holds skill IDs taken
 * from column 0 of the current avatar's mSkillInfo, and the scroll view reads it row by row
 * through GetSkillDataIndex. initialize builds a list filtered only by skill type.
 * SetChangeOptionAutoHungingReservationSlill rebuilds it filtered by slot and tribe, then resizes
 * the scroll view. Registration and Close find the active UIOption and call the
 * AutoHuntingOptionSetting in its third content object.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOptionSkillList : MonoBehaviour
{
    public UIOptionSkillScrollView  ScrollView;
    public UILabel                  skillChangeListLabel;

    /// <summary>
    /// Created in initialize. It holds each skill ID once, in mSkillInfo row order, and its Count
    /// is the row count given to the scroll view.
    /// </summary>
    List<int>                       attackSkillList;

    /// <summary>
    /// Slot being edited; -1 after initialize, Reset or OnClickClose.
    /// </summary>
    private int                     currSelectAutoHuntingSkillSlotIndex;

    public void Initialize()
    {
        initialize();

        setActivate(false);
    }

    /// <summary>
    /// The order matters: the slot is stored, the list is rebuilt for it, and only then is the
    /// scroll view given the slot and the new Count, so rows match the list.
    /// </summary>
    public void SetChangeOptionAutoHungingReservationSlill(int skillSlot, bool isActivate)
    {
        currSelectAutoHuntingSkillSlotIndex = skillSlot;

        resortAttackSkillLists(currSelectAutoHuntingSkillSlotIndex);

        if (ScrollView != null)
        {
            ScrollView.Initialize(currSelectAutoHuntingSkillSlotIndex, attackSkillList.Count);
            ScrollView.Reset();
        }

        setActivate(isActivate);
    }

    public void SetSkillInfo(int currSelectSkillIndex, int currSelectItemIndex)
    {
        // Ignores skill indices of 0 or below. Otherwise it only highlights row
        // currSelectItemIndex, and the skill index itself is not used further.
        if (currSelectSkillIndex <= 0)  return;

        if (ScrollView != null)
        {
            ScrollView.OnCurrSelectItem(currSelectItemIndex);
        }
    }

	public void SetActivate(bool isActivate)
	{
        setActivate(isActivate);
	}

	/// <summary>
	/// Maps a scroll-view row to a skill ID. Rows outside the list return -1; with 3 entries, row 3
	/// gives -1.
	/// </summary>
	public int GetSkillDataIndex(int currSkillIndex)
    {
        if (currSkillIndex < 0) return -1;
        if (currSkillIndex >= attackSkillList.Count) return -1;

        return attackSkillList[currSkillIndex];
    }

    /// <summary>
    /// If the slot already holds this skill, message 339 is shown and nothing is sent. Otherwise
    /// the change is passed to the auto-hunting content, if the option UI is open.
    /// </summary>
    public void SetRegistrationCurrSkill(int skillIndex)
    {
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAutoHuntInfo[currSelectAutoHuntingSkillSlotIndex] == skillIndex)
        {
            //이미 등록해지된 마법이라 등록할 수 없습니다. 마법 페이지에서 등록해제를 일어주세요.
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(339), Color.red);
            return;
        }

        UIObj playOptionUIobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");

        if (null != playOptionUIobj)
        {
            UIOption uiOption = playOptionUIobj.CurrSceneUIObj.GetComponent<UIOption>();

            if (null != uiOption)
            {
                // 자동훈련 컨텐츠와 연결 시켜준다.
                AutoHuntingOptionSetting autoHuntingContent = uiOption.uiObjContents[2].GetComponent<AutoHuntingOptionSetting>();
                autoHuntingContent.SendNetworkOptionChangeData(currSelectAutoHuntingSkillSlotIndex, skillIndex);
            }
        }
    }

    /// <summary>
    /// Unlike Reset, this also calls Reset(0) on the auto-hunting content of the open option UI
    /// before the list is cleared and hidden.
    /// </summary>
    public void OnClickClose()
    {
        currSelectAutoHuntingSkillSlotIndex = -1;

        UIObj playOptionUIobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIOption");

        if (null != playOptionUIobj)
        {
            UIOption uiOption = playOptionUIobj.CurrSceneUIObj.GetComponent<UIOption>();

            if (null != uiOption)
            {
                AutoHuntingOptionSetting autoHuntingContent = uiOption.uiObjContents[2].GetComponent<AutoHuntingOptionSetting>();
                autoHuntingContent.Reset(0);
            }
        }

        if (null != ScrollView)
        {
            ScrollView.Reset();
        }

        setActivate(false);
    }

	/// <summary>
	/// Clears the slot and the scroll view and hides the panel, without touching the option UI.
	/// </summary>
	public void Reset()
	{
        currSelectAutoHuntingSkillSlotIndex = -1;

        if (null != ScrollView)
        {
            ScrollView.Reset();
        }

        setActivate(false);
	}

    #region Private Method
    /// <summary>
    /// The list is built before ScrollView.Initialize, so the scroll view gets the right Count.
    /// Slot 0 is passed as the type index.
    /// </summary>
    private void initialize()
    {
        currSelectAutoHuntingSkillSlotIndex = -1;

        if (null == attackSkillList) attackSkillList = new List<int>();

        setSkillChangeListLabel();
        sortAttackSkillList();

        if (null != ScrollView)
        {
            ScrollView.Initialize(0, attackSkillList.Count);
        }
    }

    /// <summary>
    /// Keeps rows whose skill ID is positive and whose GET_TYPE_INFO_1 is 2. Their tribe value must
    /// be 1 or match FindCurrCharacterSkillTribeCondition(1, row). For slot 0, GET_TYPE_INFO_2 must
    /// be 2 or 3; for any other slot it must be 4 or 5. Contains drops repeated IDs.
    /// </summary>
    private void resortAttackSkillLists(int selectAutoHuntingSkillSlotIndex)
    {
        //사용 가능한 스킬 ID
        if (null != attackSkillList) attackSkillList.Clear();

        // Length counts every element of the 2-D array, so halving it gives the row count when
        // each row has two columns: 40 elements give 20 rows, and only column 0 is read.
        for (int skillLoop = 0; skillLoop < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; skillLoop++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0] <= 0)    continue;
            
            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) == 2)
            {
                //문파기술이 아닌 것, 소지중인 문파기술일 경우에만 유효하니다.
                if (S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) != 1 && UtilitySetting.FindCurrCharacterSkillTribeCondition(1, skillLoop) != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]))
                    continue;
                
                if (0 == selectAutoHuntingSkillSlotIndex)
                {
                    if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) == 2 ||
                        S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) == 3)
                    {
                        if (!attackSkillList.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]))
                        {
                            attackSkillList.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]);
                        }
                    }
                }
                else
                {
                    if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) == 4 ||
                        S03_DATA_OBJECT.Instance.GET_TYPE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) == 5)
                    {
                        if (!attackSkillList.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]))
                        {
                            attackSkillList.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Despite the name, nothing is reordered. It keeps every positive ID whose GET_TYPE_INFO_1 is
    /// 2, in mSkillInfo order, with no slot or tribe filter.
    /// </summary>
    private void sortAttackSkillList()
    {
        //사용 가능한 스킬 ID
        if (null != attackSkillList) attackSkillList.Clear();

        for (int skillLoop = 0; skillLoop < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2; skillLoop++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0] <= 0)    continue;

            if (S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]) == 2)
            {
                if (!attackSkillList.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]))
                {
                    attackSkillList.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[skillLoop, 0]);
                }
            }
        }
    }

    private void setSkillChangeListLabel()
    {
        if (null != skillChangeListLabel)
        {
            UtilitySetting.SET_LABEL(skillChangeListLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(340), Color.white);//"공격스킬"
        }
    }

    /// <summary>
    /// Shows or hides the whole panel object. Initialize, Reset and OnClickClose hide it, and
    /// SetChangeOptionAutoHungingReservationSlill applies its isActivate argument.
    /// </summary>
    private void setActivate(bool isActivate)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, this.gameObject);
    }
    #endregion
}
