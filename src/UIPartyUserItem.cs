/*
 * Shows one party slot in the in-party panel: either a member, with name, level, icon, HP bar and
 * a kick button, or an empty placeholder. The buttons open a confirm popup through UIController;
 * on confirm they send a leave or banish request and clear the popup. A one-second timer, started
 * and stopped from outside, finds the member among InGameManager's players by name and refreshes
 * level and HP while that player's state is valid.
 */
using UnityEngine;

public class UIPartyUserItem : MonoBehaviour
{
    public UISprite iconSpr;
    public UILabel lvLabel;
    public UILabel nameLabel;
    public UIPartyExistMember existPartyMember;
    public Transform emptyPartyMember;
    public GameObject memberkickOffBtn;
    public UIProgressBar hpProgressBar;

    private bool isActive;
    private bool isPartyOwner;
    private string memberName;
    /// <summary>
    /// Cached position of memberName in InGameManager.Instance.Players; 0 also stands for not
    /// found.
    /// </summary>
    private int playersAvatarIndex;

    public void Initialize()
    {
        existPartyMember.Initialize(this);
        reset();
    }

    public void Reset()
    {
        reset();
    }

    /// <summary>
    /// Type 0 fills the slot with the given member; any other type shows the empty layout with
    /// level 0 and a full HP bar. Name and owner flag are stored in both cases, so the sync timer
    /// follows the stored name even in the empty layout.
    /// </summary>
    public void SetActivePartyMember(int type, string partyMemberName, int partyLv, int memberMaxHp, int memberCurrHp, bool owner, bool isActive)
    {
        this.isPartyOwner = owner;
        this.memberName = partyMemberName;

        if (type == 0)
        {
            setPartyMemberName(true, partyMemberName);
            setPartyMemberLvLabel(true, partyLv);
            setPartyMemberIcon(true, isPartyOwner);
            setPartyMemeberKickOffBtn();
            setPartyMemberHpBar(memberMaxHp, memberCurrHp);
            setActiveExistPartyMemberRoot(true);
        }
        else
        {
            setPartyMemberName(false, string.Empty);
            setPartyMemberLvLabel(true, 0);
            setPartyMemberIcon(true, false);
            setPartyMemeberKickOffBtn();
            setPartyMemberHpBar(1, 1);
            setActiveExistPartyMemberRoot(false);
        }

        setActive(isActive);
    }

    // 멤버 접속시 변경된 HP 갱신 및 파티멤버 레벨 갱신
    private void GetAroundPartyPlayerIndex()
    {
        // Reset leaves the name empty, so a cleared slot is not updated.
        if (memberName == string.Empty)
            return;

        // The cached index is searched again only when that player no longer has this name. If no
        // player matches, the index is cleared to 0.
        if(InGameManager.Instance.Players[playersAvatarIndex].AvatarInfo.mAvatarName != memberName)
        {
            playersAvatarIndex = 0;
            for (int i = 0; i < InGameManager.Instance.Players.Length; i++)
            {
                if (InGameManager.Instance.Players[i].AvatarInfo.mAvatarName == memberName)
                {
                    playersAvatarIndex = i;
                    break;
                }
            }
        }

        // A match at index 0 is treated like no match, so nothing is refreshed for the player in
        // slot 0.
        if (playersAvatarIndex <= 0)
            return;

        // mLifeInfo[0] goes in as the maximum and mLifeInfo[1] as the current value, following
        // setPartyMemberHpBar's parameter order.
        if (InGameManager.Instance.Players[playersAvatarIndex].mValidState)
        {
            setPartyMemberLvLabel(true, InGameManager.Instance.Players[playersAvatarIndex].AvatarInfo.mLevel);
            setPartyMemberHpBar(InGameManager.Instance.Players[playersAvatarIndex].AvatarInfo.mLifeInfo[0], InGameManager.Instance.Players[playersAvatarIndex].AvatarInfo.mLifeInfo[1]);
        }
    }

    public void StartSyncMemberInfo()
    {
        // Runs at once and then every second until StopSyncMemberInfo; calling this twice without
        // a stop runs two timers.
        InvokeRepeating("GetAroundPartyPlayerIndex", 0, 1.0f);
    }

    public void StopSyncMemberInfo()
    {
        CancelInvoke();
    }

    public void SetActiveKickOffBtn(bool isActive)
    {
        setPartyMemeberKickOffBtn();
    }
  
