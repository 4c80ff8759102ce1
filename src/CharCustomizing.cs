/*
 * Drives the tribe and gender selection step of character creation, keeping the chosen tribe in
 * currSelectTribeIndex. A selection flows through SetCurrTribeCharPresets, which checks both
 * indexes against the enum bounds, stores the tribe and then updates the tribe label, the castle
 * shown by the CHARSELECT panel, the gender and tribe highlight icons and the CharPreset model.
 * SetCurrSelectWeaponDesc reads the stored tribe to build a colored weapon description from
 * message numbers. Button handlers look up the CHARCREATE panel on each click and ask it to change
 * step. reset puts the state back to no tribe selected, with every icon hidden and fixed labels
 * refilled.
 */
using UnityEngine;

public class CharCustomizing : MonoBehaviour
{
    public GameObject[] TribeIconSpr;
    public UISprite TribeIconBg;
    public GameObject[] SelectGenderIconSpr;
    public UILabel previewLabel;
    public CharPreset CharPreset;
    public UILabel SelectedTribeDesc;
    public UILabel CurrSelectWeaponDesc;
    // 캐릭터 닉네임 입력
    public UILabel NickNameLabel;
    public UILabel UserInputNickNameLabel;
    public UIInput InputUserNickName;

    /// <summary>
    /// Holds -1 while no tribe is chosen; the gender buttons then do nothing, and the weapon
    /// description falls back to the default tribe branches.
    /// </summary>
    private int currSelectTribeIndex;

    public void Initialize()
    {
        reset();
    }

    public void OnClickGenderMale()
    {
        // Gender can only be applied to a tribe already picked, since the tribe index is passed
        // back into SetCurrTribeCharPresets.
        if (currSelectTribeIndex < 0)
            return;

        SetCurrTribeCharPresets((int)currSelectTribeIndex, (int)E_Gender.Male);
    }

    public void OnClickGenderFeMale()
    {
        if (currSelectTribeIndex < 0)
            return;

        SetCurrTribeCharPresets((int)currSelectTribeIndex, (int)E_Gender.Female);
    }

    public void OnClickPreview()
    {
        // The panel is looked up on every click instead of being cached, so it has to be an active
        // TITLE scene UI object registered under "CHARCREATE" when the button is pressed.
        CHARCREATEPanelUI panel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();

        if (null != panel)
        {
            panel.ChangeStep((int)E_CharCreateStep.PreviewCharacter);
        }        
    }

    public void OnClickNickNameInput()
    {
        CHARCREATEPanelUI panel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();

        if (null != panel)
        {
            panel.ChangeStep((int)E_CharCreateStep.InputNickName);
        }
    }

    /// <summary>
    /// 현재 선택한 종족에 대한 프리셋값을 설정한다.
    /// </summary>
    public void SetCurrTribeCharPresets(int currTribeIndex, int currGenderIndex)
    {
        // All four bounds checks must pass before any state changes, so an out-of-range tribe or
        // gender leaves the previous selection and visuals as they were.
        if (currTribeIndex < 0)
            return;

        if (currTribeIndex >= (int)E_TRIBETYPE.MAX)
            return;

        if (currGenderIndex < 0)
            return;

        if (currGenderIndex >= (int)E_Gender.MAX)
            return;

        // Stored first because the label, castle, icon loops and preset update below all read this
        // field.
        currSelectTribeIndex = currTribeIndex;

        // 선택 종족 라벨 셋팅.
        setSelectedTribeLabel((int)currSelectTribeIndex);

        // 3D 메인성 활성화
        setSctiveMainCalsteObj(currSelectTribeIndex);

        // 현재 선택한 성별 설정
        if (null != SelectGenderIconSpr)
        {
            // Exactly one gender icon ends up active, the one at currGenderIndex; for example,
            // with Female chosen the Male icon is hidden and the Female icon shown.
            for (int i = 0; i < SelectGenderIconSpr.Length; i++)
            {
                if (i == (int)currGenderIndex)
                {
                    setSelectGenderIcon(i, true);
                }
                else
                {
                    setSelectGenderIcon(i, false);
                }
            }
        }

        // 현재 선택한 종족 Icon 설정
        for (int i = 0; i < TribeIconSpr.Length; i++)
        {
            if (i == (int)currSelectTribeIndex)
            {
                resetTribeIcon(i, true);
            }
            else
            {
                resetTribeIcon(i, false);
            }
        }

        // CharPreset Update
        if (null != CharPreset)
            CharPreset.SetPresets((int)currSelectTribeIndex, currGenderIndex);
    }

