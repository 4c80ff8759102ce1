/*
 * Fills a UIListView with the entries of one skill tab. Initialize stores the item count the
 * caller passes and registers OnGetItemCount and OnUpdateItem with the list view, and OnUpdateItem
 * fills a given item's GameObject. The skill shown at position n is looked up through the parent
 * UISkill, so the list length comes from the caller while the content comes from UISkill.
 * OnCurrSelectItem draws the selection and Reset clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GlobalDefine;	// 공통 정의 모음

/*************************************************************************
    클래스 : UISkillScrollView
    기  능 : 스킬 화면 ScrollView 처리
***************************************************************************/
public class SKILLDATA
{
    public int Index
    {
        get;
        set;
    }
}

public class UISkillScrollView : MonoBehaviour
{
    public UIListView ListView;

    // 아이템 목록
    private List<SKILLDATA> m_ItemList = new List<SKILLDATA>() { new SKILLDATA() { Index = 0 },
                                                               new SKILLDATA() { Index = 1 },
                                                               new SKILLDATA() { Index = 3 },
                                                               new SKILLDATA() { Index = 4 },
                                                               new SKILLDATA() { Index = 5 } };
                                                                                                   
    private int currSkillTypeIndex;     // 스킬 타입.
    private int currSkillItemMaxCnt;    // 현재 스킬 타입 아이템 개수

    private UISkill skillPanel;


    //-----------------------------------------------------------------------------
    // 초기화 함수
    //-----------------------------------------------------------------------------
    public void Initialize(int scrollViewItemType, int scrollViewItemTypeMaxCnt)
    {
        // The UISkill must be on the direct parent; if it is missing, skillPanel stays null and
        // OnUpdateItem fills no item.
        skillPanel = transform.parent.GetComponent<UISkill>();

        if(ListView != null)
        {
            // The list view is cleared before the new count and delegates are set, so items from
            // an earlier tab are dropped first.
            ListView.Clear();
        }

        currSkillTypeIndex = scrollViewItemType;
        currSkillItemMaxCnt = scrollViewItemTypeMaxCnt;

        // UI 아이템던지기 함수에 델리게이트 등록
        ListView.OnUpdateItem = null;
        // Plain assignment replaces any handler from an earlier Initialize instead of adding a
        // second one.
        ListView.OnUpdateItem = OnUpdateItem;

        // UI 아이템갯수 함수에 델리게이트 등록
        ListView.OnGetItemCount = null;
        ListView.OnGetItemCount = OnGetItemCount;

        ListView.Init(0);
    }

    //-----------------------------------------------------------------------------
    // 스크롤뷰 아이템 각각의 선택 표시 초기화 및 갱신 함수
    //-----------------------------------------------------------------------------
    public void Reset()
    {
        for (int LoopCnt = 0; LoopCnt < ListView.m_listItem.Count; ++LoopCnt)
        {
            UISkillItem_New Item = ListView.m_listItem[LoopCnt].m_GameObject.GetComponent<UISkillItem_New>();
            Item.SetOnSelectSkillSpr(false);
        }
        // Every item's selection sprite is turned off before the list is refreshed from position
        // 0.
        ListView.Refresh(0);
    }

    //-----------------------------------------------------------------------------
    // 선택된 아이템 데이터 index로 클릭된 아이템과 초기화시킬 아이템을 구분해주는 처리 함수
    //-----------------------------------------------------------------------------
    public void OnCurrSelectItem(int index)
    {
        for(Int32 i = 0; i < ListView.m_listItem.Count; ++i)
        {
            UISkillItem_New Item = ListView.m_listItem[i].m_GameObject.GetComponent<UISkillItem_New>();

            // Items are matched by their data index, not their slot position, so only the item now
            // showing that index is highlighted; if none shows it, all are cleared.
            if (ListView.m_listItem[i].m_Index == index)
            {
                Item.SetOnSelectSkillSpr(true);
            }
            else
            {
                Item.SetOnSelectSkillSpr(false);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 스크롤뷰 아이템 각각의 UI 갱신 함수
    //-----------------------------------------------------------------------------
    public void OnUpdateItem(int index, GameObject go)
    {
        GlobalEnumList.E_UI_DETAIL_TYPE eSkillItemType = ListView.E_UI_DetilType;

        // Only the four skill detail types fill the item; any other detail type leaves the
        // GameObject as it was.
        switch(eSkillItemType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_COMMON:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_BUFF:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_PASSIVE:
                UISkillItem_New item = go.GetComponent<UISkillItem_New>();
                if (null != skillPanel)
                {
                    item.SetSkillDataType(skillPanel.GetSkillDataIndex(index), index, 0);  // 스킬 타입 높은 순서대로 저장되어 있음.
                }
                break;
        }
    }

    public int OnGetItemCount()
    {
        // Returns the count given to Initialize; it is not compared with how many skills UISkill
        // holds.
        return currSkillItemMaxCnt;
    }
}
