/*
 * Drives one quick-slot button. It shows a skill icon, or a plus sprite for an empty slot, and
 * while armed it shows a highlight and sends the pending skill to the server when clicked. The
 * manager first calls Initialize and then SetSkillHotKeyData to record the slot index and draw the
 * icon. SetReadyRegistrationHotSkill arms the slot and Reset disarms it. The click handler reads
 * the pending skill index from the manager, which it finds through UIController.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIQuickSlot : MonoBehaviour
{
    #region Public Variable

    public UISprite QuickSlotSkillIconSpr;
    public UISprite QuickSlotSkillSelectSpr;

    #endregion


    #region Private Variable

    /// <summary>
    /// Zero-based position of this slot, recorded by SetSkillHotKeyData and sent one-based to the
    /// server.
    /// </summary>
    private int currSkillHotkeySlotIndex;
    /// <summary>
    /// Clicks are ignored unless this is true; only SetReadyRegistrationHotSkill sets it, while
    /// Reset and initialize clear it.
    /// </summary>
    private bool isRegistrationReady;

    #endregion


    #region Public Function

    public void Initialize()
    {
        initialize();
    }

    public void SetSkillHotKeyData(int hotkeyIndex, int skillIndex, UIAtlas currSprAtlas)
    {
        currSkillHotkeySlotIndex = hotkeyIndex;
        setSkillIconSpr(skillIndex, currSprAtlas);
    }

    public void OnClickSelectSkillQuickSlot()
    {
        if (!isRegistrationReady)
            return;

        // Stays -1 when the character panel or its UICharacterPanel component cannot be found.
        int currSelectSkillIndex = -1;

        UIObj currObj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, UIName.UICharacter.ToString());
        if(null != currObj)
        {
            UICharacterPanel uiCharacterPanel = currObj.CurrSceneUIObj.GetComponent<UICharacterPanel>();
            if(null != uiCharacterPanel)
            {
                currSelectSkillIndex = uiCharacterPanel.Skill.QuickSlotManager.CurrReadyRegistrationSkillIndex;
            }
        }

        // Index 82 is refused with message 339 when UtilitySetting.IsContainHotkeySkillInfo
        // returns true for it; any other index goes straight to setRegistrationSkill.
        if (currSelectSkillIndex == 82 && UtilitySetting.IsContainHotkeySkillInfo(currSelectSkillIndex))
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(339), Color.red);
            return;
        }

        setRegistrationSkill(currSkillHotkeySlotIndex, currSelectSkillIndex);
    }

    public void SetReadyRegistrationHotSkill(bool isRegistration)
    {
        isRegistrationReady = isRegistration;
        // The highlight follows the flag, shown when armed and hidden when disarmed.
        setActiveSelectSpr(isRegistration);
    }

    public void Reset()
    {
        isRegistrationReady = false;
        setActiveSelectSpr(false);
    }

    #endregion


    #region Private Function

    private void setRegistrationSkill(int currRegistrationSlotIndex, int currRegistrationSkillIndex)
    {
        // Slot indices are zero-based here but are sent one-based, so slot 0 goes out as 1.
        currRegistrationSlotIndex += 1;
        S02_NETWORK_OBJECT.Instance.T_SET_SKILL_HOTKEY(currRegistrationSlotIndex, currRegistrationSkillIndex);
    }

    private void setActiveSelectSpr(bool isActive)
    {
        if (null == QuickSlotSkillSelectSpr)
            return;

        // Flipping the current state only when it differs from isActive leaves the object in the
        // isActive state; equal states return early.
        if (QuickSlotSkillSelectSpr.gameObject.activeSelf == isActive)
            return;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(!QuickSlotSkillSelectSpr.gameObject.activeSelf, QuickSlotSkillSelectSpr.gameObject);
    }

    private void setSkillIconSpr(int skillIndex, UIAtlas sprAtlas)
    {
        // A zero or negative index means an empty slot and shows the plus button sprite instead of
        // a skill icon.
        if(0 >= skillIndex)
        {
            // A null atlas leaves the sprite's current atlas in place.
            if (null != sprAtlas)
                QuickSlotSkillIconSpr.atlas = sprAtlas;

            QuickSlotSkillIconSpr.spriteName = UIName.UI_BTN_PLUS_42X42.ToString();
        }
        else
        {
            // The skill index is turned into a 2D data number, then an icon index, then a sprite
            // name.
            string skillIconSprName = UtilitySetting.GET_SKILL_2DSPR_NAME(
                S03_DATA_OBJECT.Instance.GetSKillIconIndex(
                S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIndex)));

            if (null != sprAtlas)
                QuickSlotSkillIconSpr.atlas = sprAtlas;
            QuickSlotSkillIconSpr.spriteName = skillIconSprName;
        }

        // The icon is shown in both branches, undoing the hide done in initialize.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, QuickSlotSkillIconSpr.gameObject);
    }

    private void initialize()
    {
        isRegistrationReady = false;

        if (null != QuickSlotSkillIconSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, QuickSlotSkillIconSpr.gameObject);

        if (null != QuickSlotSkillSelectSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, QuickSlotSkillSelectSpr.gameObject);
    }

    #endregion
}
