/*
 * Wires a UIListView to item-count and row-update callbacks for a generic list. The row count
 * comes from the private m_ItemList. OnUpdateItem switches on the list view's detail type and
 * groups inventory, market, social, guild, quest and attendance types into separate branches.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInfinityScrollView : MonoBehaviour
{
    public UIListView ListView;

    private List<ITEMDATA> m_ItemList = new List<ITEMDATA>();

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Wired in Start rather than Awake, so the callbacks are in place only once this object's
        // Start has run; ListView must already be assigned.
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        // Detail types not listed here fall through with no action.
        switch(ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_USE_ITEM:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_USE_ITEM_REGISTRATION:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_TRADE:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_EQUIP:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_ENHANCE_MATERIAL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_EQUIP:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_INVEN_UP_DOWN_MATERIAL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_SELL:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_CHARACTER_EQUIPMENT:
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_FRIENDS:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_PARTY:
                UIParty_Friends_Item partyScript = go.GetComponent<UIParty_Friends_Item>();
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_MANAGERMENT:
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_PURCHASE:
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_REGISTRATION:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MARKET_REJECT:
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_QUEST_DAILY:
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_QUEST_REQUEST:
                break;
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_ATTENDANCE_TAB:
                break;
            
        }
    }

    /// <summary>
    /// Reports the count of m_ItemList, the only source of the list view's row count here.
    /// </summary>
    public int OnGetItemCount()
    {
        return m_ItemList.Count;
    }
}