    public void OnClickPartyMemeberKickOFF()
    {
        // The label is empty for an empty slot, so no popup opens there; the label text is also
        // the banish target.
        if (string.IsNullOrEmpty(nameLabel.text))
            return;

        Debug.Log("!!!! 파티원 추방 " + nameLabel.text);

        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveQAPopup(1, nameLabel.text, onConfirmPartyMemberKickOff, onCancelPartyMemberKickOff);
        }
    }

    public void OnClickPartyLeave()
    {
        // 동행 탈퇴: asks first, naming the party (its leader's name).
        if (null != UIController.Instance)
        {
            UIController.Instance.SetActiveQAPopup(2, S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName, onConfirmLeaveParty, onCancelLeaveParty);
        }
    }

    #region private
    private void initialize()
    {
        reset();
    }

    private void onConfirmLeaveParty()
    {
        S02_NETWORK_OBJECT.Instance.T_PARTY_LEAVE();

        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }
    }

    private void onCancelLeaveParty()
    {
        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }
    }

    private void onConfirmPartyMemberKickOff()
    {
        // Banishes by the label text, so the label must still show the member when the popup is
        // confirmed.
        S02_NETWORK_OBJECT.Instance.T_PARTY_BANISH(nameLabel.text);

        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }
    }

    private void onCancelPartyMemberKickOff()
    {
        if (null != UIController.Instance)
        {
            UIController.Instance.ClearPopup();
        }
    }

    private void setPartyMemberHpBar(int maxHp, int currHp)
    {
        if (null != hpProgressBar)
        {
            // The fill is current over maximum, so 150 of 600 gives 0.25; the empty layout and
            // reset pass 1 and 1 for a full bar.
            float tempV = (currHp * 1f) / (maxHp * 1f);
            hpProgressBar.value = tempV;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, hpProgressBar.gameObject);
    }

    private void setPartyMemberIcon(bool isActive, bool isPartyOwner)
    {
        if (null != iconSpr)
        {
            if (isPartyOwner)
            {
                // The leader icon keeps full scale, while the member icon below is squeezed to 75%
                // width.
                iconSpr.transform.localScale = new Vector3(1, 1, 1);
                iconSpr.spriteName = "UI_ICON_GROUP_KING";
            }
            else
            {
                iconSpr.transform.localScale = new Vector3(0.75f, 1, 1);
                iconSpr.spriteName = "UI_ICON_PARTY";
            }

            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, iconSpr.gameObject);
        }
    }

    private void setPartyMemeberKickOffBtn()
    {
        // Leadership is judged by the avatar's name matching the party name, so every slot, filled
        // or empty, gets the same button state.
        if (null != memberkickOffBtn)
        {
            // 자기자신이 리더이면 표시
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName ? true : false, memberkickOffBtn.gameObject);
        }
    }

    private void setPartyMemberName(bool isActive, string memberName)
    {
        if (null != nameLabel)
        {
            UtilitySetting.SET_LABEL(nameLabel, memberName, Color.white);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, nameLabel.gameObject);
        }
    }

    private void setPartyMemberLvLabel(bool isActive, int lv)
    {
        if (null != lvLabel)
        {
            UtilitySetting.SET_LABEL(lvLabel, string.Format("{0}", UtilitySetting.GetObjectLv(lv))+ UtilitySetting.GetAvatarLevelDesc(lv), Color.white);
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, lvLabel.gameObject);
        }
    }

    private void setActiveExistPartyMemberRoot(bool isActive)
    {
        // The member root and the empty root are always toggled opposite each other.
        if (null != existPartyMember)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, existPartyMember.gameObject);
        }

        if (null != emptyPartyMember)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isActive, emptyPartyMember.gameObject);
        }
    }

    private void setActive(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    /// <summary>
    /// Returns the slot to the empty layout, since isActive is false here. It also clears the
    /// stored name so the sync timer stops updating, and deactivates the object.
    /// </summary>
    private void reset()
    {
        isActive = false;

        setPartyMemberName(false, string.Empty);
        setPartyMemberLvLabel(true, 0);
        setPartyMemberIcon(true, false);
        setPartyMemeberKickOffBtn();
        setPartyMemberHpBar(1, 1);
        setActiveExistPartyMemberRoot(this.isActive);

        this.memberName = string.Empty;

        this.gameObject.SetActive(false);
    }
    #endregion
}
