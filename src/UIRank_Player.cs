/*
 * Runs the player ranking tab. It selects one of five tribe-specific avatar arrays from the
 * owner's data and counts the rows with a name. It shows them through a recycling UIWrapContent,
 * 100 rows per page, with previous and next buttons. currPage, totalPage and datacount together
 * decide which part of the array the item callback reads and how far the list scrolls. Each tab or
 * tribe change returns to page 1, and Init must run before ActivateUI.
 */
using System.Linq;
using UnityEngine;

public class UIRank_Player : MonoBehaviour
{
    private int datacount = 0;
    private int currPage = 1;
    private int totalPage = 1;

    private UIRank_New owner = null;

    public UIWrapContent wrapcontent;
    public UIScrollView scrollview;

    public UILabel Lb_Page;
    public UILabel Lb_MyPower;
    public UISprite Sp_PrevPage;
    public UISprite Sp_NextPage;
    public GameObject Obj_EmptyList;
    private RANK_AVATAR_INFO_FACTOR[] rank_info = new RANK_AVATAR_INFO_FACTOR[300];

    public void Init(UIRank_New pOwner)
    {
        owner = pOwner;
        wrapcontent.onInitializeItem = new UIWrapContent.OnInitializeItem(Update_ItemInfo);
    }

    public void ActivateUI()
    {
        Set_RankInfo(UIRank_New.E_TRIBE_TYPE.TOTAL);
        gameObject.SetActive(true);
        Set_RankUI();
        // Shows the local avatar's own fighting power. It reads the first entry of InGameManager's
        // players, so at least one must exist.
        Lb_MyPower.text = S03_DATA_OBJECT.Instance.GET_CHARACTER_FIGHTING_POWER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
                                                                                InGameManager.Instance.Players[0].AvatarInfo).ToString("n0");
    }

    #region RankSetting

    private void Set_RankUI()
    {

        Reset_1Page();
        Set_PrevNextButton();
        Set_PageLabel();
        Obj_EmptyList.SetActive(datacount == 0);

        // A page holds up to 100 rows, at realindex 0 to -99. Above 100 rows the first page is
        // capped, so 250 rows give -99 here.
        if (datacount == 0) wrapcontent.minIndex = -1;
        else if (datacount > 100) wrapcontent.minIndex = -99;
        else wrapcontent.minIndex = -datacount + 1;

        WrapContenResetPosition();
    }

    private void Set_PlayerDetailData(UIRank_New.E_TRIBE_TYPE type)
    {
        Set_RankInfo(type);
        Set_RankUI();        
    }

    public void Set_PlayerDetail(UIRank_New.E_TRIBE_TYPE type)
    {
        Set_PlayerDetailData(type);
    }

    #endregion

    #region Button Handling
    
    public void Onclick_PrevPage()
    {
        // On the first page the click only rewrites the label.
        if (currPage <= 1)
        {
            currPage = 1;
            Set_PageLabel();
            return;
        }
        currPage -=1;
        Set_PageLabel();
        Set_PrevNextButton();
        // The scroll range must be set for the new page before the items are refilled.
        Set_MinIndex();
        WrapContenResetPosition();
    }

    public void Onclick_NextPage()
    {
        if (currPage >= totalPage)
        {
            currPage = totalPage;
            Set_PageLabel();
            return;
        }
        currPage += 1;
        Set_PageLabel();
        Set_PrevNextButton();
        Set_MinIndex();
        WrapContenResetPosition();
    }


    private void Set_PrevNextButton()
    {
        if (currPage != totalPage)
        {
            Sp_NextPage.color = Color.white;
            if (currPage == 1) Sp_PrevPage.color = Color.gray;
            else Sp_PrevPage.color = Color.white;
        }
        else
        {
            if (currPage == 1) Sp_PrevPage.color = Color.gray;
            else Sp_PrevPage.color = Color.white;
            Sp_NextPage.color = Color.gray;
        }
    }

    private void Set_PageLabel()
    {
        Lb_Page.text = string.Format("{0}/{1}", currPage, totalPage);
    }

    private void Set_MinIndex()
    {
        // Every page before the last is full. The last page holds datacount % 100 rows, or 100
        // when the remainder is 0, so 250 rows give -49 on page 3.
        if (totalPage > currPage)wrapcontent.minIndex = -99;
        else if (datacount % 100 == 0 && datacount != 0) wrapcontent.minIndex = -99;
        else wrapcontent.minIndex = -(datacount % 100) + 1;
    }


	private void WrapContenResetPosition() {
		wrapcontent.SortAlphabetically();
		// WrapContent is called here so the items are repositioned and refreshed for the new page.
		wrapcontent.WrapContent();
		scrollview.ResetPosition();
		scrollview.transform.localPosition = Vector3.zero;
		scrollview.panel.clipOffset = Vector3.zero;
	}

	#endregion 

    #region WrapData Handling

    private void Update_ItemInfo(GameObject go, int wrapindex, int realindex)
    {

        UIRankPlayerItem playeritem = go.GetComponent<UIRankPlayerItem>();
        if (realindex < wrapcontent.minIndex
            || datacount == 0
            || realindex > 0)
        {
            go.SetActive(false);
            return;
        }
        // The row is the page offset plus -realindex. On page 2, realindex -5 reads row 105 and
        // shows rank 106.
        playeritem.Set_PlayerItem(rank_info[-realindex + (currPage - 1) * 100], (-realindex + 1) + (currPage - 1) * 100);        
        go.SetActive(true);
    }

    private void Reset_1Page()
    {

        currPage = 1;
        totalPage = 1;
        if (datacount != 0)
        {
            // Ceiling division: 200 rows give 2 pages and 201 rows give 3. With no data totalPage
            // stays at 1.
            if (datacount % 100 == 0 && datacount != 0) totalPage = datacount / 100;
            else totalPage = (datacount / 100) + 1;
        }        
    }

    private void Set_RankInfo(UIRank_New.E_TRIBE_TYPE type)
    {
        switch (type)
        {
            case UIRank_New.E_TRIBE_TYPE.TOTAL:
                rank_info = owner.Rank_info.mRANK_TRIBE_0_AVATAR_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.JEONGPA:
                rank_info = owner.Rank_info.mRANK_TRIBE_1_AVATAR_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.SAPA:
                rank_info = owner.Rank_info.mRANK_TRIBE_2_AVATAR_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.MAGYO:
                rank_info = owner.Rank_info.mRANK_TRIBE_3_AVATAR_INFO;
                break;
            case UIRank_New.E_TRIBE_TYPE.NANGIN:
                rank_info = owner.Rank_info.mRANK_TRIBE_4_AVATAR_INFO;
                break;
        }
        // As in the guild tab, filled rows must come first, because the count includes non-empty
        // names anywhere in the array.
        datacount = rank_info.Count(x => x.mAvatarName != string.Empty);
    }
    
    #endregion
}
