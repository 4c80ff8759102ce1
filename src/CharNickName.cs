/*
 * Runs the nickname entry step of character creation. The customizing step passes in the chosen
 * tribe, gender, hair, face and weapon indexes through SetCharacterAvatarData, and they are held
 * here until OK is pressed. OnClickInputOk validates the typed name by its UTF-8 byte length; a
 * valid name sends the stored indexes and the name to the CHARCREATE panel's CreateAvatar, while
 * an invalid one shows a red message on the COMMON panel. Cancel returns to the customizing step
 * and keeps the stored data.
 */
using UnityEngine;

public class CharNickName : MonoBehaviour
{
    public UILabel NickNameInfoLabel;
    public UIInput InputUserNickName;
    public UILabel InputNickNameLabel;
    public UILabel GuideNickNameLabel_1;
    public UILabel GuideNickNameLabel_2;
    public UILabel CancelBtnLabel;
    public UILabel OkBtnLabel;

    /// <summary>
    /// These five indexes stay unchanged until SetCharacterAvatarData is called again; reset does
    /// not clear them, so a later OK reuses the last values passed in.
    /// </summary>
    private int createdAvatarTribeIndex;
    private int createdAvatarGenderIndex;
    private int createdAvatarHairIndex;
    private int createdAvatarFaceIndex;
    private int createdAvatarWeaponIndex;

    public void Initialize()
    {
        reset();
    }

    public void OnClickInputCancel()
    {
        CHARCREATEPanelUI panel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();

        if (null != panel)
        {
            panel.ChangeStep((int)E_CharCreateStep.Customzing);
        }  
    }

    public void OnClickInputOk()
    {
        // A failed check already showed its message inside checkNickName, so nothing else happens
        // here and the input keeps its text for another try.
        if (checkNickName(InputUserNickName.value))
        {
            CHARCREATEPanelUI panel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();

            if (null != panel)
            {
                panel.CreateAvatar(createdAvatarTribeIndex, createdAvatarGenderIndex, createdAvatarHairIndex, createdAvatarFaceIndex, createdAvatarWeaponIndex, InputUserNickName.value);
            }
        }
    }

    public void SetCharacterAvatarData(int tribeIndex, int genderIndex, int hairIndex, int faceIndex, int weaponIndex)
    {
        createdAvatarTribeIndex = tribeIndex;
        createdAvatarGenderIndex = genderIndex;
        createdAvatarHairIndex = hairIndex;
        createdAvatarFaceIndex = faceIndex;
        createdAvatarWeaponIndex = weaponIndex;
    }

    public void SetActive(bool isActive)
    {
        setAcitve(isActive);
    }

    private bool checkNickName(string userInputNickName)
    {
        bool isOk = false;

        // The COMMON panel is only needed on failure but is looked up before the switch, so it
        // must be findable on every OK press.
        int currCheck = checkLength(userInputNickName);
        COMMONPanelUI panel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();

        string setMsg = string.Empty;

        // Codes come from checkLength: 0 empty, 1 too long, 2 accepted; any other code is treated
        // like too long.
        switch (currCheck)
        {
            // 공백
            case 0:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(109);
                if (null != panel)
                {
                    panel.SetLabelText(setMsg, Color.red);
                }
                isOk = false;
                break;

            // 길이가 12바이트 초과
            case 1:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(110);
                if (null != panel)
                {
                    panel.SetLabelText(setMsg, Color.red);
                }
                isOk = false;
                break;

            // 정상
            case 2:
                isOk = true;
                break;

            default:
                setMsg = S03_DATA_OBJECT.Instance.GET_MESSAGE(110);
                if (null != panel)
                {
                    panel.SetLabelText(setMsg, Color.red);
                }
                isOk = false;
                break;
        }

        return isOk;
    }

    private void setUserInputNickName(string nickName)
    {
        if (null != InputUserNickName)
        {
            InputUserNickName.value = nickName;
        }
    }

    private void setGuideNickNameInfoLabel()
    {
        if (null != GuideNickNameLabel_1)
        {
            UtilitySetting.SET_LABEL(GuideNickNameLabel_1, S03_DATA_OBJECT.Instance.GET_MESSAGE(84), Color.black);
        }

        if (null != GuideNickNameLabel_2)
        {
            UtilitySetting.SET_LABEL(GuideNickNameLabel_2, S03_DATA_OBJECT.Instance.GET_MESSAGE(108), Color.black);
        }
    }

    private void setNickNameInfoLabel()
    {
        if (null != NickNameInfoLabel)
        {
            UtilitySetting.SET_LABEL(NickNameInfoLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(83), Color.white);
        }
    }

    private void setInputNickNameLabel()
    {
        if (null != InputNickNameLabel)
        {
            UtilitySetting.SET_LABEL(InputNickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(107), Color.yellow);
        }
    }

    private void setBtnLabel()
    {
        if (null != CancelBtnLabel)
        {
            UtilitySetting.SET_LABEL(CancelBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(85), Color.white);
        }

        if (null != OkBtnLabel)
        {
            UtilitySetting.SET_LABEL(OkBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(86), Color.white);
        }
    }

    private int checkLength(string nickName)
    {
        // The limit counts UTF-8 bytes, not characters: "abc" is 3 bytes and passes, four Hangul
        // syllables at 3 bytes each make exactly 12 and pass, five make 15 and return 1.
        byte[] checkLength = System.Text.Encoding.UTF8.GetBytes(nickName);

        if (checkLength.Length < 1)
        {
            // 공백 혹은 비정상 적인 상태. 메시지를 다르게 보낸다.
            return 0;
        }

        if (checkLength.Length > 12)
        {
            // 12바이트 초과
            return 1;
        }

        return 2;
    }

    private void setAcitve(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    private void reset()
    {
        setNickNameInfoLabel();
        setInputNickNameLabel();        
        setGuideNickNameInfoLabel();
        setBtnLabel();
        // The typed text is emptied on every reset, so returning to this step starts with a blank
        // field while the guide and button labels are refilled from messages.
        setUserInputNickName(string.Empty);
    }
}
