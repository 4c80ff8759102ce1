using UnityEngine;

/// <summary>
/// Party panel shown while the player is in a party: member slots, the options button, and the
/// recruit button that only the owner sees.
/// </summary>
public class UIExistPartyState : MonoBehaviour
{
    public GameObject btnOption = null;                     // 동행 옵션 버튼
    public GameObject btnGatherMember = null;               // 동행원 모집 버튼
    public UIPartyUserItem[] members = null;                // 파티원 목록

    // 파티창 활성화 옵션 셋팅
    private UIPartyDefault defaultPartySetting = null;      // 파티 셋팅 페이지
    /// <summary>
    /// Set only by InitMemberData, so the recruit button follows the last member refresh.
    /// </summary>
    private bool isPartyOwner = false;                      // 캐릭터 닉네임이 파티 이름과 같으면 true

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public void Initialize()
    {
        initialize();
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    public void Reset()
    {
        reset();
    }

    /// <summary>
    /// Raises the click party option event.
    /// </summary>
    public void OnClickPartyOption()
    {
        loadPartyDefaultSetting((int)GlobalEnumList.E_PARTY_DEFAULT_SETTING.E_PARTY_CREATE, (int)GlobalEnumList.E_PARTY_DEFAULT_SETTING_SUB.E_PARTY_MAIN_PAGE, isPartyOwner);
    }

    /// <summary>
    /// Raises the click Recuruit party member event.
    /// </summary>
    public void OnClickRecuruitPartyMember()
    {
        // Hidden before the checks so repeated taps cannot send another gather request.
        setActiveGatherBtn(false);

        // A positive gather time means recruiting is already running; a message is shown and no
        // request goes out.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyGatherTime > 0)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(" 동행원 모집 중 ...");
            return;
        }

        S02_NETWORK_OBJECT.Instance.T_PARTY_GATHER();
    }

    /// <summary>
    /// Closes the party create popup.
    /// </summary>
    public void ClosePartyCreatePopup()
    {
        // Destroys the popup made by loadPartyDefaultSetting; clearing the field lets a later call
        // pass this check safely.
        if (null != defaultPartySetting)
        {
            Destroy(defaultPartySetting.transform.gameObject);
            defaultPartySetting = null;
        }
    }

    /// <summary>
    /// Inits the member data.
    /// </summary>
    public void InitMemberData()
    {
        // Clears every slot before member data arrives, then compares the avatar name with the
        // party name to work out ownership.
        for (int i = 0; i < members.Length; i++)
        {
            members[i].Initialize();
        }

        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName)
        {
            isPartyOwner = true;
        }
        else
        {
            isPartyOwner = false;
        }
    }

    /// <summary>
    /// Sets the party member data.
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="partyName">Party name.</param>
    /// <param name="memeberName">Member name.</param>
    /// <param name="tribeIndex">Tribe index.</param>
    /// <param name="tribeIndex2">Tribe index2.</param>
    /// <param name="memberLv">Member lv.</param>
    /// <param name="memberZone">Member zone.</param>
    /// <param name="memberPos">Member position.</param>
    /// <param name="maxHp">Max hp.</param>
    /// <param name="currHp">Curr hp.</param>
    public void SetPartyMemberData(int index, string partyName, string memeberName, int tribeIndex, int tribeIndex2, int memberLv, int memberZone, Vector3 memberPos, int maxHp, int currHp, bool isOwner)
    {
        // Only the name, level, HP and owner flag reach the slot; the other parameters are not
        // used here.
        members[index].SetActivePartyMember(0, memeberName, memberLv, maxHp, currHp, isOwner, true);
        members[index].gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the empty member data.
    /// </summary>
    /// <param name="emptyIndex">Empty index.</param>
    public void SetEmptyMemberData(int emptyIndex)
    {
        // Fills empty slots from emptyIndex up to mMemberNum - 1, stopping at the end of the
        // members array. Example: mMemberNum 5 and emptyIndex 2 fill slots 2 and 3.
        if (S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum - 1 > emptyIndex)
        {
            for (int i = emptyIndex; i < S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum - 1; i++)
            {
				if (i >= members.Length)
				{
					break;
				}

                members[i].SetActivePartyMember(1, string.Empty, 1, 1, 1, false, true);
                members[i].gameObject.SetActive(true);
            }
        }

        setOptionBtnActiveType(true);
        // Shows the recruit button only to the owner, which relies on InitMemberData having run
        // first.
        setActiveGatherBtn(isPartyOwner);
    }

    public void SetActiveGatherPartyMember()
    {
        setActiveGatherBtn(isPartyOwner);
    }

    /// <summary>
    /// Sets the active.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void SetActive(bool isActive)
    {
        setActive(isActive);
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    private void initialize()
    {
        reset();
        setActive(false);
    }

    /// <summary>
    /// Loads the party default setting.
    /// </summary>
    /// <param name="mainType">Main type.</param>
    /// <param name="subType">Sub type.</param>
    /// <param name="isPartyOwner">Owner setting</param>
    private void loadPartyDefaultSetting(int mainType, int subType, bool isPartyOwner)
    {
        // The popup is parented under the popup root and its transform reset so it appears at the
        // root's origin at unit scale.
        GameObject prefab = AssetLoad.CreateUIPrefabLoad("UIPartyDefaultPopup");

        if (null != prefab)
        {
            prefab.transform.parent = UIController.Instance.PopupRoot;
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localRotation = Quaternion.identity;
            prefab.transform.localScale = Vector3.one;

            defaultPartySetting = prefab.GetComponent<UIPartyDefault>();
            // Uses the prefab's own panel depth so the popup draws at the depth set in the prefab.
            defaultPartySetting.Initialize(prefab.GetComponent<UIPanel>().depth);
            defaultPartySetting.SetActiveType(mainType, subType, isPartyOwner, true, null);
        }
    }

    /// <summary>
    /// Sets the option button active type.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    private void setOptionBtnActiveType(bool isActive)
    {
        if (null != btnOption)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, (btnOption.gameObject));
        }
    }

    private void setActiveGatherBtn(bool isActive)
    {
        if (null != btnGatherMember)
        {
            // The collider is toggled together with the object so a hidden button also stops
            // taking clicks.
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, btnGatherMember.GetComponent<BoxCollider>());
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, btnGatherMember.gameObject);
        }
    }

    /// <summary>
    /// Sets the active.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    private void reset()
    {
        setOptionBtnActiveType(true);
        setActiveGatherBtn(isPartyOwner);
    }
}
