/*
 * Connects a UIListView to the no-party state. The list view asks OnGetItemCount for its size and
 * calls OnUpdateItem to fill each row, which pulls the party at that index from UINonePartyState.
 * Initialize must be called first, because it stores the panel and wires both callbacks before the
 * list is built.
 */
using System.Collections.Generic;
using UnityEngine;

public class PARTYDATA
{
    public int Index { set; get; }
}

public class UIPartySearchingScrollView : MonoBehaviour
{
    public UIListView ListView;
    
    private UINonePartyState nonePartyPanel = null;

    private List<PARTYDATA> m_ItemList = new List<PARTYDATA>
    { new PARTYDATA() { Index = 0 },
      new PARTYDATA() { Index = 1 },
      new PARTYDATA() { Index = 2 },
      new PARTYDATA() { Index = 3 },
      new PARTYDATA() { Index = 4 },
      new PARTYDATA() { Index = 5 },
      new PARTYDATA() { Index = 6 },
      new PARTYDATA() { Index = 7 },
      new PARTYDATA() { Index = 8 },
      new PARTYDATA() { Index = 9 },};

    public void Initialize(UINonePartyState uiNonePartyState)
    {
        this.nonePartyPanel = uiNonePartyState;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;

        ListView.Init(0);
    }

    public void Reset()
    {
        if(ListView != null)
        {
            ListView.Refresh(0);
        }
    }

    /// <summary>
    /// Re-initialises every live row with the same party, the one at index. The row index passed is
    /// 0 when index is at or past the panel's count and 1 otherwise.
    /// </summary>
    public void OnCurrSelectItem(int index)
    {
        foreach (ListViewItem item in ListView.m_listItem)
        {
            UIPartySearchingItem itemPartySearchingItem = item.m_GameObject.GetComponent<UIPartySearchingItem>();

            if (index >= this.nonePartyPanel.GetPartyInfoMaxCnt())
            {
                itemPartySearchingItem.Initialize(0, this.nonePartyPanel.GetPartyInfo(index));
            }
            else
            {
                itemPartySearchingItem.Initialize(1, this.nonePartyPanel.GetPartyInfo(index));
            }

        }
    }

    #region private
    /// <summary>
    /// Rows are filled only when the list view's detail type is the party type; any other type
    /// leaves the row untouched. Both branches pass the row index and the party at that index.
    /// </summary>
    public void OnUpdateItem(int index, GameObject go)
    {
        GlobalEnumList.E_UI_DETAIL_TYPE type = ListView.E_UI_DetilType;

        switch (type)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_PARTY:
                {
                    UIPartySearchingItem item = go.GetComponent<UIPartySearchingItem>();

                    if (null != item)
                    {
                        if (index >= this.nonePartyPanel.GetPartyInfoMaxCnt())
                        {
                            item.Initialize(index, this.nonePartyPanel.GetPartyInfo(index));
                        }
                        else
                        {
                            item.Initialize(index, this.nonePartyPanel.GetPartyInfo(index));
                        }
                    }

                    break;
                }
            default: { break; }
        }
    }

    public int OnGetItemCount()
    {
        // Before Initialize the panel is null and a count of 50 is reported; after it, the panel's
        // party count is used.
        if(null == nonePartyPanel)
        {
            return 50;
        }

        return this.nonePartyPanel.GetPartyInfoMaxCnt();
    }
    #endregion
}
