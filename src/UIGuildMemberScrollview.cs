/*
 * Shows a guild's members in a recycling UIListView. MemberReset turns a G_GUILD_INFO into a
 * sorted member list, and the list view pulls rows from it through the OnGetItemCount and
 * OnUpdateItem callbacks wired in Init. Reset rebuilds the data and rebinds every slot the list
 * view currently holds. ResetScrollview runs on a broadcast event while the component is enabled;
 * it marks one member as connected and redraws only the slots showing that member. Init must run
 * before Reset, since the callbacks and the detail type are set there.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UIGuildMemberScrollview : MonoBehaviour
{
    public UIListView ListView;

    private int selectIconIndex = 1;
    Vector3 initializeScrollPos;
    Vector4 initializeScrollClip;

    /// <summary>
    /// One row's data; IsConnect starts false in MemberReset and is set true only by
    /// ResetScrollview.
    /// </summary>
    public class GuildMemberData
    {
        public string Nickname;
        public int MemeberGrade;
        public int Level;
        public int Tribe;
        public int LogoutTime;
        public bool IsConnect;
        public bool IsBoss;
    }
    private List<GuildMemberData> listMember = new List<GuildMemberData>();

    private void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable, so connection updates reach
        // ResetScrollview only while this component is enabled.
        BroadCastMessenger<string, string>.AddListener(8006, ResetScrollview);
    }

    private void OnDisable()
    {
        BroadCastMessenger<string, string>.RemoveListener(8006, ResetScrollview);
    }

    public void Init()
    {
		// OnUpdateItem binds rows only when the detail type is E_GUILD_MEMBER, so it has to be set
		// here before the list view is used.
		ListView.E_UI_DetilType = GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_MEMBER;

        initializeScrollPos = transform.localPosition;
        initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;

		ListView.Init(0);
    }

    public void Reset(G_GUILD_INFO info)
    {
        // Rebuilds listMember before Refresh so the list view reads the new count.
        MemberReset(info);

        if (ListView != null)
            ListView.Refresh(0);

        // Rebinds each held slot by the data index it carries; slots past the member count are
        // cleared with null.
        for (int index = 0; index < ListView.m_listItem.Count; index++)
        {
            ListViewItem item = ListView.m_listItem[index];
            UIGuildMemberItem itemScript = item.m_GameObject.GetComponent<UIGuildMemberItem>();

            if (null != itemScript)
            {
                if (item.m_Index < listMember.Count)
                    itemScript.SetItem(listMember[item.m_Index]);
                else
                    itemScript.SetItem(null);
            }
        }
    }

    public void ResetScrollview(string guildName, string charName)
    {
        // Every member with a matching nickname is marked, so duplicate nicknames all become
        // connected.
        for (int index = 0; index < listMember.Count; index++)
        {
            if (listMember[index].Nickname == charName)
                listMember[index].IsConnect = true;
        }

        for (int index = 0; index < ListView.m_listItem.Count; index++)
        {
            ListViewItem item = ListView.m_listItem[index];
            UIGuildMemberItem itemScript = item.m_GameObject.GetComponent<UIGuildMemberItem>();

            if (null != itemScript)
            {
                // Only slots showing charName are redrawn; other in-range slots keep their current
                // binding.
                if (item.m_Index < OnGetItemCount())
                {
                    if (listMember[item.m_Index].Nickname == charName)
                        itemScript.SetItem(listMember[item.m_Index]);
                }
                else
                    itemScript.SetItem(null);
            }
        }
    }

    public int OnGetItemCount()
    {
        return listMember.Count;
    }

    public void OnUpdateItem(int index, GameObject go)
    {
		switch(ListView.E_UI_DetilType)
		{
		case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_MEMBER:
	        UIGuildMemberItem itemScript = go.GetComponent<UIGuildMemberItem>();
	        if (null != itemScript)
	        {
	            if (index < OnGetItemCount())
	                itemScript.SetItem(listMember[index]);
	            else
	                itemScript.SetItem(null);
	        }
			break;
		}
    }

    private void MemberReset(G_GUILD_INFO _info)
    {
        listMember.Clear();

        for (int index = 0; index < _info.mMemberName.Length; index++)
        {
            // Empty names mark unused entries; role, level and login time are read at the same
            // index, so those arrays must be at least as long as mMemberName.
            if (_info.mMemberName[index] == string.Empty)
                continue;

            GuildMemberData data = new GuildMemberData();
            data.Nickname = _info.mMemberName[index];
            data.MemeberGrade = _info.mMemberRole[index];
            data.Level = _info.mMemberLevel[index];
            data.Tribe = _info.mTribe;
            data.LogoutTime = _info.mMemberLoginTime[index];
            data.IsConnect = false;
            // Every member gets the same value: true when the guild master's name equals the
            // current avatar's name.
            data.IsBoss = _info.mMaster == S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName;
            listMember.Add(data);
        }

        // Sorts by grade ascending, then level descending, into a new list: (grade 2, level 10),
        // (1, 20), (1, 30) become (1, 30), (1, 20), (2, 10).
        listMember = listMember.OrderBy(x => x.MemeberGrade).ThenByDescending(x => x.Level).ToList();
    }
}
