/*
 * Drives one skill hotkey button. Initialize binds a slot and a skill, a tap fires the skill
 * through InputManager, and holding the button fills SkillBgSpr until this slot's weapon skill
 * list opens. After SetActiveSkillActEffect, a deactivation overlay drains each frame by
 * Time.deltaTime times GLOBAL_DELTA_T until it hides. The CM_ATK_1_DARK skill instead follows the
 * shared UtilitySetting.HOSIN_UI_AMOUNT and its delay flag. The UIButton press callbacks and
 * Update share the press state fields.
 */
using UnityEngine;

public class UISkillHotBtn : MonoBehaviour
{
    public UISprite SkillDeActiveBgSpr;
    public UISprite SkillBgSpr;
    public UISprite SkillSpr;
    public BoxCollider BoxCollider;

    /// <summary>
    /// Set by OnPressed; cleared by release, by a finished long press, by SetActiveSkillActEffect
    /// or by reset.
    /// </summary>
    bool isPressed = false;
    public int currSkillIndex = 0;
    int currSkillSlotIndex = 0;

    /// <summary>
    /// Slot of the skill just fired; -1 after SetActiveSkillActEffect or reset.
    /// </summary>
    public int actCurrSkillSlotIndex;

    bool activatePressedEffect = false;
    /// <summary>
    /// Scaled seconds a press must last before the fill starts; reset sets it to 1.
    /// </summary>
    float delayT = 0;
    float delayDeltaT = 0;
    bool deActiveSkillEffect = false;

    void Update ()
    {
        // With no skill bound the overlay is forced full and nothing else runs this frame.
        if (currSkillIndex <= 0)
        {
            SkillDeActiveBgSpr.fillAmount = 1;
            return;
        }
        #region DeActive Skill
        if (deActiveSkillEffect && !isPressed && null != SkillDeActiveBgSpr)
        {
            if (currSkillIndex == (int)GlobalEnumList.E_SkillTable.CM_ATK_1_DARK)
            {
                // For this skill the overlay shows the shared HOSIN_UI_AMOUNT while the delay flag
                // is set, and is hidden once the flag clears.
                if (UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE)
                    SkillDeActiveBgSpr.fillAmount = UtilitySetting.HOSIN_UI_AMOUNT;
                else
                {
                    SkillDeActiveBgSpr.fillAmount = 1;
                    setDeActiveSkillBgSpr(false);
                }
            }
            else
            {
                // With GLOBAL_DELTA_T at 1, a full overlay drains in about one second; at 0 it is
                // reset to 1 and hidden.
                float spdTime = Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
                SkillDeActiveBgSpr.fillAmount -= spdTime;
                if (SkillDeActiveBgSpr.fillAmount <= 0)
                {
                    SkillDeActiveBgSpr.fillAmount = 1;
                    setDeActiveSkillBgSpr(false);
                }

            }
        }
        #endregion

        if (isPressed)
        {

            if (null == SkillBgSpr)
                return;

            // Long press in two phases: delayDeltaT counts up to delayT, then the fill grows by
            // the same scaled delta. With delayT 1 and scale 1, the fill starts after one second
            // and reaches 1 a second later, which ends the press and opens the weapon skill list
            // for this slot.
            if (!activatePressedEffect)
            {
                delayDeltaT += Time.deltaTime* UtilitySetting.GLOBAL_DELTA_T;
                if (delayT <= delayDeltaT)
                {
                    delayDeltaT = 0;
                    activatePressedEffect = true;
                }
            }
            else
            {
                SkillBgSpr.fillAmount += Time.deltaTime* UtilitySetting.GLOBAL_DELTA_T;
                if (SkillBgSpr.fillAmount >= 1)
                {
                    delayDeltaT = 0;
                    isPressed = false;

                    activatePressedEffect = false;

                    if (null != UIInGame.Instance)
                        UIInGame.Instance.UISkillBtns.SetActiveWeaponSkillLists(currSkillSlotIndex);
                }
            }
        }
        else
        {
            // When not pressed, the timer and fill are held at 0, so a hold that is let go starts
            // over next time.
            delayDeltaT = 0;
            setSkillBgSprFillAmount(0.0f);
            activatePressedEffect = false;
        }
    }

    public void Initialize(int index, int skillIndex)
    {
        currSkillSlotIndex = index;
        currSkillIndex = skillIndex;
        // reset turns the collider off and setSkillSpr turns it back on for a skill index above 0,
        // so this order matters.
        reset();
        setSkillSpr(index, skillIndex);
    }

