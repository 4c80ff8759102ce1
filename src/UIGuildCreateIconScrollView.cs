/*
 * Shows a fixed set of 50 guild icons in a UIListView and tracks which one is picked. Icon numbers
 * start at 1 while list rows start at 0, so row r shows icon r+1 and picking icon n highlights row
 * n-1. OnCurrSelectItem also broadcasts the choice as CREATE_SELECT_ICON, while SelectIconItem
 * sets the same highlight without broadcasting.
 */
using netty;
using UnityEngine;

public class UIGuildCreateIconScrollview : MonoBehaviour
{
	public UIListView ListView;



	private Vector3 initializeScrollPos;
	private Vector4 initializeScrollClip;

	private const int ICON_AMOUNT = 50;
	private int selectIconIndex = 1;

    public UIAtlas Guild_Atlas;

    /// <summary>
    /// Rewires and re-inits the list view on every enable, and recaptures the panel position and
    /// clip each time.
    /// </summary>
    void OnEnable()
    {
        Initialize();
    }
	public void Initialize()
	{
		initializeScrollPos = transform.localPosition;
		initializeScrollClip = GetComponent<UIPanel>().finalClipRegion;

		ListView.OnUpdateItem = OnUpdateItem;
		ListView.OnGetItemCount = OnGetItemCount;
		ListView.Init(0);
	}

	public void Reset()
	{
		// Icon 1, shown in row 0, is the default pick.
		selectIconIndex = 1;
		if(ListView != null)
		{
			ListView.Refresh(0);
		}
	}

	public void Reset_ScrollView()
	{

	}

	public void SelectIconItem(int iconIndex)
	{
		selectIconIndex = iconIndex;
		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempGuildIconItem = itemGrid.m_GameObject.GetComponent<UIGuildIconItem>();
			tempGuildIconItem.SetActivate_SelectSpr(itemGrid.m_Index == iconIndex - 1);
		}
	}

	public int OnGetItemCount()
	{
		return ICON_AMOUNT;
	}

	public void OnCurrSelectItem(int index)
	{
		selectIconIndex = index;
		BroadCastMessenger<int>.Broadcast(EVENT_TYPE.CREATE_SELECT_ICON, selectIconIndex);

		foreach (ListViewItem itemGrid in ListView.m_listItem)
		{
			var tempGuildIconItem = itemGrid.m_GameObject.GetComponent<UIGuildIconItem>();
			tempGuildIconItem.SetActivate_SelectSpr(itemGrid.m_Index == index - 1);
		}
	}

	public void OnUpdateItem(int index, GameObject go)
	{
		switch (ListView.E_UI_DetilType)
		{
			case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_CREATE_ICON:
				UIGuildIconItem guildIconItem = go.GetComponent<UIGuildIconItem>();
				if (null != guildIconItem)
				{
					if (index < ICON_AMOUNT)
					{
						guildIconItem.SetActivate(index+1, selectIconIndex ,Guild_Atlas);
					}
					else
					{
						guildIconItem.SetActivate(-1, selectIconIndex, Guild_Atlas);
					}
				}
				break;
		}
	}

	public class TempIcon
	{
		public int IconIndex;
	}
}
