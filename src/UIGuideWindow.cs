/*
 * Window that shows one guide page at a time from Obj_Guide, selected by eGuide value, and can
 * also step through the pages as a tutorial. CheckTutorial advances eTutorial through Skill,
 * Potion, SubWeapon, Character and AtkMode on each Next press. On the first step it swaps the
 * close button for the Next button. The step after AtkMode stores a PlayerPrefs flag and destroys
 * the window through GuideObjDestory, which also removes the UIController registration.
 */
using UnityEngine;

public class UIGuideWindow : UIObj 
{
    /// <summary>
    /// Order must match eGuide, from element 0 for Skill to element 4 for AtkMode, because OnGuide
    /// compares the array index with the enum value.
    /// </summary>
    public GameObject[] Obj_Guide;

    public GameObject CloseBtn;
    public GameObject Obj_TutorialNextBtn;

    /// <summary>
    /// Tutorial progress lives on this instance only, so a freshly loaded window starts again at
    /// None.
    /// </summary>
    private eGuide eTutorial = eGuide.None;

    /////////////////////////////////////////////////////////////////
    //Function

    public override void Initialize(int depth) 
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);
        base.Initialize(depth);
    }

    /////////////////////////////////////////////////////////////////
    //Button_Function

    public void SelectGuideMenu(eGuide eType)
    {
        // None and any unlisted value fall through without changing the visible page.
        switch (eType)
        {
            case eGuide.Skill:
                {
                    OnGuide(eGuide.Skill);
                    break;
                }
            case eGuide.Potion:
                {
                    OnGuide(eGuide.Potion);
                    break;
                }
            case eGuide.SubWeapon:
                {
                    OnGuide(eGuide.SubWeapon);
                    break;
                }
            case eGuide.Character:
                {
                    OnGuide(eGuide.Character);
                    break;
                }
            case eGuide.AtkMode:
                {
                    OnGuide(eGuide.AtkMode);
                    break;
                }
        }
    }

    public void OnClickSkill()
    {
        OnGuide(eGuide.Skill);
    }

    public void OnClickPotion()
    {
        OnGuide(eGuide.Potion);
    }

    public void OnClickSubWeapon()
    {
        OnGuide(eGuide.SubWeapon);
    }

    public void OnClickCharacter()
    {
        OnGuide(eGuide.Character);
    }

    public void OnClickAtkMode()
    {
        OnGuide(eGuide.AtkMode);
    }

    public void OnClickClose_GuideWindow()
    {
        // Only deactivates; the object and its tutorial state are kept for UIGuide to reuse.
        DeActivateUI();
    }

    public void GuideObjDestory()
    {
        UIController.Instance.RemoveCurrentSceneUIPrefabs(this);
        Destroy(gameObject);
    }

    public void OnClickNext_GuideTutorial()
    {
        CheckTutorial();
    }

    /////////////////////////////////////////////////////////////////

    public enum eGuide 
    {
        /// <summary>
        /// -1 keeps Skill at 0, so the remaining values double as Obj_Guide indexes.
        /// </summary>
        None = -1,
        Skill,
        Potion,
        SubWeapon,
        Character,
        AtkMode
    }
    public void CheckTutorial()
    {
        switch (eTutorial)
        {
            case eGuide.None:
                ButtonSwap(false);
                eTutorial = eGuide.Skill;
                OnClickSkill();
                break;
            case eGuide.Skill:
                eTutorial = eGuide.Potion;
                OnClickPotion();
                break;
            case eGuide.Potion:
                eTutorial = eGuide.SubWeapon;
                OnClickSubWeapon();
                break;
            case eGuide.SubWeapon:
                eTutorial = eGuide.Character;
                OnClickCharacter();
                break;
            case eGuide.Character:
                eTutorial = eGuide.AtkMode;
                OnClickAtkMode();
                break;
            case eGuide.AtkMode:
                // Writes 1 under this key just before the window is destroyed.
                PlayerPrefs.SetInt("GuideTutoial", 1);
                GuideObjDestory();
                break;
        }
    }

    public override void ActivateUI()
    {
        setactivate(true);
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        setactivate(false);
        base.DeActivateUI();       
    }

    void OnGuide(eGuide type)
    {
        if (type == eGuide.None)
        {
            for (int i = 0; i < Obj_Guide.Length; ++i)
            {
                Obj_Guide[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // Also activates the window object, so choosing a page on a hidden window makes it
            // visible.
            gameObject.SetActive(true);
            for (int i = 0; i < Obj_Guide.Length; ++i)
            {
                // Exactly one page stays active: the one whose index equals the enum value, so
                // Potion (1) shows Obj_Guide[1].
                Obj_Guide[i].gameObject.SetActive(i == (int)type);
            }
        }
    }

    /// <summary>
    /// true shows close and hides Next; false, as used when the tutorial starts, does the reverse.
    /// </summary>
    public void ButtonSwap(bool isActive = true)
    {
        CloseBtn.SetActive(isActive);
        Obj_TutorialNextBtn.SetActive(!isActive);
    }
}