    /// <summary>
    /// 현재 선택한 무기에 대한 설명을 가져온다.
    /// </summary>
    public void SetCurrSelectWeaponDesc(int currSelectWeaponIndex)
    {
        // Uses the stored tribe, so a tribe should be chosen before this is called; with -1 the
        // default branches apply and the first tribe's numbers and color are used.
        int currWeaponNameNo = findCurrSelectWeaponNameNo((int)currSelectTribeIndex, currSelectWeaponIndex);

        string setMsg = string.Empty;

        int currSelectWeaponTypeNameNo = -1;
        
        // The weapon type message does not depend on tribe: Warrior gives 204, Fighter 203, Archer
        // 205, and any other index falls back to 204.
        switch ((int)currSelectWeaponIndex)
        {
            case (int)E_WeaponType.Warrior:
                currSelectWeaponTypeNameNo = 204;
                break;

            case (int)E_WeaponType.Fighter:
                currSelectWeaponTypeNameNo = 203;
                break;

            case (int)E_WeaponType.Archer:
                currSelectWeaponTypeNameNo = 205;
                break;

            default:
                currSelectWeaponTypeNameNo = 204;
                break;
        }

        

        // The four branches build the same four-part text, weapon name plus message 202 on the
        // first line, the weapon type message on the second and message 206 on the third, and
        // differ only in the color tag wrapping the first two parts.
        switch (currSelectTribeIndex)
        {
            // 천족
            case (int)E_TRIBETYPE.Jeongpa:
                // The tag color matches the one setTribeIconBg uses for this tribe, RGB 0, 132,
                // 255.
                setMsg = string.Format("[0084FFFF]{0}[-]{1}\n[0084FFFF]{2}[-]\n{3}", S03_DATA_OBJECT.Instance.GET_MESSAGE(currWeaponNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(202), S03_DATA_OBJECT.Instance.GET_MESSAGE(currSelectWeaponTypeNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(206));
                break;

            // 사파
            case (int)E_TRIBETYPE.Sapa:
                setMsg = string.Format("[963EF8FF]{0}[-]{1}\n[963EF8FF]{2}[-]\n{3}", S03_DATA_OBJECT.Instance.GET_MESSAGE(currWeaponNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(202), S03_DATA_OBJECT.Instance.GET_MESSAGE(currSelectWeaponTypeNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(206));
                break;

            // 마교
            case (int)E_TRIBETYPE.Magyo:
                setMsg = string.Format("[B90000FF]{0}[-]{1}\n[B90000FF]{2}[-]\n{3}", S03_DATA_OBJECT.Instance.GET_MESSAGE(currWeaponNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(202), S03_DATA_OBJECT.Instance.GET_MESSAGE(currSelectWeaponTypeNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(206));
                break;

            default:
                setMsg = string.Format("[0084FFFF]{0}[-]{1}\n[0084FFFF]{2}[-]\n{3}", S03_DATA_OBJECT.Instance.GET_MESSAGE(currWeaponNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(202), S03_DATA_OBJECT.Instance.GET_MESSAGE(currSelectWeaponTypeNameNo), S03_DATA_OBJECT.Instance.GET_MESSAGE(206));
                break;
        }        

        if (null != CurrSelectWeaponDesc)
        {
            UtilitySetting.SET_LABEL(CurrSelectWeaponDesc, setMsg, Color.white);
        }        
    }

    /// <summary>
    /// The type argument is not read; besides the shared reset, this also clears the 3D character
    /// model held by CharPreset.
    /// </summary>
    public void Reset(int type = 0)
    {
        reset();

        if (null != CharPreset)
            CharPreset.ClearChar3DModel();
    }

    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    /// <summary>
    /// Each tribe owns a block of three message numbers in Warrior, Fighter, Archer order: the
    /// first tribe 181 to 183, Sapa 184 to 186, Magyo 187 to 189. For example Sapa with Archer
    /// returns 186; an unknown weapon gets the first number of its block, and an unknown tribe uses
    /// the first block.
    /// </summary>
    private int findCurrSelectWeaponNameNo(int currSelectTribeIndex, int currSelectWeaponIndex)
    {        
        int currNameNo = -1;

        switch (currSelectTribeIndex)
        {
            // 천족
            case (int)E_TRIBETYPE.Jeongpa:
                switch (currSelectWeaponIndex)
                {
                    case (int)E_WeaponType.Warrior:
                        currNameNo = 181;
                        break;

                    case (int)E_WeaponType.Fighter:
                        currNameNo = 182;
                        break;

                    case (int)E_WeaponType.Archer:
                        currNameNo = 183;
                        break;

                    default:
                        currNameNo = 181;
                        break;
                }
                break;

            // 사파
            case (int)E_TRIBETYPE.Sapa:
                switch (currSelectWeaponIndex)
                {
                    case (int)E_WeaponType.Warrior:
                        currNameNo = 184;
                        break;

                    case (int)E_WeaponType.Fighter:
                        currNameNo = 185;
                        break;

                    case (int)E_WeaponType.Archer:
                        currNameNo = 186;
                        break;

                    default:
                        currNameNo = 184;
                        break;
                }
                break;

            // 마교
            case (int)E_TRIBETYPE.Magyo:
                switch (currSelectWeaponIndex)
                {
                    case (int)E_WeaponType.Warrior:
                        currNameNo = 187;
                        break;

                    case (int)E_WeaponType.Fighter:
                        currNameNo = 188;
                        break;

                    case (int)E_WeaponType.Archer:
                        currNameNo = 189;
                        break;

                    default:
                        currNameNo = 187;
                        break;
                }
                break;

            default:
                switch (currSelectWeaponIndex)
                {
                    case (int)E_WeaponType.Warrior:
                        currNameNo = 181;
                        break;

                    case (int)E_WeaponType.Fighter:
                        currNameNo = 182;
                        break;

                    case (int)E_WeaponType.Archer:
                        currNameNo = 183;
                        break;

                    default:
                        currNameNo = 181;
                        break;
                }
                break;
        }

        return currNameNo;
    }

    private void setSelectGenderIcon(int genderIndex, bool isActive)
    {
        if (genderIndex < 0)
            return;

        // Indexes outside the gender enum are ignored here, which also protects the array access
        // below as long as the array holds one entry per gender.
        if (genderIndex >= (int)E_Gender.MAX)
            return;

        if (null != SelectGenderIconSpr)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SelectGenderIconSpr[genderIndex].gameObject);
        }
    }

    private void setPreviewBtnLabel()
    {
        if (null != previewLabel)
        {
            UtilitySetting.SET_LABEL(previewLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(79), Color.white);
        }
    }

    private void resetTribeIcon(int tribeIndex, bool isActive)
    {
        // No bounds or null check here, so callers pass only tribe enum values and the array needs
        // an entry for each.
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, TribeIconSpr[tribeIndex].gameObject);
    }

    private void resetCharPreset()
    {
        if (null != CharPreset)
            CharPreset.Initialize();
    }

    /// <summary>
    /// 현재 선택한 종족에 따라 색상 세팅을 한다.
    /// </summary>
    private void setTribeIconBg()
    {
        string setSpriteName = string.Empty;
        Color setSpriteColor;

        switch (currSelectTribeIndex)
        {
            // 천족
            case (int)E_TRIBETYPE.Jeongpa:
                setSpriteName = "SIMBOL_01_G108X108";
                setSpriteColor = new Color(0.0f, 132f / 255f, 1f, 1f);
                break;

            // 사파
            case (int)E_TRIBETYPE.Sapa:
                setSpriteName = "SIMBOL_21_G108X108";
                setSpriteColor = new Color(150f / 255f, 62f / 255f, 248f / 255f, 1f);
                break;

            // 마교
            case (int)E_TRIBETYPE.Magyo:
                setSpriteName = "SIMBOL_11_G108X108";
                setSpriteColor = new Color(185f / 255f, 0, 0, 1f);
                break;

            default:
                setSpriteName = "SIMBOL_01_G108X108";
                setSpriteColor = new Color(0.0f, 132f / 255f, 1f, 1f);
                break;
        }

        if (null != TribeIconBg)
        {
            TribeIconBg.spriteName = setSpriteName;
            TribeIconBg.color = setSpriteColor;
        }        
    }

    private void setSelectedTribeLabel(int currTribeIndex)
    {
        string setMsg = string.Empty;

        // The gradient top is always white and only the bottom color changes per tribe, giving
        // each tribe a differently tinted label.
        SelectedTribeDesc.gradientTop = new Color32((byte)255, (byte)255, (byte)255, (byte)255);

        switch (currTribeIndex)
        {
            // 천족
            case (int)E_TRIBETYPE.Jeongpa:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(53);
                SelectedTribeDesc.gradientBottom = new Color32((byte)194, (byte)236, (byte)255, (byte)255);
                break;

            // 사파
            case (int)E_TRIBETYPE.Sapa:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(55);
                SelectedTribeDesc.gradientBottom = new Color32((byte)231, (byte)202, (byte)255, (byte)255);
                break;

            // 마교
            case (int)E_TRIBETYPE.Magyo:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(57);
                SelectedTribeDesc.gradientBottom = new Color32((byte)255, (byte)172, (byte)172, (byte)255);
                break;

            default:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(53);
                SelectedTribeDesc.gradientBottom = new Color32((byte)194, (byte)236, (byte)255, (byte)255);
                break;
        }

        if (null != SelectedTribeDesc)
        {
            // SET_LABEL_FIXCOLOR is used instead of SET_LABEL, which lets the gradient set above
            // stay in effect.
            UtilitySetting.SET_LABEL_FIXCOLOR(SelectedTribeDesc, setMsg);
        }
    }

    /// <summary>
    /// 닉네임 라벨 설정
    /// </summary>
    private void setNickNameLabel()
    {
        if (null != NickNameLabel)
        {
            UtilitySetting.SET_LABEL(NickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(158) + " : ", Color.white);
        }
    }

    private void setUserInputNickNameLabel(string userInputNickName)
    {
        if (null != UserInputNickNameLabel)
        {
            UtilitySetting.SET_LABEL(UserInputNickNameLabel, userInputNickName, Color.white);
        }
    }


    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    private void setSctiveMainCalsteObj(int selectTribeIndex)
    {
        // The castle belongs to the CHARSELECT panel, so that panel has to be active in the TITLE
        // scene while tribes are chosen here.
        CHARSELECTPanelUI panel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARSELECT").CurrSceneUIObj.GetComponent<CHARSELECTPanelUI>();

        if (null != panel)
        {
            panel.SetActiveMainCastle(selectTribeIndex);
        }
    }

    private void reset()
    {
        // Clearing the selection first makes the gender buttons inert until a tribe is picked
        // again.
        currSelectTribeIndex = -1;

        setPreviewBtnLabel();
        resetTribeIcon((int)E_TRIBETYPE.Jeongpa, false);
        resetTribeIcon((int)E_TRIBETYPE.Sapa, false);
        resetTribeIcon((int)E_TRIBETYPE.Magyo, false);
        setSelectGenderIcon((int)E_Gender.Male, false);
        setSelectGenderIcon((int)E_Gender.Female, false);
        resetCharPreset();
        setNickNameLabel();
        setUserInputNickNameLabel(string.Empty);
        // The label shows the first tribe's text even though no tribe is selected, so the
        // description area is never left empty after a reset.
        setSelectedTribeLabel((int)E_TRIBETYPE.Jeongpa);
    }
}
