/*
 * Links a UIListView to the map's party member list. The row count comes from the party info in
 * the in-game UI's uiNonePartyState, and rows are filled only in E_MAP_PARTY mode.
 * UIMapPartyMemberInfo sets up the link through Initialize and refreshes it through Reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMapPartyMemberScrollView : MonoBehaviour
{
    public UIListView ListView = null;  // 맵 클릭시 파티원 목록
    private UIMapPartyMemberInfo uiMapPartyInfo = null;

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
    /// Init
    /// </summary>
    public void Initialize(UIMapPartyMemberInfo mapPartyInfo)
    {
        // Callbacks are wired before Init(0) so the first build can already ask for the count.
        uiMapPartyInfo = mapPartyInfo;
        ListView.OnUpdateItem = OnUpdateItem;
        ListView.OnGetItemCount = OnGetItemCount;
        ListView.Init(0);
    }

    public void Reset()
    {
        if (ListView != null)
        {
            ListView.Refresh(0);
        }
    }

    /// <summary>
    /// 리스트 만들기.
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="go">Go.</param>
    public void OnUpdateItem(int index, GameObject go)
    {
        switch (ListView.E_UI_DetilType)
        {
            case GlobalEnumList.E_UI_DETAIL_TYPE.E_MAP_PARTY:
                {
                    UIMapPartyMemberItem item = go.GetComponent<UIMapPartyMemberItem>();

                    // Only rows with index 5 or above get Initialize with an empty name, level 0
                    // and no leader flag; rows 0 to 4 are left as they are.
                    if (null != item && 5 <= index)
                    {
                        item.Initialize(string.Empty, 0, false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 데이터 수 반환.
    /// </summary>
    /// <returns>The item count.</returns>
    public int OnGetItemCount()
    {
        // If the current avatar has no party name, the list has no rows, whatever the in-game UI
        // holds.
        if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName))
        {
            return 0;
        }

        if (null != UIInGame.Instance)
        {
            if (null == UIInGame.Instance || null == UIInGame.Instance.LeftTopMenu)
            { return 0; }
            // The count is read from uiNonePartyState; when it or the in-game UI is missing, the
            // list is empty.
            if (null != UIInGame.Instance.LeftTopMenu.partyMachInfo.uiNonePartyState)
            {
                return (UIInGame.Instance.LeftTopMenu.partyMachInfo.uiNonePartyState.GetPartyInfoMaxCnt());
            }
        }

        return 0;
    }
}
