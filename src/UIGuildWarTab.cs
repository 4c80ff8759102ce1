/*
 * Runs the guild-war tab, which holds two sub-tabs: war status and war declaration. Only one is
 * open at a time, tracked in currSubTab. While enabled it listens for server results. Search
 * results are collected into listGuildInfo, and the search count sets the declare tab's page
 * total. Opening the declare tab is limited to the guild master. It runs a search, then waits 0.7
 * seconds with the game-slot slider hidden before showing the tab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGuildWarTab : MonoBehaviour
{
    #region Declare

    public UIGuildSubWarState WarStateTab;                       // 전쟁상태탭
    public UIGuildSubDeclare WarDeclareTab;                      // 선포하기

    public UISprite[] ArrSp_SubTab;

    enum WARSUBTAB { NONE = -1, SUB_WARSTATE, SUB_DECLARE }     // 서브 탭
    /// <summary>
    /// NONE is set by ActivateUI so that the next Onclick_SubWarState is not skipped as already
    /// open.
    /// </summary>
    private WARSUBTAB currSubTab = WARSUBTAB.NONE;              // 서브탭 UI 상태

    private List<G_GUILD_INFO> listGuildInfo = new List<G_GUILD_INFO>();
    /// <summary>
    /// Set while the slider is hidden, so that OnDisable can show it again if the tab closes during
    /// the wait.
    /// </summary>
    private bool sliderHidden = false;
    #endregion

    #region Public Property

    public List<G_GUILD_INFO> ListGuildInfo
    {
        get { return listGuildInfo; }
    }

    #endregion
    #region Unity Method

    void OnEnable()
    {
        BroadCastMessenger<G_GUILD_INFO>.AddListener(MESSAGE_TYPE.GS2C_R_GUILD_SEARCH, Search_GuildSearchInfo);
        BroadCastMessenger.AddListener(MESSAGE_TYPE.GS2C_R_DECLARE_SUCCESS, Server_R_DeclareSuccess);
        BroadCastMessenger.AddListener(MESSAGE_TYPE.GS2C_R_SURRENDER, Server_R_Surrender);
        BroadCastMessenger.AddListener(MESSAGE_TYPE.GS2C_R_WAR_ACCEPT, Server_R_WarAccept);
        BroadCastMessenger<int, int>.AddListener(MESSAGE_TYPE.GS2C_R_GUILDSEARCH_SUCCESS, Server_R_SearchSuccess);
    }

    void OnDisable()
    {
        BroadCastMessenger<G_GUILD_INFO>.RemoveListener(MESSAGE_TYPE.GS2C_R_GUILD_SEARCH, Search_GuildSearchInfo);
        BroadCastMessenger.RemoveListener(MESSAGE_TYPE.GS2C_R_DECLARE_SUCCESS, Server_R_DeclareSuccess);
        BroadCastMessenger.RemoveListener(MESSAGE_TYPE.GS2C_R_SURRENDER, Server_R_Surrender);
        BroadCastMessenger.RemoveListener(MESSAGE_TYPE.GS2C_R_WAR_ACCEPT, Server_R_WarAccept);
        BroadCastMessenger<int, int>.RemoveListener(MESSAGE_TYPE.GS2C_R_GUILDSEARCH_SUCCESS, Server_R_SearchSuccess);

        // Deactivating the object stops the coroutine, so this is the only place the slider is
        // restored in that case.
        if (sliderHidden)
        {
            sliderHidden = false;
            BroadCastMessenger<bool>.Broadcast(MESSAGE_TYPE.GAMESLOT_SLIDER_TOGGLES, false);
        }
    }

    #endregion

    #region Public Method

    public void Init()
    {
        WarDeclareTab.Init(this);
    }

    public void ActivateUI()
    {
        this.gameObject.SetActive(true);
        // Clearing the state first makes Onclick_SubWarState open the war-status tab even if it
        // was the last one open.
        currSubTab = WARSUBTAB.NONE;

        Onclick_SubWarState();
    }

    public void Onclick_SubWarState()
    {
        if (currSubTab == WARSUBTAB.SUB_WARSTATE)
        {
            return;
        }
        currSubTab = WARSUBTAB.SUB_WARSTATE;

        WarStateTab.OpenSubTab();
        WarDeclareTab.gameObject.SetActive(false);

        OnOffSubTab(0);
    }

    public void Onclick_SubWarDeclare()
    {
        if (currSubTab == WARSUBTAB.SUB_DECLARE)
        {
            return;
        }

        // 길드장 여부 체크
        if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMaster != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("권한이 없습니다.");
            return;
        }

        BroadCastMessenger<bool>.Broadcast(MESSAGE_TYPE.GAMESLOT_SLIDER_TOGGLES, true);
        sliderHidden = true;

        // Stopping any running copy first means repeated clicks during the wait do not leave two
        // coroutines switching tabs.
        StopCoroutine("CoOnclick_SubWarDeclare");
        StartCoroutine("CoOnclick_SubWarDeclare");
    }

    IEnumerator CoOnclick_SubWarDeclare()
    {
        WarDeclareTab.Server_T_Search(string.Empty);
        yield return new WaitForSeconds(0.7f);		//슬롯 우편다 미리 보이는거 0.7초동안 안보여주도록 수정

        // currSubTab changes only after the wait, so a second click during the 0.7 seconds passes
        // the guard and restarts the coroutine.
        currSubTab = WARSUBTAB.SUB_DECLARE;

        WarStateTab.gameObject.SetActive(false);
        WarDeclareTab.OpenSubTab();
        OnOffSubTab(1);

        sliderHidden = false;
        BroadCastMessenger<bool>.Broadcast(MESSAGE_TYPE.GAMESLOT_SLIDER_TOGGLES, false);		//슬롯 우편다 미리 보이는거 0.7초동안 안보여주도록 수정
    }

    #endregion

    #region Private Method

    /// <summary>
    /// Index 0 lights the war-status tab and index 1 lights the declare tab; every other entry is
    /// set to off.
    /// </summary>
    void OnOffSubTab(int index)
    {
        for (int i = 0; i < ArrSp_SubTab.Length; ++i)
        {
            if (i == index)
            {
                ArrSp_SubTab[i].spriteName = "UI_IMG_TAP_BG_ON";
            }
            else
            {
                ArrSp_SubTab[i].spriteName = "UI_IMG_TAP_BG_OFF";
            }
        }
    }

    private void Search_GuildSearchInfo(G_GUILD_INFO info)
    {
        // Guilds already in the list by mGuildName are ignored. A new one is stored as a fresh
        // G_GUILD_INFO, initialized and then assigned from info, and the list grows until
        // Clear_ListGuildinfo.
        if (!listGuildInfo.Exists(x => x.mGuildName == info.mGuildName))
        {
            G_GUILD_INFO temp;
            temp = new G_GUILD_INFO();
            temp.Initialize();
            temp.Assign(info);

            listGuildInfo.Add(temp);
        }
    }

    public void Clear_ListGuildinfo()
    {
        listGuildInfo.Clear();
    }

    void Server_R_DeclareSuccess()
	{
		WarDeclareTab.Reset_Scrollview();
	}

    void Server_R_Surrender()
    {
        WarStateTab.Set_WarState();
    }

    void Server_R_Other_Surrender()
    {
        WarStateTab.Set_WarState();
    }

    void Server_R_WarAccept()
    {
        WarDeclareTab.Reset_Scrollview();
    }

    void Server_R_SearchSuccess(int result, int count)
    {
        if (result == 0)
        {
            // Ceiling division: with a page size of 10, a count of 25 gives 3 pages and 20 gives
            // 2. A count of 0 or 1 is forced to 1 page, and a nonzero result changes nothing.
            WarDeclareTab.TotalPage = count % UtilitySetting.GUILD_SEARCH_COUNT == 0 ? count / UtilitySetting.GUILD_SEARCH_COUNT : count / UtilitySetting.GUILD_SEARCH_COUNT + 1;

            if(count <= 1)
            {
                WarDeclareTab.TotalPage = 1;
            }
        }
    }

    #endregion
}
