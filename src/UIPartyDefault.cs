using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Party popup (prefab "UIPartyDefaultPopup"). The setting page sets the member count, item rule
/// and search rule; its confirm creates the party with T_PARTY_CREATE while the avatar has none,
/// or sends T_PARTY_OPTION for the party it is in. The list page shows the searched parties. The
/// owner of the popup destroys it when the server answers.
/// </summary>
public class UIPartyDefault : MonoBehaviour
{
    public GameObject SettingRoot;                          // 동행 생성/옵션 페이지
    public GameObject ListRoot;                             // 동행 목록 페이지

    public UILabel TitleLabel;
    public UILabel MemberNumLabel;                          // 최대 인원
    public UILabel ItemRuleLabel;                           // 아이템 분배
    public UILabel SearchRuleLabel;                         // 검색 공개
    public GameObject ConfirmBtn;

    public UIPartySearchingScrollView PartyListScrollView;  // 검색된 동행 목록
    public UILabel EmptyListLabel;

    private const int MIN_MEMBER_NUM = 2;
    private const int MAX_MEMBER_NUM = 5;                   // G_PARTY_INFO.mMemberName 크기

    private int memberNum;
    private int itemRule;                                   // 1 순차, 2 랜덤
    private int searchRule;                                 // 1 검색에 공개, 0 비공개
    private bool isOwner;

    /// <summary>
    /// The list's own panel must draw above the popup's panel, whose depth is given here.
    /// </summary>
    public void Initialize(int depth)
    {
        if (null != PartyListScrollView)
        {
            PartyListScrollView.GetComponent<UIPanel>().depth = depth + 1;
        }
    }

    /// <summary>
    /// Main type E_PARTY_CREATE opens the setting page; any other main type opens the list page
    /// with the searched parties. Only the party owner may change and confirm the settings.
    /// </summary>
    public void SetActiveType(int mainType, int subType, bool isPartyOwner, bool isActive, List<C_PartyInfo> partyInfo)
    {
        isOwner = isPartyOwner;

        bool isSetting = mainType == (int)GlobalEnumList.E_PARTY_DEFAULT_SETTING.E_PARTY_CREATE;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isSetting, SettingRoot);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(!isSetting, ListRoot);

        if (isSetting)
            setSettingPage();
        else
            setListPage(partyInfo);

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    public void OnClickMemberNumPrev()
    {
        if (!isOwner || memberNum <= MIN_MEMBER_NUM)
            return;

        memberNum--;
        setSettingLabels();
    }

    public void OnClickMemberNumNext()
    {
        if (!isOwner || memberNum >= MAX_MEMBER_NUM)
            return;

        memberNum++;
        setSettingLabels();
    }

    public void OnClickItemRule()
    {
        if (!isOwner)
            return;

        itemRule = itemRule > 1 ? 1 : 2;
        setSettingLabels();
    }

    public void OnClickSearchRule()
    {
        if (!isOwner)
            return;

        searchRule = searchRule == 1 ? 0 : 1;
        setSettingLabels();
    }

    public void OnClickConfirm()
    {
        if (!isOwner)
            return;

        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName == string.Empty)
        {
            if (!S02_NETWORK_OBJECT.Instance.T_PARTY_CREATE(memberNum, itemRule, searchRule))
                Debug.Log("T_PARTY_CREATE 전송 실패");
        }
        else
        {
            if (!S02_NETWORK_OBJECT.Instance.T_PARTY_OPTION(memberNum, itemRule, searchRule))
                Debug.Log("T_PARTY_OPTION 전송 실패");
        }
    }

    public void OnClickClose()
    {
        Destroy(gameObject);
    }

    #region private
    /// <summary>
    /// A new party starts at full size, sequential items and open to search; a party's options
    /// start from its current record.
    /// </summary>
    private void setSettingPage()
    {
        bool isInParty = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName != string.Empty;

        if (isInParty)
        {
            memberNum = Mathf.Clamp(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum, MIN_MEMBER_NUM, MAX_MEMBER_NUM);
            itemRule = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mItemRule > 1 ? 2 : 1;
            searchRule = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mSearchRule;
        }
        else
        {
            memberNum = MAX_MEMBER_NUM;
            itemRule = 1;
            searchRule = 1;
        }

        UtilitySetting.SET_LABEL(TitleLabel, isInParty ? "동행 옵션" : "동행 생성", Color.white);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isOwner, ConfirmBtn);

        setSettingLabels();
    }

    private void setSettingLabels()
    {
        UtilitySetting.SET_LABEL(MemberNumLabel, string.Format("{0}명", memberNum), Color.white);
        UtilitySetting.SET_LABEL(ItemRuleLabel, itemRule > 1 ? "랜덤" : "순차", Color.white);
        UtilitySetting.SET_LABEL(SearchRuleLabel, searchRule == 1 ? "공개" : "비공개", Color.white);
    }

    /// <summary>
    /// The list rows read the searched parties through the in-game party panel, the same list that
    /// is passed here.
    /// </summary>
    private void setListPage(List<C_PartyInfo> partyInfo)
    {
        UtilitySetting.SET_LABEL(TitleLabel, "동행 목록", Color.white);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(null == partyInfo || partyInfo.Count == 0, EmptyListLabel.gameObject);

        if (null != PartyListScrollView)
        {
            PartyListScrollView.Initialize(UIInGame.Instance.LeftTopMenu.partyMachInfo.uiNonePartyState);
        }
    }
    #endregion
}