    public void OnClickSkillBtnAction()
    {
        // Ignored during a hold.
        if (isPressed)
            return;
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)GlobalEnumList.E_SoundEffectUI.E_UISound3);
        isPressed = false;

        if (currSkillIndex == (int)GlobalEnumList.E_SkillTable.CM_ATK_1_DARK)// Hosin
        {

            // For CM_ATK_1_DARK, a set delay flag shows a message and stops; otherwise the overlay
            // and the shared HOSIN_UI_AMOUNT are set to 1 before the skill fires.
            if (UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE)
            {
                S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 스킬 재 사용 대기 시간 ");
                return;
            }
            SkillDeActiveBgSpr.fillAmount = 1;
            UtilitySetting.HOSIN_UI_AMOUNT = SkillDeActiveBgSpr.fillAmount;
        }

        // The slot is recorded before ACT_SKILL, so it is available while the skill is fired.
        actCurrSkillSlotIndex = currSkillSlotIndex;
        if (null != InputManager.Instance)
            InputManager.Instance.ACT_SKILL(currSkillIndex);
    }

    public void Reset()
    {
        if (null != SkillSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillSpr.gameObject);

        reset();
    }

    #region for UIButton Action Event
    public void OnPressed()
    {
        isPressed = true;
        setSkillBgSprFillAmount(0.0f);
    }

    public void OnReleased()
    {
        isPressed = false;
        setSkillBgSprFillAmount(1.0f);
    }

    /// <summary>
    /// Called once the skill has fired: ends any hold, shows a full fill and the deactivation
    /// overlay, and clears the fired slot.
    /// </summary>
    public void SetActiveSkillActEffect()
    {
        isPressed = false;
        setSkillBgSprFillAmount(1.0f);
        setDeActiveSkillBgSpr(true);

        actCurrSkillSlotIndex = -1;
    }
    #endregion

    #region Private Method
    void setSkillBgSprFillAmount(float t)
    {
        if (null != SkillBgSpr)
            SkillBgSpr.fillAmount = t;
    }

    void setSkillSpr(int index, int skillIndex)
    {
        // A skill index of 0 or below empties the button: icon hidden, collider off, no overlay.
        if (skillIndex <= 0)
        {
            setSkillBgSprFillAmount(0.0f);
            if (null != SkillSpr)
                UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, SkillSpr.gameObject);
            
            setEnableBoxCollider(false);

            setDeActiveSkillBgSpr(false);

            return;
        }

        string skillSprName = UtilitySetting.GET_SKILL_2DSPR_NAME(S03_DATA_OBJECT.Instance.GetSKillIconIndex(S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBER_WITH_SKILL_DATA(skillIndex)));
        if (null != SkillSpr)
        {
            SkillSpr.spriteName = skillSprName;
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, SkillSpr.gameObject);
        }

        setEnableBoxCollider(true);
        

        if (skillIndex == (int)GlobalEnumList.E_SkillTable.CM_ATK_1_DARK)
            setDeActiveSkillBgSpr(UtilitySetting.USE_HOSIN_SKILL_DELAY_T_INITIATE);
        else
            setDeActiveSkillBgSpr(false);
    }

    void setEnableBoxCollider(bool isActive)
    {
        if (null != BoxCollider)
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, BoxCollider);
    }

    void setDeActiveSkillBgSpr(bool isActive)
    {
        // The fill is set before the overlay is shown or hidden; deActiveSkillEffect tells Update
        // whether to drain it.
        if (currSkillIndex == (int)GlobalEnumList.E_SkillTable.CM_ATK_1_DARK)
        {
            if (isActive)
                SkillDeActiveBgSpr.fillAmount = UtilitySetting.HOSIN_UI_AMOUNT;
            else
                SkillDeActiveBgSpr.fillAmount = 1;
        }
        else
        {
            SkillDeActiveBgSpr.fillAmount = 1;
        }

        deActiveSkillEffect = isActive;
        if(null != SkillDeActiveBgSpr)
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SkillDeActiveBgSpr.gameObject);
    }

    /// <summary>
    /// Leaves the button unpressed and not clickable until setSkillSpr enables the collider.
    /// </summary>
    void reset()
    {
        isPressed = false;
        delayT = 1;
        delayDeltaT = 0;
        activatePressedEffect = false;
        actCurrSkillSlotIndex = -1;
        setSkillBgSprFillAmount(1.0f);
        setDeActiveSkillBgSpr(false);
        setEnableBoxCollider(false);
    }
    #endregion
}
