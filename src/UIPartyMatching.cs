/*
 * Keeps a local list of parties, each with its member records, and uses it to drive the party
 * panel's two states: one shown while the current avatar has no party and one shown while it has.
 * Incoming party and member packets go through UpdatePartyInfo and UpdatePartyMemberInfo, which
 * insert or overwrite entries keyed by party name and member name. UpdateUIPartySearchMember then
 * either hands the whole list to the no-party state or rebuilds the member slots through
 * UpdateUIMyPartyInfo. The global party record on S01_GLOBAL_OBJECT supplies the current party's
 * name, capacity and member-name slots, and an empty party name means no party. While the
 * component is enabled, a repeating timer asks the network object for member data every ten
 * seconds when the current avatar holds the first member slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPartyMatching : MonoBehaviour
{
    public string TestPartyName = string.Empty;

    public UILabel TitleLabel;
    public UINonePartyState uiNonePartyState;
    public UIExistPartyState uiExistPartyState;

    /// <summary>
    /// Entries are added only after a FindIndex by party name misses, so each party name appears at
    /// most once; it is emptied by InitPartyInfoList and by UpdateUIMyPartyInfo when the global
    /// party name is empty.
    /// </summary>
    private List<C_PartyInfo> partyInfoList = new List<C_PartyInfo>();

    /// <summary>
    /// Inserts or replaces the party keyed by mPartyName. An existing entry only has PartyInfo
    /// replaced and keeps its member list, even when the party is full.
    /// </summary>
    public void UpdatePartyInfo(G_PARTY_INFO info)
    {
        int index = partyInfoList.FindIndex(x => x.PartyInfo.mPartyName == info.mPartyName);

        // 파티가 없다 : 파티생성 할때, 들어옴
        if (index < 0)
        {
            // 최대 인원보다 현재 파티원이 적으면 리스트 등록
            if (info.mMemberNum > GetCurPartyMemberNum(info.mMemberName))
            {
                C_PartyInfo newInfo = new C_PartyInfo();
                newInfo.PartyInfo = info;

                partyInfoList.Add(newInfo);
            }
        }
        else
        {
            partyInfoList[index].PartyInfo = info;
        }
    }

    /// <summary>
    /// Stores one member's status in the member list of the party named partyName and then
    /// refreshes the UI. The current avatar's own record is never stored.
    /// </summary>
    public void UpdatePartyMemberInfo(string partyName, string memberName, int tTribe_1, int tTribe_2, int tLevel, int tZoneNumber, Vector3 pos, int tLifeInfo_1, int tLifeInfo_2)
    {
        // Declared without new, which compiles only because C_PartyMemberInfo is a struct whose
        // fields are all assigned below; adding it to MemberList stores a copy.
        C_PartyMemberInfo info;
        info.tPartyName = partyName;
        info.tMemberName = memberName;
        info.tTribe_1 = tTribe_1;
        info.tTribe_2 = tTribe_2;
        info.tLevel = tLevel;
        info.tZoneNumber = tZoneNumber;
        info.Pos = pos;
        info.tLifeInfo_1 = tLifeInfo_1;
        info.tLifeInfo_2 = tLifeInfo_2;

        // 파티 이름과 멤버 이름이 같으면 리더 임.
        info.IsPartyOwner = partyName == memberName ? true : false;

        // True only when the party entry was created in this call; it selects the seeding branch
        // below instead of the plain upsert.
        bool isFirst = false;

        // 파티에 가입 되면 리스트가 없으니 하나 만든다.
        if (S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName != string.Empty)
        {
            int index = partyInfoList.FindIndex(x => x.PartyInfo.mPartyName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName);

            if (index < 0)
            {
                // Only these five party fields are copied from the global record into the new
                // entry.
                C_PartyInfo partyInfo = new C_PartyInfo();
                partyInfo.PartyInfo.mPartyName = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName;
                partyInfo.PartyInfo.mMemberNum = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum;
                partyInfo.PartyInfo.mMemberName = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName;
                partyInfo.PartyInfo.mItemRule = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mItemRule;
                partyInfo.PartyInfo.mSearchRule = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mSearchRule;

                partyInfoList.Add(partyInfo);

                isFirst = true;
            }
        }

        // Looked up by the packet's party name, which may differ from the global party ensured
        // above; a packet for a party not in the list stores nothing, but the UI refresh at the
        // end still runs.
        int tempIndex = partyInfoList.FindIndex(x => x.PartyInfo.mPartyName == partyName);

        // 파티정보가 있으면
        if (0 <= tempIndex)
        {
            // Normal path: upsert the sender's record by member name, skipping the current avatar.
            if (!isFirst)
            {
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName != memberName)
                {
                    // 리더가 들어온 파티원근 검색 데이터
                    int memberIndex = partyInfoList[tempIndex].MemberList.FindIndex(x => x.tMemberName == memberName);

                    if (memberIndex < 0)
                    {
                        partyInfoList[tempIndex].MemberList.Add(info);
                    }
                    else
                    {
                        partyInfoList[tempIndex].MemberList[memberIndex] = info;
                    }
                }
            }
            else
            {
                // 리더가 만든 파티 데이터
                for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName.Length; i++)
                {
                    if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i])
                        continue;

                    if (S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i] == string.Empty)
                        continue;

                    C_PartyMemberInfo memberInfo = new C_PartyMemberInfo();

                    memberInfo.tPartyName = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName;
                    memberInfo.tMemberName = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i];
                    memberInfo.tLevel = 0;
                    memberInfo.tZoneNumber = 0;
                    memberInfo.tLifeInfo_1 = 1;
                    memberInfo.tLifeInfo_2 = 1;

                    string newMemberName = memberInfo.tMemberName;
                    int memberIndex = partyInfoList[tempIndex].MemberList.FindIndex(x => x.tMemberName == newMemberName);

                    if (memberIndex < 0)
                    {
                        partyInfoList[tempIndex].MemberList.Add(memberInfo);
                    }
                    else
                    {
                        partyInfoList[tempIndex].MemberList[memberIndex] = memberInfo;
                    }
                }

                // After seeding, the incoming record replaces its sender's placeholder, so that
                // member shows real data at once.
                if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName != memberName)
                {
                    int incomingIndex = partyInfoList[tempIndex].MemberList.FindIndex(x => x.tMemberName == memberName);

                    if (incomingIndex < 0)
                        partyInfoList[tempIndex].MemberList.Add(info);
                    else
                        partyInfoList[tempIndex].MemberList[incomingIndex] = info;
                }

                isFirst = false;
            }
        }

        // partyInfoList의 데이터에 있는 값으로 UI 데이터를 채운다.
        UpdateUIPartySearchMember();
    }

    // 파티 정보 리스트를 얻는다.
    public List<C_PartyInfo> GetPartyInfoList()
    {
        // Returns the live list, not a copy; a caller that changes it changes this component's
        // state.
        return partyInfoList;
    }

    // 현재 파티원 숫자
    private int GetCurPartyMemberNum(string[] arryName)
    {
        // Counts non-empty slots; {"A", "", "B", ""} gives 2. Only string.Empty is skipped, so a
        // null element counts as filled.
        int num = 0;

        for (int i = 0; i < arryName.Length; i++)
        {
            if (arryName[i] != string.Empty)
            {
                num++;
            }
        }

        return num;
    }

    public void Initialize()
    {
        initialize();
    }

    #region Packet 수신 이벤트
    public void OnConfirmPartyCreate()
    {
        closePartyCreatePopup();
    }

    /* 파티 옵션 변경 */
    public void OnConfirmPartyOptionChange()
    {
        closePartyOptionChangePopup();
        // The popup is closed first; then panel visibility is re-chosen from the avatar's party
        // name.
        resetPartyInfoData();
    }

    /// <summary>
    /// Switches to the in-party state before filling it: both states are reset, the no-party state
    /// is hidden and the in-party state shown, then the member slots and title are rebuilt.
    /// </summary>
    public void UpdatePartyCreate(G_PARTY_INFO partyInfo)
    {
        if (null != uiNonePartyState) { uiNonePartyState.Reset(); uiNonePartyState.SetActive(false); }
        if (null != uiExistPartyState) { uiExistPartyState.Reset(); uiExistPartyState.SetActive(true); }

        UpdateUIMyPartyInfo();

        // Changes the title only when partyInfoList already has an entry for this party; otherwise
        // the title set inside UpdateUIMyPartyInfo stays.
        setExistTitleLabel(partyInfo);
    }

    /// <summary>
    /// The no-party state is reset but not hidden here; visibility is settled by resetPartyInfoData
    /// inside UpdateUIMyPartyInfo.
    /// </summary>
    public void UpdatePartyOption(G_PARTY_INFO partyInfo)
    {
        if (null != uiExistPartyState) { uiExistPartyState.SetActive(true); uiExistPartyState.Reset(); }
        if (null != uiNonePartyState) { uiNonePartyState.Reset(); }

        UpdateUIMyPartyInfo();

        setExistTitleLabel(partyInfo);
    }

    /// <summary>
    /// Rebuilds the in-party view from the global party record. An empty global party name means no
    /// party: the cached list is dropped and the no-party state is shown.
    /// </summary>
    public void UpdateUIMyPartyInfo()
    {
        if (string.Empty == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName)
        {
            partyInfoList.Clear();
            resetPartyInfoData();

            return;
        }

        // The party name is wrapped in label colour markup and followed by filled slots over
        // capacity, so 3 named slots of 4 shows "3/4".
        string desc = string.Format("[EECD62]{0}[-]님의 동행 {1}/{2}", S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName,
            GetCurPartyMemberNum(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName), S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum);

        UtilitySetting.SET_LABEL(TitleLabel, desc, Color.white);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, TitleLabel.gameObject);

        uiExistPartyState.InitMemberData();

        // A null result means partyInfoList has no entry for the global party yet; the slots are
        // then left as InitMemberData set them.
        List<C_PartyMemberInfo> list = GetPartMemberList();

        if(list != null)
        {
            // Slot i receives list[i], in the order GetPartMemberList built it.
            for (int i = 0; i < list.Count;i++)
            {
                if(list[i].tMemberName != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
                {
                    uiExistPartyState.SetPartyMemberData(i, list[i].tPartyName, list[i].tMemberName, list[i].tTribe_1, list[i].tTribe_2, list[i].tLevel, list[i].tZoneNumber,
                    list[i].Pos, list[i].tLifeInfo_1, list[i].tLifeInfo_2, list[i].IsPartyOwner);
                }
            }

            uiExistPartyState.SetEmptyMemberData(list.Count);
        }
    
        // Both the early-return path and this one end by re-choosing panel visibility from the
        // avatar's party name.
        resetPartyInfoData();
    }

    // 파티원 탈퇴 시 UI 화면 갱신.
    public void UpdatePartyMemberLeave(G_PARTY_INFO info)
    {
        // While still in a party, member data is requested before the redraw; the redraw uses
        // whatever the global record holds at this moment.
        if(string.Empty != S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName)
        {
            S02_NETWORK_OBJECT.Instance.T_PARTY_MEMBER();
        }

        UpdateUIMyPartyInfo();
    }

    /* 파티원 강제 추방 */
    public void UpdatePartyMemberKickOff(G_PARTY_INFO info)
    {
        // An empty global party name after a kick packet means the current avatar was the one
        // removed, so it gets a message instead of a member request.
        if(string.Empty != S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName)
        {
            S02_NETWORK_OBJECT.Instance.T_PARTY_MEMBER();
        }
        else
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("동행에서 강퇴 당하셨습니다.");
        }

        UpdateUIMyPartyInfo();
    }

    public void UpdatePartyMemberJoin(G_PARTY_INFO info)
    {
        // Order: close the create popup, request member data, upsert the party entry, then rebuild
        // the view.
        closePartyCreatePopup();
        S02_NETWORK_OBJECT.Instance.T_PARTY_MEMBER();
        UpdatePartyInfo(info);
        UpdateUIMyPartyInfo();
    }
    #endregion

    public void setExistTitleLabel(G_PARTY_INFO info)
    {
        // The argument only gates the update by being present in partyInfoList; the text comes
        // from the global party record, without the colour markup UpdateUIMyPartyInfo adds.
        int index = partyInfoList.FindIndex(x => x.PartyInfo.mPartyName == info.mPartyName);

        if (index < 0)
            return;

        int memberCurNum = GetCurPartyMemberNum(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName);
        string desc = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName + string.Format("님의 동행 {0}/{1}", memberCurNum, S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum);

        UtilitySetting.SET_LABEL(TitleLabel, desc, Color.white);
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, TitleLabel.gameObject);
    }

    public void setNoneTitleLabel()
    {
        if (null == TitleLabel)
            return;

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, TitleLabel.gameObject);
    }

    public void InitPartyInfoList()
    {
        partyInfoList.Clear();
    }

    public void SetActivate(bool isActive)
    {
        // Going from inactive to active first re-chooses which state is visible;
        // resetPartyInfoData itself activates the object, and setAtivate then applies isActive.
        if(!this.gameObject.activeSelf && isActive)
        {
            resetPartyInfoData();
        }

        setAtivate(isActive);
    }

    public void Reset()
    {
        reset();
    }

