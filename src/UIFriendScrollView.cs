/*
 * Links a UIListView to the friend list held by UIFriends. The list view asks OnGetItemCount for
 * its size and OnUpdateItem to fill each row from UIFriends.GetFriendData. Selection and name
 * lookups walk only the rows the list view currently holds, matching on each row's m_Index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Friends scroll view.
/// </summary>
public class UIFriendScrollView : MonoBehaviour
{
    public UIListView ListView = null;
    private UIFriends friendPanel = null;

    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>
    {
        new ITEMDATA { Index = 0, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 1, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 2, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 3, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 4, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 5, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 6, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 7, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 8, ItemSprName = "002_02530.IMG" },
        new ITEMDATA { Index = 9, ItemSprName = "002_02530.IMG" }
    };

    /// <summary>
    /// The callbacks are assigned before Init(0) so the list view can query the count and fill rows
    /// while it initialises. friendPanel must be set first because both callbacks read it.
    /// </summary>
    public void Initialize(UIFriends friend)
    {
        friendPanel = friend;
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    /// <summary>
    /// 맨위로 스크롤
    /// </summary>
    public void Reset()
    {
        if (ListView != null)
            ListView.Refresh(0);
    }

    public void OnCurrSelectItem(int index)
    {
        // Only rows in m_listItem are touched, so a selected index whose row is not currently held
        // gets no highlight.
        foreach (ListViewItem listItem in ListView.m_listItem)
        {
            UIParty_Friends_Item item = listItem.m_GameObject.GetComponent<UIParty_Friends_Item>();

            if (listItem.m_Index == index)
            {
                item.SetActiveSelectSpr(true);
            }
            else
            {
                item.SetActiveSelectSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        switch (ListView.E_UI_DetilType)
        {
            // Rows are filled only when the list view is in E_FRIENDS mode; any other detail type
            // leaves the row unchanged. Only the first Tribe entry is passed to the row.
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_FRIENDS:
                {
                    UIParty_Friends_Item item = go.GetComponent<UIParty_Friends_Item>();

                    if (null != friendPanel)
                    {
                        item.SetFriendsData(index, friendPanel.GetFriendData(index).Tribe[0], friendPanel.GetFriendData(index).Lv, friendPanel.GetFriendData(index).Name, friendPanel.GetFriendData(index).ZoneNumber, friendPanel.GetFriendData(index).GuildName, friendPanel.GetFriendData(index).MarkSort, friendPanel.GetFriendData(index).MarkColor);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 리스트 수.
    /// </summary>
    /// <returns>The item count.</returns>
    public int OnGetItemCount()
    {
        // Returns 0 until Initialize has supplied the panel, so an uninitialised list shows no
        // rows.
        if (null != friendPanel)
        {
            return (friendPanel.GetFriendDataMaxCnt());
        }

        return 0;
    }

    public string OnGetItemNickName(int index)
    {
        // Returns the userName of the held row whose m_Index matches, or an empty string when no
        // held row has that index.
        foreach (ListViewItem listItem in ListView.m_listItem)
        {
            UIParty_Friends_Item item = listItem.m_GameObject.GetComponent<UIParty_Friends_Item>();

            if (listItem.m_Index == index)
            {
                return item.userName;
            }
        }

        return string.Empty;
    }
}
