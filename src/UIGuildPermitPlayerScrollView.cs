/*
 * Lists the players waiting for guild approval in a recycling UIListView. Reset reads the pending
 * names and levels from the global guild info, drops empty names and keeps one entry per nickname.
 * It then refreshes the list view, toggles the empty-list marker and rebinds each held slot, while
 * later scrolling binds rows through OnUpdateItem. Init has to run first to hook the callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuildPermitPlayerScrollView : MonoBehaviour
{
    public UIListView ListView;
    public GameObject Obj_EmptyList;
    public UIAtlas Guild_Atlas;
    
    private int selectIconIndex = 1;
    Vector3 initializeScrollPos;
    Vector4 initializeScrollClip;

    public class PermitPlayerList
    {
        public string Nickname;
        public int Level;
    }
    private List<PermitPlayerList> listPermitPlayer = new List<PermitPlayerList>();

    private void OnEnable()
    {
    }

    /// <summary>
    /// This does not set E_UI_DetilType, so OnUpdateItem binds rows only if the list view already
    /// carries E_GUILD_PERMIT_PLAYER.
    /// </summary>
    public void Init()
    {
        initializeScrollPos = transform.localPosition;
        initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void Reset()
    {
        listPermitPlayer.Clear();        

        G_GUILD_INFO _info = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;

        for (int index = 0; index < _info.mPermitNameInfo.Length; index++)
        {
            if (_info.mPermitNameInfo[index] == string.Empty)
                continue;

            PermitPlayerList data = new PermitPlayerList();
            data.Nickname = _info.mPermitNameInfo[index];
            data.Level = _info.mPermitLevelInfo[index];

            // A repeated nickname overwrites the earlier entry in place, keeping the first
            // position and the last level: A(5), B(3), A(7) gives A(7), B(3).
            if (!listPermitPlayer.Exists(x => x.Nickname == _info.mPermitNameInfo[index]))
                listPermitPlayer.Add(data);
            else
            {
                int id = listPermitPlayer.FindIndex(x => x.Nickname == _info.mPermitNameInfo[index]);
                if (id >= 0)
                    listPermitPlayer[id] = data;
            }
        }


		// Refresh runs after the list is rebuilt, so the view sizes itself from the new contents.
		if (ListView != null)
			ListView.Refresh(0);

        // After Init, ListView.OnGetItemCount is this class's OnGetItemCount, so the marker shows
        // when no pending players remain.
        Obj_EmptyList.gameObject.SetActive(ListView.OnGetItemCount() == 0);

        for (int index = 0; index < ListView.m_listItem.Count; index++)
        {
            ListViewItem item = ListView.m_listItem[index];
            UIGuildPermitPlayerItem itemScript = item.m_GameObject.GetComponent<UIGuildPermitPlayerItem>();

            if (null != itemScript)
            {
                // Slots past the end of the list get an empty name and level 0.
                if (item.m_Index < OnGetItemCount())
                    itemScript.SetItem(listPermitPlayer[item.m_Index].Nickname, listPermitPlayer[item.m_Index].Level);
                else
                    itemScript.SetItem(string.Empty, 0);
            }
        }
    }

    public void Reset_ScrollView()
    {
    }

    public int OnGetItemCount()
    {
        return listPermitPlayer.Count;
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        switch(ListView.E_UI_DetilType)
        {
        case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_PERMIT_PLAYER:            
            UIGuildPermitPlayerItem itemScript = go.GetComponent<UIGuildPermitPlayerItem>();
            if (index < OnGetItemCount())
                itemScript.SetItem(listPermitPlayer[index].Nickname, listPermitPlayer[index].Level);
            else
                itemScript.SetItem(string.Empty, 0);

            break;
        }
    }
}