#region private
    private void OnEnable()
    {
        // The timer runs only while the component is enabled: first call at once, then every 10
        // seconds. CancelInvoke in OnDisable stops it, so re-enabling does not stack timers.
        InvokeRepeating("SendPartyInfo", 0.0f, 10.0f);
    }

    private void OnDisable()
    {
        this.CancelInvoke();
    }

    // 10초마다 리더가 파티원 정보 갱신 요청
    private void SendPartyInfo()
    {
        // 리더면 모든 파티원 정보 얻기
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName != string.Empty &&
            S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[0])
        {
            if(GetCurPartyMemberNum(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName) != 1)
                S02_NETWORK_OBJECT.Instance.T_PARTY_MEMBER();
        }
    }

    /// <summary>
    /// Branches on the avatar's own party name, not the global record: with none, the whole list
    /// goes to the no-party state's party listing; with one, the member view is rebuilt.
    /// </summary>
    private void UpdateUIPartySearchMember()
    {
        string partyName = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName;

        // 파티 없음
        if(partyName == string.Empty)
        {
            uiNonePartyState.SetPopupOpenPartyLists(partyInfoList);
        }
        // 파티 있으면 
        else
        {
            UpdateUIMyPartyInfo();
        }
    }

    /// <summary>
    /// Builds the member list in the slot order of the global member names, skipping the current
    /// avatar and empty slots. Names with a stored record use it, and the others get a stub. For
    /// slots {Me, A, "", B} with only A stored, the result is [A's record, stub for B]. Returns
    /// null when the global party has no entry in partyInfoList.
    /// </summary>
    private List<C_PartyMemberInfo> GetPartMemberList()
    {
        List<string> nameList = new List<string>();

        List<C_PartyMemberInfo> partyMemberInfo = new List<C_PartyMemberInfo>();

        int index = partyInfoList.FindIndex(x => x.PartyInfo.mPartyName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName);

        if (index < 0)
            return null;
        
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName.Length; i++)
        {
            if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName == S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i])
                continue;

            if (string.Empty != S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i])
            {
                nameList.Add(S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i]);
            }
        }

        for (int i = 0; i < nameList.Count; i++)
        {
            int memberindex = partyInfoList[index].MemberList.FindIndex(x => x.tMemberName == nameList[i]);

            if(memberindex < 0)
            {
                C_PartyMemberInfo memberInfo = new C_PartyMemberInfo();

                memberInfo.tPartyName = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName;
                memberInfo.tMemberName = nameList[i];
                // The stub is marked as leader when the name equals the party name, the same rule
                // UpdatePartyMemberInfo uses.
                memberInfo.IsPartyOwner = S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mPartyName == nameList[i] ? true : false;

                partyMemberInfo.Add(memberInfo);
            }
            else
            {
                partyMemberInfo.Add(partyInfoList[index].MemberList[memberindex]);
            }
        }
      
        return partyMemberInfo;
    }

    private void closePartyCreatePopup()
    {
        if (null != uiNonePartyState) { uiNonePartyState.ClosePartyCreatePopup(); }
    }

    private void closePartyOptionChangePopup()
    {
        if (null != uiExistPartyState) { uiExistPartyState.ClosePartyCreatePopup(); }
    }

    private void initialize()
    {
        if (null != uiNonePartyState) { uiNonePartyState.Initialize(this); }
        if (null != uiExistPartyState) { uiExistPartyState.Initialize(); }

        // With no party on the avatar, every global member-name slot is blanked, so counts and
        // lists built from it start empty.
        if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName == string.Empty)
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName.Length; i++)
            {
                S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberName[i] = string.Empty;
            }
        }

        resetPartyInfoData();
    }

    private void resetPartyInfoData()
    {
        // A party name of length zero hides the title and shows the no-party state; any other name
        // shows the in-party state. In both cases the panel itself is then activated.
        if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName.Length <= 0)
        {
            setNoneTitleLabel();

            if (null != uiNonePartyState) { uiNonePartyState.SetActive(true); }
            if (null != uiExistPartyState) { uiExistPartyState.SetActive(false); }
        }
        else
        {
            if (null != uiNonePartyState) { uiNonePartyState.SetActive(false); }
            if (null != uiExistPartyState) { uiExistPartyState.SetActive(true); }
        }

        setAtivate(true);
    }

    private void setAtivate(bool isActive)
    {
        // When UIInGame exists but lacks LeftTopMenu or its partyMachInfo, the call is ignored and
        // the active state stays as it is; when UIInGame is absent, the change goes through.
        if (null != UIInGame.Instance)
        {
            if (null == UIInGame.Instance.LeftTopMenu)
                return;

            if (null == UIInGame.Instance.LeftTopMenu.partyMachInfo)
                return;
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    private void reset()
    {

    }
    #endregion
}
