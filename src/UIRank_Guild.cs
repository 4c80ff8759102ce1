/*
 * Runs the guild ranking tab. It picks one of five tribe-specific guild arrays from the owner's
 * ranking data, counts the rows with a guild name, and feeds them to a recycling UIWrapContent.
 * Init must run before ActivateUI or Set_GuildDetail, since both read owner. While enabled it
 * listens for the server's join-request and cancel replies, rebuilds the list and lowers the
 * owner's lock overlay.
 */
using System.Linq;
using UnityEngine;

public class UIRank_Guild : MonoBehaviour
{
    private int datacount = 0;
    private UIRank_New owner = null;

    public UIWrapContent wrapcontent;
    public UIScrollView scrollview;
    public GameObject Obj_EmptyList;
    /// <summary>
    /// Set_RankGuildInfo replaces this with a reference to one of the owner's arrays, so rows read
    /// the stored ranking data directly.
    /// </summary>
    private RANK_GUILD_INFO_FACTOR[] rank_info = new RANK_GUILD_INFO_FACTOR[100];

    #region UI_Common
    private void OnEnable()
    {
        // These listeners exist only while the tab is enabled, so join replies refresh the guild
        // list only while it is shown.
        BroadCastMessenger<int>.AddListener(8003, new PCallback<int>(Sever_JoinPermit));
        BroadCastMessenger.AddListener(8004, new PCallback(Sever_JoinPermitCancel));
    }
    private void OnDisable()
    {
        BroadCastMessenger<int>.RemoveListener(8003, new PCallback<int>(Sever_JoinPermit));
        BroadCastMessenger.RemoveListener(8004, new PCallback(Sever_JoinPermitCancel));
    }

    public void Init(UIRank_New pOwner)
    {
        owner = pOwner;
        wrapcontent.onInitializeItem = new UIWrapContent.OnInitializeItem(Update_ItemInfo);
    }

    public void ActivateUI()
    {
        Set_RankGuildInfo(UIRank_New.E_TRIBE_TYPE.TOTAL);
        gameObject.SetActive(true);
        Set_RankUI();
    }
    #endregion

    #region GuildRanking
    public void Set_GuildDetail(UIRank_New.E_TRIBE_TYPE type)
    {
        Set_RankGuildInfo(type); 
        Set_RankUI();
    }

    private void Set_RankGuildInfo(UIRank_New.E_TRIBE_TYPE type)
    {
        switch (type)
        {
            case UIRank_New.E_TRIBE_TYPE.TOTAL:
                rank_info = owner.Rank_info.mRANK_TRIBE_0_GUILD_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.JEONGPA:
                rank_info = owner.Rank_info.mRANK_TRIBE_1_GUILD_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.SAPA:
                rank_info = owner.Rank_info.mRANK_TRIBE_2_GUILD_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.MAGYO:
                rank_info = owner.Rank_info.mRANK_TRIBE_3_GUILD_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.NANGIN:
                rank_info = owner.Rank_info.mRANK_TRIBE_4_GUILD_INFO;
                break;
        }
        // Counts non-empty names anywhere in the array, but Update_ItemInfo reads rows 0 to
        // datacount-1. Filled rows are therefore expected to come first.
        datacount = rank_info.Count(x => x.mGuildName != string.Empty);
    }

    private void Set_RankUI()
    {
        // Items sit at realindex 0 and below, so -datacount+1 allows exactly datacount rows; 5
        // guilds give -4 to 0. With no data, -1 is used and the empty-list marker is shown.
        if (datacount == 0) wrapcontent.minIndex = -1;
        else wrapcontent.minIndex = -datacount + 1;
        Obj_EmptyList.SetActive(datacount == 0);
        WrapContenResetPosition();
    }
    #endregion

	private void WrapContenResetPosition() {
        wrapcontent.SortAlphabetically();
        scrollview.ResetPosition();
        scrollview.transform.localPosition = Vector3.zero;
		scrollview.panel.clipOffset = Vector3.zero;
	}

    #region WrapData Handling
    private void Update_ItemInfo(GameObject go, int wrapindex, int realindex)
    {
        UIRankGuildItem guilditem = go.GetComponent<UIRankGuildItem>();
        // realindex 0 maps to row 0 and rank 1, and -4 to row 4 and rank 5. Indices above 0 or
        // below minIndex are hidden.
        if (realindex < wrapcontent.minIndex
            || datacount == 0
            || realindex > 0)
        {
            go.SetActive(false);
            return;
        }
        guilditem.Set_GuildItem(rank_info[-realindex], -realindex + 1);        
        go.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Rebuilds the list for the owner's current tribe sub-tab so each row re-evaluates its join
    /// button, then lowers the lock.
    /// </summary>
    private void Sever_JoinPermit(int permit)
    {
        Set_GuildDetail(owner.SelectDetailMenu);
        BroadCastMessenger<bool>.Broadcast(34, false);
    }

    private void Sever_JoinPermitCancel()
    {
        Set_GuildDetail(owner.SelectDetailMenu);
        BroadCastMessenger<bool>.Broadcast(34, false);
    }
}
