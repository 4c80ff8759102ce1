/*
 * Keeps a local list of friend rows (tfidList) that a UIFriendScrollView displays, and acts on the
 * selected row. ActivateUI rebuilds entries from the avatar's mFriendInfo names, requests a friend
 * sync from the server and refreshes the count label. UpdateFriendList and
 * RemoveFriendData(string) then change the list by name and refresh the scroll view. RemoveFriend
 * only sends a delete request; the local entry goes when RemoveFriendData is called. Initialize
 * must run before the other members, since it creates tfidList.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;

/// <summary>
/// Display data for one friend row; Tribe holds two values, and the scroll view shows only the
/// first.
/// </summary>
public class tempFriendItemData
{
    public string Name = null;
    public bool IsLogin = false;
    public int Lv = 0;
    public int ZoneNumber = 0;
    public int[] Tribe = new int[2];
    public string GuildName = null;
    public int MarkSort = 0;
    public int MarkColor = 0;
}
public class UIFriends : UIObj
{
    public UILabel MenuLabel = null;
    public UILabel BtnFriendDeleteLabel = null;
    public UILabel BtnFriendWisperLabel = null;
    public UILabel CurrFriendCntLabel = null;
    public UILabel FriendsNickNameLabel = null;
    public UILabel FriendsCurrZoneLabel = null;
    public UILabel FriendsGuildNameLabel = null;

    public UIFriendScrollView scrollView = null;

    private List<tempFriendItemData> tfidList = null;
    /// <summary>
    /// Row index chosen in the scroll view, or -1 when nothing is selected; the remove and whisper
    /// handlers do nothing while it is negative.
    /// </summary>
    private int selectedFriensItemIndex = -1;

    /// <summary>
    /// On click remove friends.
    /// </summary>
    public void OnClickRemoveFriends()
    {
        if (selectedFriensItemIndex < 0)
        { return; }

        // The name comes from the visible row, so a row scrolled out of the list gives an empty
        // name and nothing is removed.
        string nickName = scrollView.OnGetItemNickName(selectedFriensItemIndex);

        if (string.IsNullOrEmpty(nickName))
        { return; }

        RemoveFriend(nickName);
    }

    /// <summary>
    /// On click wisper friends.
    /// </summary>
    public void OnClickWispterFriends()
    {
        if (selectedFriensItemIndex < 0)
        { return; }

        // Opens chat only when the selected row is held by the scroll view and has a name. The
        // chat UI is looked up among the PLAY scene's active objects by the name UIChatting, and
        // nothing happens if it is absent.
        if (scrollView.OnGetItemNickName(selectedFriensItemIndex).Length > 0)
        {
            UIObj inChatUi = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIChatting");

            if (null != inChatUi)
            {
                UIChat chat = inChatUi.CurrSceneUIObj.GetComponent<UIChat>();

                chat.ActivateUI();
                chat.OnOpenFromTrade(scrollView.OnGetItemNickName(selectedFriensItemIndex));
            }
        }
    }

    /// <summary>
    /// 기존에 리스트에 있는 닉네임이면, 데이터 수정, 없으면 추가해주는 함수.
    /// </summary>
    /// <param name="tfid">Friend data.</param>
    public void UpdateFriendList(tempFriendItemData tfid)
    {
        if (null == tfidList)
        { return; }

        if (tfid.Name == string.Empty)
        { return; }

        // Matches entries by Name: an unknown name is appended, and a known one has its whole
        // entry replaced. For example, with [A, B], updating B keeps the count at 2 and swaps in
        // the new object, while updating C makes the count 3.
        int index = tfidList.FindIndex(delegate(tempFriendItemData x)
                                                {
                                                    return x.Name == tfid.Name;
                                                }
                                      );

        if (index < 0)
        {
            tfidList.Add(tfid);
        }
        else
        {
            tfidList[index] = tfid;
        }

        // The scroll view returns to the top so its rows are redrawn from the changed list.
        if (null != scrollView)
        { scrollView.Reset(); }

        setCurrFriendCntLabel();
    }

    public void AddFriendData(tempFriendItemData tfid)
    {
        if (null == tfidList)
        { return; }

        // Contains uses reference equality here, since tempFriendItemData does not override
        // Equals, so a second object with an existing name is still added.
        if (tfidList.Contains(tfid) == false)
        {
            tfidList.Add(tfid);
        }
    }

    public void RemoveFriendData(tempFriendItemData tfid)
    {
        if (null == tfidList)
        { return; }

        if (tfidList.Contains(tfid))
        {
            tfidList.Remove(tfid);
        }
    }
    /// <summary>
    /// 닉네임으로 삭제.
    /// </summary>
    /// <param name="nickName">String.</param>
    public void RemoveFriendData(string nickName)
    {
        // Removes only the first entry with this name, then clears the selection because row
        // indices shift after RemoveAt.
        int index = tfidList.FindIndex(delegate(tempFriendItemData x)
                                        {
                                            return x.Name == nickName;
                                        }
                                );

        if (index < 0)
        { return; }

        tfidList.RemoveAt(index);

        selectedFriensItemIndex = -1;

        if (null != scrollView)
        { scrollView.Reset(); }

        setCurrFriendCntLabel();

        setactivate(true);
    }

    /// <summary>
    /// Returns null, rather than throwing, when the list is missing or the index is outside
    /// 0..Count-1.
    /// </summary>
    public tempFriendItemData GetFriendData(int index)
    {
        if (null == tfidList)
        { return null; }

        if (index < 0)
        { return null; }

        if (index >= tfidList.Count)
        { return null; }

        return tfidList[index];
    }

    public int GetFriendDataMaxCnt()
    {
        if (null == tfidList)
        { return 0; }

        return tfidList.Count;
    }

    /// <summary>
    /// Sets the select friend item.
    /// </summary>
    /// <param name="index">Index.</param>
    public void SetSelectFriendItem(int index)
    {
        selectedFriensItemIndex = index;

        if (null != scrollView)
        { scrollView.OnCurrSelectItem(index); }

    }

    /// <summary>
    /// 친구 삭제 서버에게 패킷 보내기.
    /// </summary>
    /// <param name="nickName">Nick name.</param>
    public void RemoveFriend(string nickName)
    {
        // The server request carries the name's position in the avatar's mFriendInfo array, not
        // its row index in tfidList; an unknown name sends nothing.
        int selIndex = -1;

        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo.Length; i++)
        {
            if (nickName == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[i])
            {
                selIndex = i;
                break;
            }
        }

        if (selIndex < 0)
        { return; }

        S02_NETWORK_OBJECT.Instance.T_COMMUNITY((int)GlobalEnumList.E_COMMUNITY_TYPE.E_COMUNITY_DELETE_FRIEND, selIndex, 0);
    }

    public void Reset()
    {
        // 리스트 선택 Index
        selectedFriensItemIndex = -1;

        if (null != scrollView)
        { scrollView.Reset(); }
    }

    /// <summary>
    /// Order matters here. scrollView gets this panel before initialize() creates tfidList and
    /// reset() fills the labels, and the count label reads the list through
    /// scrollView.OnGetItemCount.
    /// </summary>
    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);

        if (null != scrollView)
        { scrollView.Initialize(this); }

        initialize();

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);

        //여기서 서버가 보내준것 저장.
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo.Length; i++)
        {
            // Each stored name becomes a fresh entry with ZoneNumber -1 and default level, tribe
            // and guild, replacing any entry with the same name, so details set earlier by
            // UpdateFriendList are reset.
            addFriendList(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mFriendInfo[i]);
        }

        scrollView.Reset();

        // Asks the server to sync the friend list after the local list has been rebuilt from the
        // cached names.
        S02_NETWORK_OBJECT.Instance.T_COMMUNITY((int)GlobalEnumList.E_COMMUNITY_TYPE.E_COMMUNITY_SYNC_FRIEND, 0, 0);

        setCurrFriendCntLabel();

        base.ActivateUI();
    }
    public override void DeActivateUI()
    {
        setactivate(false);

        base.DeActivateUI();
    }

    private void initialize()
    {
        if (null == tfidList)
        { tfidList = new List<tempFriendItemData>(); }

        reset();
    }

    /// <summary>
    /// Null or empty names are skipped, so they never become rows.
    /// </summary>
    private void addFriendList(string friendName)
    {
        if (string.IsNullOrEmpty(friendName))
        { return; }

        tempFriendItemData tfid = new tempFriendItemData();

        tfid.Name = friendName;
        tfid.ZoneNumber = -1;

        int index = tfidList.FindIndex(delegate(tempFriendItemData x)
                                        {
                                            return x.Name == friendName;
                                        }
                                );

        if (index < 0)
        {
            tfidList.Add(tfid);
        }
        else
        {
            tfidList[index] = tfid;
        }
    }

    private void friendsNickNameLabel()
    {
        if (null != FriendsNickNameLabel)
        {
            UtilitySetting.SET_LABEL(FriendsNickNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(158), Color.white);
        }
    }

    private void friendsCurrZoneLabel()
    {
        if (null != FriendsCurrZoneLabel)
        {
            UtilitySetting.SET_LABEL(FriendsCurrZoneLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(159), Color.white);
        }
    }

    private void friendGuildNameLabel()
    {
        if (null != FriendsGuildNameLabel)
        {
            UtilitySetting.SET_LABEL(FriendsGuildNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(160), Color.white);
        }
    }

    private void setCurrFriendCntLabel()
    {
        // Builds a format string from message 115 plus " {0}/{1}". With three friends listed, the
        // label ends in "3/" followed by LIMIT_FRIENDS_LIST.
        StringBuilder strBuilder = new StringBuilder();

        strBuilder.Append(S03_DATA_OBJECT.Instance.GET_MESSAGE(115));
        strBuilder.Append(" {0}/{1}");

        if (null != CurrFriendCntLabel)
        {
            UtilitySetting.SET_LABEL(CurrFriendCntLabel, string.Format(strBuilder.ToString(), scrollView.OnGetItemCount(), UtilitySetting.LIMIT_FRIENDS_LIST), Color.white);
        }
    }

    private void setBtnFriendWisperLabel()
    {
        if (null != BtnFriendWisperLabel)
        {
            UtilitySetting.SET_LABEL(BtnFriendWisperLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(157), Color.white);
        }
    }

    private void setBtnFriendDeleteLabel()
    {
        if (null != BtnFriendDeleteLabel)
        {
            UtilitySetting.SET_LABEL(BtnFriendDeleteLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(156), Color.white);
        }
    }

    private void setMenuLabel()
    {
        if (null != MenuLabel)
        {
            UtilitySetting.SET_LABEL(MenuLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(115), Color.white);
        }
    }

    /// <summary>
    /// Sets every label text from the message table. The count label needs tfidList to exist, which
    /// initialize ensures before calling this.
    /// </summary>
    private void reset()
    {
        setMenuLabel();
        setBtnFriendDeleteLabel();
        setBtnFriendWisperLabel();
        setCurrFriendCntLabel();
        friendsNickNameLabel();
        friendsCurrZoneLabel();
        friendGuildNameLabel();
    }
}
