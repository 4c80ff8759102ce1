/*
 * Connects a UIListView to the parent UIOptionSkillList. Initialize caches that parent, stores the
 * row count and registers OnGetItemCount and OnUpdateItem as list callbacks. The list view then
 * asks for the count and fills each row with the skill ID the parent returns for that row.
 * OnCurrSelectItem and Reset only toggle row highlights.
 */
using System.Collections.Generic;
using UnityEngine;
using GlobalEnumList;

public class UIOptionSkillScrollView : MonoBehaviour
{
    public UIListView       ListView;
    
    private List<SKILLDATA> m_ItemList = new List<SKILLDATA>()
                                           {new SKILLDATA(){Index = 0},
                                            new SKILLDATA(){Index = 1},
                                            new SKILLDATA(){Index = 3},
                                            new SKILLDATA(){Index = 4}, 
                                            new SKILLDATA(){Index = 5}};

    private int currSkillTypeIndex;
    private int currSkillItemMaxCnt;
    private UIOptionSkillList optionSkillListPanel;

    public void Initialize(int scrollViewItemType, int scrollViewItemTypeMaxCnt)
    {
        // The parent transform must carry UIOptionSkillList. If it does not, OnUpdateItem leaves
        // every row unfilled.
        optionSkillListPanel = this.transform.parent.GetComponent<UIOptionSkillList>();

        if (ListView != null)   ListView.Clear();

        currSkillTypeIndex = scrollViewItemType;
        // Returned by OnGetItemCount, so the list shows exactly this many rows: the parent's
        // attackSkillList Count.
        currSkillItemMaxCnt = scrollViewItemTypeMaxCnt;

        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void OnCurrSelectItem(int index)
    {
        foreach (ListViewItem item in ListView.m_listItem)
        {
            UISkillItem_New skillItem = item.m_GameObject.GetComponent<UISkillItem_New>();

            // Matches on each item's m_Index. Only items currently in m_listItem can be
            // highlighted; all others in it are cleared.
            if (item.m_Index == index)
            {
                skillItem.SetOnSelectSkillSpr(true);
            }
            else
            {
                skillItem.SetOnSelectSkillSpr(false);
            }
        }
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        // Only the four skill detail types fill a row; any other type leaves the row untouched.
        // Each row gets the parent's skill ID for that row, the row index and 1.
        switch (ListView.E_UI_DetilType)
        {
            case E_UI_DETAIL_TYPE.E_SKILL_COMMON:
            case E_UI_DETAIL_TYPE.E_SKILL_ATK:
            case E_UI_DETAIL_TYPE.E_SKILL_BUFF:
            case E_UI_DETAIL_TYPE.E_SKILL_PASSIVE:
                {
                    UISkillItem_New skillItem = go.GetComponent<UISkillItem_New>();

                    if (null != optionSkillListPanel)
                    {
                        skillItem.SetSkillDataType(optionSkillListPanel.GetSkillDataIndex(index), index, 1);
                    }
                }
                break;
        }
    }

    public int OnGetItemCount()
    {
        return currSkillItemMaxCnt;
    }

	public void Reset()
	{
        // The list is refreshed first, then every item in m_listItem has its highlight cleared.
        ListView.Refresh(0);

        foreach (ListViewItem item in ListView.m_listItem)
        {
            UISkillItem_New skillItem = item.m_GameObject.GetComponent<UISkillItem_New>();
            skillItem.SetOnSelectSkillSpr(false);
        }
	}
}
