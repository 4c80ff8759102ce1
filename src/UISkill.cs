/*
 * Drives a tabbed skill screen for the current avatar. A tab click rebuilds the list of skill data
 * indices for that step, sorts it, and passes its count to the scroll view. The first entry is
 * then shown in the info panel, or the panel is hidden when the list is empty. While enabled, the
 * class listens for broadcast messages that refresh the widgets, register a skill to the quick
 * slots, show a skill's details, restore the last selection after a slot closes, or redraw the
 * skill point label. InitializeContents must run before any tab or Reset call, because it creates
 * the lists that the rebuild fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UISkill : UIObjContents {
    /// <summary>
    /// Both arrays are indexed by step value, so their order must match the step enum. Each
    /// sprite's parent must carry a UIButton, and MenuLabel needs at least as many entries as
    /// SelectMenuSpr.
    /// </summary>
    public UISprite[] SelectMenuSpr;
    public UILabel[] MenuLabel;
    public UIQuickSlotManager           QuickSlotManager;
    public UISkillScrollView            SkillScrollView;
    public UISkillInfo                  UiSkillInfoSet;
    public UIWeaponPreset               WeaponPreset;
    public UILabel                      SkillPointLabel;

    /// <summary>
    /// Holds skill data indices, not row positions. The sort step replaces it with a new list, and
    /// GetSkillDataIndex maps a row position back to an entry.
    /// </summary>
    List<int>                       currActivateSkillIndexs;    //  무기와 현재 Step에 따른 인덱스

    /// <summary>
    /// Pairs a skill index with its computed sort score. It is used only as scratch data inside
    /// setSkillListSort.
    /// </summary>
    public struct SkilSortlInfo {
        public int skillIndex;
        public int sortPoint;
    }
    List<SkilSortlInfo>             skillSortInfoList;          //  리스트 소팅 정보 리스트..

    /// <summary>
    /// Set to -1 by reset, which matches no step, so the next changeStep always rebuilds the list
    /// even for the same tab.
    /// </summary>
    int currActiveStep;

    /// <summary>
    /// Last selected skill index and its row position. OnCloseClikSlot uses them to restore the
    /// selection, and both stay 0 until a positive skill index arrives.
    /// </summary>
    int currRegistSkillIndex;
    int currRegistItemIndex;

    // Skill Module..
    private void OnEnable() 
    {
        // Each listener added here has a matching RemoveListener in OnDisable with the same
        // message id and method; keep the two lists in step when adding a message.
        BroadCastMessenger.AddListener ((int)eMessengerBroadCastList.refreshSkillInfoList, new PCallback (UpdateSkillInfoList));
        BroadCastMessenger<int, int>.AddListener ((int)eMessengerBroadCastList.registrationCurrSkill, new PCallback<int,int>(SetRegistrationCurrSkill));
        BroadCastMessenger<int, int>.AddListener ((int)eMessengerBroadCastList.setSkillInfo, new PCallback<int,int>(SetSkillInfo));
        BroadCastMessenger.AddListener ((int)eMessengerBroadCastList.setClickLotCloseInSkillModule, new PCallback (OnCloseClikSlot));
        BroadCastMessenger.AddListener((int)eMessengerBroadCastList.setSkillPointLabelInSkillModule, new PCallback(setSkillPointLabel));
    }

    private void OnDisable() 
    {
        BroadCastMessenger.RemoveListener ((int)eMessengerBroadCastList.refreshSkillInfoList, new PCallback (UpdateSkillInfoList));
        BroadCastMessenger<int, int>.RemoveListener ((int)eMessengerBroadCastList.registrationCurrSkill, new PCallback<int,int>(SetRegistrationCurrSkill));
        BroadCastMessenger<int, int>.RemoveListener ((int)eMessengerBroadCastList.setSkillInfo, new PCallback<int,int>(SetSkillInfo));
        BroadCastMessenger.RemoveListener ((int)eMessengerBroadCastList.setClickLotCloseInSkillModule, new PCallback (OnCloseClikSlot));
        BroadCastMessenger.RemoveListener((int)eMessengerBroadCastList.setSkillPointLabelInSkillModule, new PCallback(setSkillPointLabel));
    }

    /// <summary>
    /// Tab handlers. Clicking the tab that is already active does nothing, because changeStep
    /// returns early when the step is unchanged.
    /// </summary>
    public void OnClick_COMMON_Skill() {
        changeStep ((int)eSkillStep.COMMON_STEP);
    }

    public void OnClick_ATTACK_Skill() {
        changeStep ((int)eSkillStep.ATTACK_STEP);
    }

    public void OnClick_BUFF_Skill() {
        changeStep ((int)eSkillStep.BUFF_STEP);
    }

    public void OnClick_PASSIVE_Skill() {
        changeStep ((int)eSkillStep.PASSIVE_STEP);
    }

    /// <summary>
    /// Ignores indices of zero or below. Otherwise it stores the selection, highlights the row in
    /// the scroll view, then fills and shows the info panel. doActive calls it with the first list
    /// entry and row 0.
    /// </summary>
    public void SetSkillInfo(int currSelectSkillIndex, int currSelectItemIndex) 
    {
        if(currSelectSkillIndex <= 0)
            return;

        currRegistSkillIndex    = currSelectSkillIndex;
        currRegistItemIndex     = currSelectItemIndex;

        if(null != SkillScrollView)
        {
            SkillScrollView.OnCurrSelectItem(currSelectItemIndex);
        }

        if(null != UiSkillInfoSet)
        {
            UiSkillInfoSet.SetSkillInfoData(currSelectSkillIndex);
            UiSkillInfoSet.SetActiveSkillInfo(true);
        }
    }

    /// <summary>
    /// Clears the quick slot manager before handing it the skill. It then reuses SetSkillInfo for
    /// the stored selection and the row highlight, and finally hides the info panel's object, so
    /// the panel stays closed after a registration.
    /// </summary>
    public void SetRegistrationCurrSkill(int currSelectSkillIndex, int currSelectItemIndex) 
    {
        if(currSelectSkillIndex <= 0)
            return;

        if(null != QuickSlotManager)
        {
            QuickSlotManager.Reset();
            QuickSlotManager.SetRegistrationCurrSkill(currSelectSkillIndex);
        }
        currRegistSkillIndex    = currSelectSkillIndex;
        currRegistItemIndex     = currSelectItemIndex;

        SetSkillInfo(currSelectSkillIndex, currSelectItemIndex);
        // UiSkillInfoSet is used here without a null check, so it must be assigned. The whole
        // GameObject is turned off right after SetSkillInfo made the panel active.
        UiSkillInfoSet.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps a row position in the current tab to its skill data index and returns -1 when out of
    /// range. For a list [12, 5, 30], position 1 gives 5 and position 3 gives -1.
    /// </summary>
    public int GetSkillDataIndex(int currSkillIndex) 
    {
        if(currSkillIndex < 0)
            return -1;

        if(currSkillIndex >= currActivateSkillIndexs.Count)
            return -1;

        return currActivateSkillIndexs[currSkillIndex];
    }

    /// <summary>
    /// Handler for the refresh message. It plays a UI sound, resets the three child widgets and
    /// redraws the point label, but it does not rebuild or re-sort currActivateSkillIndexs.
    /// </summary>
    public void UpdateSkillInfoList() 
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(286);
        if(null != SkillScrollView)
        {
            SkillScrollView.Reset();
        }

        if(null != QuickSlotManager)
        {
            QuickSlotManager.Reset();
        }

        if(null != UiSkillInfoSet)
        {
            UiSkillInfoSet.Reset();
        }

        setSkillPointLabel();
    }

    /// <summary>
    /// initialize runs before the base call, so the lists and child widgets are ready first.
    /// </summary>
    public override void InitializeContents() {
		initialize ();
        base.InitializeContents ();
    }

    /// <summary>
    /// reset sets the step to -1 first, so the change to COMMON_STEP always rebuilds the list and
    /// selects its first entry.
    /// </summary>
    public override void Reset(int type = 0) {
        reset ();

        changeStep ((int)eSkillStep.COMMON_STEP);
        setSkillPointLabel();
        base.Reset ();
    }

    /// <summary>
    /// Order matters here: the lists are created before the child widgets initialize, and weapon
    /// preset 0 is selected. reset then leaves the step at -1 with the panels hidden, and the list
    /// stays empty until Reset or a tab click.
    /// </summary>
    void initialize() 
    {
        setMenuLabels();
        setSkillPointLabel();
        currActivateSkillIndexs = new List<int>();
        skillSortInfoList = new List<SkilSortlInfo>();

        if(null != QuickSlotManager)
        {
            QuickSlotManager.Initialize();
        }

        if(null != WeaponPreset)
        {
            WeaponPreset.Initialize();
            WeaponPreset.SelectWeaponPresetData(0);
        }

        reset ();
    }

    /// <summary>
    /// Fills the tab captions from the message table for the COMMON, ATTACK and BUFF steps; no
    /// caption is set for the passive tab here. The array is indexed directly, so it must be long
    /// enough to reach BUFF_STEP.
    /// </summary>
    void setMenuLabels() 
    {
        if (MenuLabel == null)
        {
            return;
        }

        if(null != MenuLabel[(int)eSkillStep.COMMON_STEP])
        {
            UtilitySetting.SET_LABEL(MenuLabel[(int)eSkillStep.COMMON_STEP], S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eTableMESSAGE.SKILL_COMMON), UnityEngine.Color.white);
        }

        if(null != MenuLabel[(int)eSkillStep.ATTACK_STEP])
        {
            UtilitySetting.SET_LABEL(MenuLabel[(int)eSkillStep.ATTACK_STEP], S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eTableMESSAGE.WORD_ATTACK), UnityEngine.Color.white);
        }

        if(null != MenuLabel[(int)eSkillStep.BUFF_STEP])
        {
            UtilitySetting.SET_LABEL(MenuLabel[(int)eSkillStep.BUFF_STEP], S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eTableMESSAGE.WORD_BUFF), UnityEngine.Color.white);
        }
    }

    /// <summary>
    /// Returning early avoids rebuilding the list and replaying the click sound when the current
    /// tab is clicked again.
    /// </summary>
    void changeStep(int nextStep) 
    {
        if(currActiveStep == nextStep)
            return;

        currActiveStep = nextStep;
        doActive(currActiveStep);
    }

    /// <summary>
    /// Every case fills the list for its step and initializes the scroll view with that step and
    /// the list count. A value matching no step falls back to the COMMON_STEP list.
    /// </summary>
    void doActive(int activeStep) 
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);
        switch(activeStep)
        {
            case (int)eSkillStep.COMMON_STEP:
                {
                    setCurrActivateSkillSetIndexs((int)eSkillStep.COMMON_STEP);
                    if(null != SkillScrollView)
                    {
                        SkillScrollView.Initialize((int)eSkillStep.COMMON_STEP, currActivateSkillIndexs.Count);
                    }
                }
            break;
            case (int)eSkillStep.ATTACK_STEP:
                {
                    setCurrActivateSkillSetIndexs((int)eSkillStep.ATTACK_STEP);
                    if(null != SkillScrollView)
                    {
                        SkillScrollView.Initialize((int)eSkillStep.ATTACK_STEP, currActivateSkillIndexs.Count);
                    }
                }
            break;
            case (int)eSkillStep.BUFF_STEP:
                {
                    setCurrActivateSkillSetIndexs((int)eSkillStep.BUFF_STEP);
                    if(null != SkillScrollView)
                    {
                        SkillScrollView.Initialize((int)eSkillStep.BUFF_STEP, currActivateSkillIndexs.Count);
                    }
                }
            break;
            case (int)eSkillStep.PASSIVE_STEP:
                {
                    setCurrActivateSkillSetIndexs((int)eSkillStep.PASSIVE_STEP);
                    if(null != SkillScrollView)
                    {
                        SkillScrollView.Initialize((int)eSkillStep.PASSIVE_STEP, currActivateSkillIndexs.Count);
                    }
                }
            break;

            default:
                {
                    setCurrActivateSkillSetIndexs((int)eSkillStep.COMMON_STEP);
                    if(null != SkillScrollView)
                    {
                        SkillScrollView.Initialize((int)eSkillStep.COMMON_STEP, currActivateSkillIndexs.Count);
                    }
                }
            break;
        }

        // The raw step is passed on, so a value that matched no case highlights no tab.
        setSelectMenuSpr(activeStep);
        // For example, if the sorted list is [44, 7], skill 44 is shown at row 0. An empty list
        // hides the info panel instead, and UiSkillInfoSet must be assigned for that path.
        if(currActivateSkillIndexs.Count > 0)
        {
            SetSkillInfo(currActivateSkillIndexs[0], 0);
        }
        else
        {
            UiSkillInfoSet.SetActiveSkillInfo(false);
        }
    }

    /// <summary>
    /// Scans the avatar's learned-skill rows in order and returns the first row that passes the
    /// same type and tribe filters the list builder uses for the step. It returns 0 when nothing
    /// matches, which looks the same as a match in row 0.
    /// </summary>
    int getCurrSkillDataStartIndex(int type) 
    {
        int firstSkillOrderIndex    = 0;
        // Length of a 2D array counts every element, so halving it gives the row count only when
        // the table has two columns. For example, a [10,2] table has Length 20, giving 10 rows.
        int skillDataCount          = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2;
        for(int i=0; i<skillDataCount; i++)
        {
            // A skill index of zero or below marks an empty row.
            if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] <= 0)
                continue;

            if((int)eSkillStep.COMMON_STEP == type) 
            {
                if( (int)eSkillType.SKILLTYPE_ACTIVE != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                    continue;
                    
                firstSkillOrderIndex    = i;
                break;
            } 
            else if((int)eSkillStep.ATTACK_STEP == type) 
            {
                if( (int)eSkillType.SKILLTYPE_ATTACK != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                    continue;

                // A tribe requirement of Null accepts any character. Otherwise it must equal
                // FindCurrCharacterSkillTribeCondition for slot 0 or slot 1 and this row, and both
                // checks must pass.
                if(
                    (int)eTribeCondition.Null != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) &&
                    UtilitySetting.FindCurrCharacterSkillTribeCondition(0, i) != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])
                )
                {
                    continue;
                }
                
                if( (int)eTribeCondition.Null != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) &&
                    UtilitySetting.FindCurrCharacterSkillTribeCondition(1, i) != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])
                )
                {
                    continue;
                }
                    
                firstSkillOrderIndex    = i;
                break;
            }
            else if((int)eSkillStep.BUFF_STEP == type) 
            {
                if( (int)eSkillType.SKILLTYPE_BUFF != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                    continue;
                    
                firstSkillOrderIndex    = i;
                break;
            }
            else 
            {
                // This branch handles PASSIVE_STEP and any other unrecognised value.
                if( (int)eSkillType.SKILLTYPE_PASIVE != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                    continue;
                    
                firstSkillOrderIndex    = i;
                break;
            }
        }
        return firstSkillOrderIndex;
    }

    /// <summary>
    /// Builds the list in two phases: fixed skills looked up from tribe[0] and weapon for the
    /// attack and buff steps, then a scan of the learned-skill table. A Contains check guards every
    /// add, so no index appears twice, and the result is sorted at the end.
    /// </summary>
    void setCurrActivateSkillSetIndexs(int type) 
    {        
        // The null check only guards Clear; the Contains and Add calls below need the list, so
        // initialize must have run.
        if(null != currActivateSkillIndexs)
        {
            currActivateSkillIndexs.Clear();
        }

        if((int)eSkillStep.ATTACK_STEP == type) 
        {
            // The attack step seeds the lock, free and attack 01 to 03 skills from data lookups,
            // whether or not they appear in the learned table.
            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetLockSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetLockSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]));
            }

            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetFreeSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetFreeSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]));
            }

            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetAttack01SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetAttack01SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon));
            }

            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetAttack02SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetAttack02SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon));
            }
            
            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0],S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon));
            }

            // Attack 04 and 05 are added only when the avatar level is 40 or above.
            if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= 40) {
                if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetAttack04SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))) {
                    currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetAttack04SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon));
                }
                
                if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetAttack05SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))) {
                    currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetAttack05SkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon));
                }
            }
        }
        else if((int)eSkillStep.BUFF_STEP == type ) 
        {
            // The buff step seeds the damage, tribe common buff and weapon buff skills before the
            // scan.
            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetDamageSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]));
            }

            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetTribeCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]));
            }

            if(!currActivateSkillIndexs.Contains(S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon))) {
                currActivateSkillIndexs.Add(S03_DATA_OBJECT.Instance.GetWeaponBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon));
            }
        }

        // Same row count rule as in getCurrSkillDataStartIndex.
        int skillDataCount          = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo.Length / 2;
        for(int i=0; i<skillDataCount; i++) 
        {
            if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0] <= 0)
                continue;
                
            // COMMON adds party skills whatever their type, then adds active-type skills. A skill
            // that is both is added once because of the Contains guard.
            if((int)eSkillStep.COMMON_STEP == type) 
            {
                if( (int)eSkillAvailability.SKILLCONDITION_PARTY == S03_DATA_OBJECT.Instance.CheckPartySkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) 
                {
                    if(!currActivateSkillIndexs.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) {
                        currActivateSkillIndexs.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                    }
                }

                if( (int)eSkillType.SKILLTYPE_ACTIVE != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                {
                    continue;
                }

                if(!currActivateSkillIndexs.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) {
                    currActivateSkillIndexs.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                }
            } 
            else if((int)eSkillStep.ATTACK_STEP == type) 
            {
                // Same type and tribe filters as the attack branch of getCurrSkillDataStartIndex.
                if( (int)eSkillType.SKILLTYPE_ATTACK != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                    continue;

                if(
                    (int)eTribeCondition.Null != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) &&
                    UtilitySetting.FindCurrCharacterSkillTribeCondition(0, i) != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])
                )
                {
                    continue;
                }
                
                if(
                    (int)eTribeCondition.Null != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]) &&
                    UtilitySetting.FindCurrCharacterSkillTribeCondition(1, i) != S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])
                )
                {
                    continue;
                }
                    
                if(!currActivateSkillIndexs.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) {
                    currActivateSkillIndexs.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                }
            }
            else if((int)eSkillStep.BUFF_STEP == type) 
            {
                // Common buff skills are added before the tribe and type checks, so they appear
                // even when those checks reject them.
                if( (int)eSkillAvailability.SKILLCONDITION_COMMON == S03_DATA_OBJECT.Instance.CheckCommonBuffSkillIndex(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) 
                {
                    if(!currActivateSkillIndexs.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) {
                        currActivateSkillIndexs.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                    }
                }

                // Unlike the attack branch, there is no Null exemption: the skill's second tribe
                // value must equal the lookup for the current tribe and weapon.
                int tribeType       = S03_DATA_OBJECT.Instance.GET_TRIBE_INFO_2_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                if(
                    tribeType != UtilitySetting.FindCurrCharacterSkillTribeCondition(
                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], 
                        S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWeapon
                    )
                )
                {
                    continue;
                }

                if( (int)eSkillType.SKILLTYPE_BUFF != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                {
                    continue;
                }

                if(!currActivateSkillIndexs.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) {
                    currActivateSkillIndexs.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                }
            }
            else 
            {
                // Passive and any other step value keep only skills whose type is
                // SKILLTYPE_PASIVE.
                if( (int)eSkillType.SKILLTYPE_PASIVE != S03_DATA_OBJECT.Instance.GET_TYPE_INFO_1_WITH_SKILL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]))   
                {
                    continue;
                }

                if(!currActivateSkillIndexs.Contains(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0])) {
                    currActivateSkillIndexs.Add(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillInfo[i, 0]);
                }
            }
        }

        // The field now refers to a new sorted list rather than the one just filled.
        currActivateSkillIndexs             = setSkillListSort(currActivateSkillIndexs);
    }

    /// <summary>
    /// Score is the current skill level plus 1000 when the skill is on a hotkey, sorted from
    /// highest to lowest. For example, A (level 3) scores 3, B (level 1, hotkeyed) scores 1001 and
    /// C (level 5) scores 5, giving the order B, C, A.
    /// </summary>
    List<int> setSkillListSort(List<int> skillList) 
    {
        // The scratch list is cleared on each call, so scores from an earlier tab never carry
        // over.
        skillSortInfoList.Clear();
        {
            SkilSortlInfo skillInfo;
            int sortPointValue;
            for(int i=0; i<skillList.Count; i++) 
            {
                sortPointValue          = 0;
                sortPointValue         += UtilitySetting.GetCurrSkillLv(skillList[i]);
                if(UtilitySetting.IsContainHotkeySkillInfo(skillList[i])) 
                {
                    sortPointValue     += 1000;
                }

                skillInfo.skillIndex    = skillList[i];
                skillInfo.sortPoint     = sortPointValue;
                skillSortInfoList.Add(skillInfo);
            }
        }

        // LINQ OrderByDescending is stable, so skills with equal scores keep the order in which
        // they were built. Hotkeyed skills lead as long as levels stay under 1000.
        skillSortInfoList                   = skillSortInfoList.OrderByDescending(x=>x.sortPoint).ToList();
        List<int> result                    = new List<int>();
        for(int i=0; i<skillSortInfoList.Count; i++) 
        {
            result.Add(skillSortInfoList[i].skillIndex);
        }

        return result;
    }

    /// <summary>
    /// Compares the tab position with the step value. The matching tab's parent button gets the ON
    /// background and a white label; every other tab gets the OFF background and a fixed dimmed
    /// label colour.
    /// </summary>
    void setSelectMenuSpr(int index) 
    {
        for(int i=0; i<SelectMenuSpr.Length; i++) {
            if(i == index)
            {
                SelectMenuSpr[i].transform.parent.GetComponent<UIButton>().normalSprite = "UI_IMG_TAP_BG_ON";
                MenuLabel[i].color              = Color.white;
            }
            else
            {
                SelectMenuSpr[i].transform.parent.GetComponent<UIButton>().normalSprite = "UI_IMG_TAP_BG_OFF";
                MenuLabel[i].color              = new Color32(0x80, 0x79, 0x8D, 0xFF);
            }
        }
    }

    /// <summary>
    /// Resets the scroll view, then reselects the stored skill and row. While no positive skill has
    /// been stored, SetSkillInfo returns at once and only the reset takes effect.
    /// </summary>
    void OnCloseClikSlot() 
    {
        SkillScrollView.Reset();

        SetSkillInfo(currRegistSkillIndex, currRegistItemIndex);
    }

    /// <summary>
    /// Sets the step to -1 so the next changeStep always rebuilds, then hides the quick slots and
    /// the info panel. The stored selection is left as it is.
    /// </summary>
    void reset() 
    {
        currActiveStep = -1;

        if(null != QuickSlotManager)
        {
            QuickSlotManager.SetActiveSkillQuickSlot(false);
        }

        if(null != UiSkillInfoSet)
        {
            UiSkillInfoSet.SetActiveSkillInfo(false);
        }
    }

    /// <summary>
    /// Formats the avatar's skill points with "{0:n0}", meaning group separators and no decimals
    /// under the current culture; for example, 12345 becomes "12,345" in en-US.
    /// </summary>
    void setSkillPointLabel()
    {
        if (null != SkillPointLabel)
        {
            UtilitySetting.SET_LABEL(SkillPointLabel
                ,string.Format("{0:n0}",S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mSkillPoint)
                , UnityEngine.Color.white
            );
        }
    }
}
