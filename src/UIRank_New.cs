/*
 * Top-level ranking window that stores the ranking data passed to ActivateUI(info). It switches
 * between a player tab and a guild tab, each with five tribe sub-tabs. Children get a back
 * reference in Initialize and read Rank_info and SelectDetailMenu through it. While enabled it
 * handles three messages: 34 shows or hides a lock overlay, 8001 opens another guild's detail
 * popup, and 39 rebuilds the current list. Tab handlers update the selection fields, highlight the
 * chosen tabs, activate one child and disable the other.
 */
using System.Linq;
using UnityEngine;
using LitJson;

public class UIRank_New : UIObj
{
    //랭킹 항목 하위 메뉴.
    public enum E_RANK_TYPE{
        PLAYER = 0,
        GUILD,
    };
    
    //세력 항목 하위 메뉴.
    public enum E_TRIBE_TYPE {
        TOTAL = 0,
        JEONGPA,
        SAPA,
        MAGYO,
        NANGIN,
    }

    /// <summary>
    /// Created from a prefab on the first 8001 message and reused afterwards.
    /// </summary>
    private UIOtherGuild OtherDetailGuildInfo;
    private G_RANK_INFO rank_info;
    public G_RANK_INFO Rank_info{get { return rank_info; }}
	/// <summary>
	/// UIRank_Guild reads this when a server reply arrives, so it must always match the sub-tab on
	/// screen.
	/// </summary>
	public UIRank_New.E_TRIBE_TYPE SelectDetailMenu = UIRank_New.E_TRIBE_TYPE.TOTAL;
    public UIRank_New.E_RANK_TYPE SelectRankMenu = UIRank_New.E_RANK_TYPE.PLAYER;

    //하위 항목 UI
    public UIRank_Guild Rank_Guild;
    public UIRank_Player Rank_Player;

    public UISprite[] Sp_DetailMenuBG;
    public UILabel[] Lb_DetailMenu;
    public GameObject[] ArrObj_Menu;

    //하단 블랙박스
    public GameObject Obj_Lock;


    private void OnEnable()
    {
        BroadCastMessenger<bool>.AddListener(34, new PCallback<bool>(Active_Lock));
        BroadCastMessenger<G_GUILD_INFO>.AddListener(8001, new PCallback<G_GUILD_INFO>(SetActive_OtherGuildInfo));
		BroadCastMessenger.AddListener(39, new PCallback(Reset_DetailMenu));	
    }

    private void OnDisable()
    {
        BroadCastMessenger<bool>.RemoveListener(34, new PCallback<bool>(Active_Lock));
        BroadCastMessenger<G_GUILD_INFO>.RemoveListener(8001, new PCallback<G_GUILD_INFO>(SetActive_OtherGuildInfo));
        BroadCastMessenger.RemoveListener(39, new PCallback(Reset_DetailMenu));
    }

