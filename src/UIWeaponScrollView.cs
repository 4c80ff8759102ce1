/*
 * Feeds a UIListView with weapon skill rows. Initialize finds the UIWeaponSkillList on the parent,
 * registers the row count and row update callbacks, and starts the list. For the skill detail
 * types, each row's UIWeaponSkillItem gets its row index and the skill index that the parent panel
 * returns for that row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponScrollView : MonoBehaviour
{
    public UIListView ListView; // 미리 부착해놔야함

    private int currSkillTypeIndex = 0;
    private int currSkillItemMaxCnt = 0;

    private UIWeaponSkillList weaponSkillPanel;

    private List<SKILLDATA> m_ItemList = new List<SKILLDATA>
    {
         {new SKILLDATA() { Index = 0 }},
         {new SKILLDATA() { Index = 1 }},
         {new SKILLDATA() { Index = 3 }},
         {new SKILLDATA() { Index = 4 }},
         {new SKILLDATA() { Index = 5 }},
    };

    public void Initialize(int scrollViewItemTypeMaxCnt)
    {
        // The parent must carry UIWeaponSkillList, and ListView must be assigned because the
        // callbacks are set on it without a null check.
        weaponSkillPanel = transform.parent.GetComponent<UIWeaponSkillList>();
        if (ListView != null)
            ListView.Clear();

        currSkillItemMaxCnt = scrollViewItemTypeMaxCnt;
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;


        ListView.Init(0);
    }

    public void Clear()
    {
        if (ListView != null)
            ListView.Clear();
    }

    public void OnCurrSelectItem(int index)
    {

    }

    public void OnUpdateItem(int index, GameObject go)
    {
        // Other detail types leave the row unchanged.
        switch (ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_COMMON:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_BUFF:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_PASSIVE:
                UIWeaponSkillItem skillItemListCon = go.GetComponent<UIWeaponSkillItem>();
                if (null != skillItemListCon)
                    skillItemListCon.SetWeaponSkillData(index, weaponSkillPanel.GetSkillDataIndex(index));
                break;
        }
    }

    public int OnGetItemCount()
    {
        // The row count is the value last passed to Initialize.
        return currSkillItemMaxCnt;
    }

    public UIWeaponSkillList GetSkillListPanel()
    {
        return weaponSkillPanel;
    }
}
