/*
 * Shows guild lists for a UIGuildJoin owner in one recycling UIListView, either a plain search
 * result or a filtered list of war candidates. The list view's detail type picks the mode:
 * E_GUILD_SEARCH rows use UIGuildSearchItem, E_GUILD_MEMBER rows use UIGuildWarSearchItem, and
 * both Reset(List) and OnUpdateItem switch on it. Reset(List) rebuilds listSearchGuildInfo, which
 * OnGetItemCount reports, while Reset() fills slots from the owner's ListGuildInfo.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UIGuildSearchScrollview : MonoBehaviour
{
    private UIGuildJoin ownerJoin;

    public GameObject Obj_EmptyList;

    public UIListView ListView;
    public UIAtlas Guild_Atlas;

    private int selectIconIndex = 1;
    Vector3 initializeScrollPos;
    Vector4 initializeScrollClip;
    private List<G_GUILD_INFO> listSearchGuildInfo = new List<G_GUILD_INFO>();

    private void OnEnable()
    {
    }

    /// <summary>
    /// Stores the owner whose ListGuildInfo Reset() reads, so Init must precede Reset().
    /// </summary>
    public void Init(UIGuildJoin owner)
    {
		ownerJoin = owner;

        initializeScrollPos = transform.localPosition;
        initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init(0);
    }

    public void Reset()
    {
        if (ListView != null)
            ListView.Refresh(0);
        
        // The marker follows OnGetItemCount, which counts listSearchGuildInfo, while the slots
        // below are filled from ownerJoin.ListGuildInfo.
        Obj_EmptyList.gameObject.SetActive(ListView.OnGetItemCount() == 0);
        
        for (int index = 0; index < ListView.m_listItem.Count; index++)
        {
            ListViewItem item = ListView.m_listItem[index];
            UIGuildSearchItem itemScript = item.m_GameObject.GetComponent<UIGuildSearchItem>();

            if (null != itemScript)
            {
                // Slots past the owner's list receive a default G_GUILD_INFO.
                if (item.m_Index < ownerJoin.ListGuildInfo.Count)
                    itemScript.SetItem(ownerJoin.ListGuildInfo[item.m_Index], item.m_Index);
                else
                    itemScript.SetItem(new G_GUILD_INFO(), item.m_Index);
            }
        }
    }

    public void Reset(List<G_GUILD_INFO> listItem)
    {
        // Cleared first, so a detail type matching neither case leaves the list empty and the
        // empty marker shown.
        listSearchGuildInfo.Clear();
		switch(ListView.E_UI_DetilType)
        {
		case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_MEMBER:
			// Keeps guilds other than the player's own that have at least GUILD_WAR_MEMBER_LIMIT
			// non-empty member names or any non-empty received, sent or war name; member names A,
			// B and an empty string count as 2.
			listSearchGuildInfo = listItem.FindAll(x => (x.mMemberName.Count(y=>y != string.Empty) >= UtilitySetting.GUILD_WAR_MEMBER_LIMIT 
                || x.mRecvWarName.Count(y=>y != string.Empty) > 0 || x.mSendWarName.Count(y=>y != string.Empty) > 0 || x.mWarName.Count(y=>y != string.Empty) > 0)
                && x.mGuildName != S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mGuildName)
									.Select(x=>x)
									.ToList();

		for (int index = 0; index < ListView.m_listItem.Count; index++)
		{
			ListViewItem item = ListView.m_listItem[index];
	        UIGuildWarSearchItem itemScript = item.m_GameObject.GetComponent<UIGuildWarSearchItem>();

	        if (null != itemScript)
	        {
	            if (item.m_Index < listSearchGuildInfo.Count)
	                itemScript.Set_SearchItem(listSearchGuildInfo[item.m_Index], item.m_Index);
	            else
	                itemScript.Set_SearchItem(new G_GUILD_INFO() , item.m_Index);
	        }
	    }

			break;
		case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_SEARCH:
			// Copies the references into a new list, so later adds or removes on listItem do not
			// change this one.
			listSearchGuildInfo = listItem.Select(x=>x).ToList();

	        for (int index = 0; index < ListView.m_listItem.Count; index++)
	        {
	            ListViewItem item = ListView.m_listItem[index];
	            UIGuildSearchItem itemScript = item.m_GameObject.GetComponent<UIGuildSearchItem>();

	            if (null != itemScript)
	            {
	                if (item.m_Index < listSearchGuildInfo.Count)
	                    itemScript.SetItem(listSearchGuildInfo[item.m_Index],item.m_Index);
	                else
				    	itemScript.SetItem(new G_GUILD_INFO(), item.m_Index);
	            }
	        }
			break;
		}

		// The list view is refreshed only after the slots have been bound from the new data.
		if (ListView != null)
			ListView.Refresh(0);


		Obj_EmptyList.gameObject.SetActive(listSearchGuildInfo.Count == 0);
    }

    public int OnGetItemCount()
    {
        return listSearchGuildInfo.Count;
    }

    /// <summary>
    /// Binds a scrolled-in row with the same item component the current mode uses in Reset(List);
    /// other detail types leave the row untouched.
    /// </summary>
    public void OnUpdateItem(int index, GameObject go)
    {
		switch(ListView.E_UI_DetilType)
		{
		case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_SEARCH:

	        UIGuildSearchItem itemScript = go.GetComponent<UIGuildSearchItem>();
	        if (null != itemScript)
	        {
	            if (index < listSearchGuildInfo.Count)
					itemScript.SetItem(listSearchGuildInfo[index], index);
	            else
				    itemScript.SetItem(new G_GUILD_INFO(), index);
	        }
			break;
		case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_MEMBER:
			UIGuildWarSearchItem itemScriptWar = go.GetComponent<UIGuildWarSearchItem>();
			if (null != itemScriptWar)
			{
				if (index < listSearchGuildInfo.Count)
					itemScriptWar.Set_SearchItem(listSearchGuildInfo[index], index);
				else
					itemScriptWar.Set_SearchItem(new G_GUILD_INFO(), index);
			}
			break;
		}
    }
}