    //Rank 초기 설정
    public override void Initialize(int depth)
    {        
        // Children receive this owner here, so Initialize must precede ActivateUI(info) or any
        // list rebuild.
        this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);
        base.Initialize(depth);              
        Rank_Player.Init(this);
        Rank_Guild.Init(this);        
    }

    public void ActivateUI(G_RANK_INFO info)
    {
        // Every activation clears a leftover lock and returns to the player tab with the TOTAL
        // sub-tab.
        this.rank_info = info;
        Active_Lock(false);
        gameObject.SetActive(true);

        SelectRankMenu = E_RANK_TYPE.PLAYER;
        Set_Menu((int)SelectRankMenu);

        SelectDetailMenu = E_TRIBE_TYPE.TOTAL;
        Set_DetailMenu((int)SelectDetailMenu);       

        Rank_Player.ActivateUI();
        Rank_Guild.gameObject.SetActive(false);        
    }

    public override void ActivateUI()
    {
        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        base.DeActivateUI();
        this.gameObject.SetActive(false);
    }
    
    public void Onclick_GuildRankMenu()
    {
        // Clicking the active tab returns at once, so the list and its scroll position are kept.
        if (SelectRankMenu == E_RANK_TYPE.GUILD) return;

        SelectRankMenu = E_RANK_TYPE.GUILD;
        SelectDetailMenu = E_TRIBE_TYPE.TOTAL;       

        // The child rebuilds from TOTAL, matching the selection reset just above.
        Rank_Guild.ActivateUI();
        Set_DetailMenu((int)SelectDetailMenu);
        Set_Menu((int)SelectRankMenu);        
        Rank_Player.gameObject.SetActive(false);        
    }

    public void Onclick_PlayerRankMenu()
    {
        if (SelectRankMenu == E_RANK_TYPE.PLAYER) return;

        SelectRankMenu = E_RANK_TYPE.PLAYER;
        SelectDetailMenu = E_TRIBE_TYPE.TOTAL;

        Rank_Player.ActivateUI();
        Set_DetailMenu((int)SelectDetailMenu);
        Set_Menu((int)SelectRankMenu);        
        Rank_Guild.gameObject.SetActive(false);        
    }

    #region Common
    public void Onclick_DetailMenu()
    {
        int detailtype = -1;
        if (UIEventTrigger.current != null)
        {
            string tabname = UIEventTrigger.current.name;
            // The sub-tab comes from the first digit found when checking '0' through '4' in order.
            // A name containing both '1' and '3' yields 1, and a name with none of them is
            // ignored.
            if (tabname.Contains("0")) detailtype = 0;
            else if (tabname.Contains("1")) detailtype = 1;
            else if (tabname.Contains("2")) detailtype = 2;
            else if (tabname.Contains("3")) detailtype = 3;
            else if (tabname.Contains("4")) detailtype = 4;
            else detailtype = -1;
            if (detailtype < 0) return;
            // Re-clicking the current sub-tab does nothing.
            if ((int)SelectDetailMenu == detailtype) return;

            SelectDetailMenu = (E_TRIBE_TYPE)detailtype;
            Set_DetailMenu(detailtype);
            Reset_DetailMenu();
        }
    }

    /// <summary>
    /// Also runs on message 39 and rebuilds whichever tab is active for the current tribe.
    /// </summary>
    private void Reset_DetailMenu()
    {
        if (SelectRankMenu == E_RANK_TYPE.GUILD) Rank_Guild.Set_GuildDetail(SelectDetailMenu);
        else Rank_Player.Set_PlayerDetail(SelectDetailMenu);
	}

    //대메뉴 클릭에 따른 Background On/Off
    public void Set_Menu(int index)
    {
        for (int i = 0; i < ArrObj_Menu.Length; i++)
        {
            ArrObj_Menu[i].SetActive(i == index);
        }
    }

    //상세항목 클릭에 따른 Background On/Off
    public void Set_DetailMenu(int index)
    {
        // Lb_DetailMenu is indexed in step with Sp_DetailMenuBG, so it needs at least as many
        // entries.
        for (int i = 0; i < Sp_DetailMenuBG.Length; i++)
        {
            if (i == index)
            {
                Sp_DetailMenuBG[i].spriteName = "UI_IMG_TAP_BG_ON";
                Lb_DetailMenu[i].color = Color.white;
            }
            else
            {
                Sp_DetailMenuBG[i].spriteName = "UI_IMG_TAP_BG_OFF";
                Lb_DetailMenu[i].color = Color.gray;
            }
        }
    }

	#endregion

    private void SetActive_OtherGuildInfo(G_GUILD_INFO info)
    {
        // The first message creates the popup and later messages reuse it. If the prefab or its
        // component is missing, nothing is shown.
        if (OtherDetailGuildInfo != null) OtherDetailGuildInfo.ActivateUI(info);
        else
        {
            GameObject objPopup = loadObj("UIOtherGuildInfo");
            if (objPopup != null)
            {
                OtherDetailGuildInfo = objPopup.GetComponent<UIOtherGuild>();
                objPopup.transform.parent = transform;
                objPopup.transform.localPosition = Vector3.zero;
                if (OtherDetailGuildInfo != null) 
                {
                    OtherDetailGuildInfo.Init();
                    OtherDetailGuildInfo.ActivateUI(info);
                }
            }
        }
        // Lowers the lock in every case, including when no popup could be created.
        Active_Lock(false);
    }

    /// <summary>
    /// Returns null if the prefab could not be created. Otherwise the object is parented here with
    /// identity local position, rotation and scale.
    /// </summary>
    private GameObject loadObj(string objName)
    {
        GameObject targetObj = AssetLoad.CreateUIPrefabLoad(objName);
        if (null != targetObj)
        {
            targetObj.transform.parent = this.transform;
            targetObj.transform.localPosition = Vector3.zero;
            targetObj.transform.localRotation = Quaternion.identity;
            targetObj.transform.localScale = Vector3.one;
        }
        return targetObj;
    }

    private void Active_Lock(bool isActive)
    {
        Obj_Lock.SetActive(isActive);
    }
}
