/*
 * Drives a paged guild-war search list of five rows. A search or page change sends a request from
 * an offset derived from currPage, shows the loading bar and clears the owner tab's guild list.
 * Server_R_Search_Success then recomputes totalPage from the result count and redraws the page
 * label. After a short delay it fills the rows from the owner tab's list and hides the bar. Init
 * must run first, because filling the rows reads ownerTab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuildSubDeclare : MonoBehaviour 
{
    private UIGuildWarTab ownerTab;

	public UIInput Input_SearchName;
	public UILabel Lb_Page;
	public UISprite Sp_PrevPage;
	public UISprite Sp_NextPage;

	public UIGuildWarSearchItem[] Arr_SearchItem = new UIGuildWarSearchItem[5];
	public GameObject Obj_EmptyList;

	private int currPage = 1;
	private int totalPage = 1;

	public int TotalPage
	{
		set
		{
			totalPage = value;
		}
	}

	private void OnEnable()
	{
		BroadCastMessenger<int, int>.AddListener((int)eMessengerCode.Partner_100_Server_R_Search_Success, Server_R_Search_Success);
	}

	private void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener((int)eMessengerCode.Partner_100_Server_R_Search_Success, Server_R_Search_Success); 
	}

	public void Init(UIGuildWarTab owner)
	{
		this.ownerTab = owner;
	}

	public void OpenSubTab()
	{
		gameObject.SetActive(true);

		// Reopening returns to page 1 with an empty search box, and the rows are redrawn from what
		// the owner tab already holds without sending a request.
		currPage = 1;
		Input_SearchName.value = string.Empty;

		Set_Page();
		Reset_Scrollview();

		Obj_EmptyList.SetActive(false);
	}

	public void Reset_Scrollview()
	{
		Set_SearchItem();
	}

	IEnumerator CoServer_SearchSuccess()
	{
		yield return new WaitForSeconds(0.6f);
		Reset_Scrollview();
		
		BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, false);
	}

	private void Set_SearchItem()
	{
		for (int i = 0; i < Arr_SearchItem.Length; i++)
		{
			if (ownerTab.ListGuildInfo.Count > i)
			{
				// The second argument is the row's overall position: page 2, row 0 gives 5*(2-1)+0
				// = 5. Rows past the end of the list get a fresh G_GUILD_INFO, and the row hides
				// itself when the name is empty or the member list is null.
				Arr_SearchItem[i].Set_SearchItem(ownerTab.ListGuildInfo[i], 5 * (currPage - 1) + i);
			}
			else
			{
				Arr_SearchItem[i].Set_SearchItem(new G_GUILD_INFO(), 0);
			}
		}
	}

	private void Set_Page()
	{
		Lb_Page.text = string.Format("{0}/{1}", currPage, totalPage);

		// Page 1 is tested first; with one page the next arrow is greyed as well.
		if (currPage == 1)
		{
			Sp_PrevPage.color = new Color32(158, 158, 158, 255);
			Sp_NextPage.color = (totalPage > 1) ? Color.white : (Color)new Color32(158, 158, 158, 255);
		}
		else if (currPage == totalPage)
		{
			Sp_PrevPage.color = Color.white;
			Sp_NextPage.color = new Color32(158, 158, 158, 255);
		}
		else
		{
			Sp_PrevPage.color = Color.white;
			Sp_NextPage.color = Color.white;
		}
	}

	public void Onclick_Search()
	{
		currPage = 1;
        Server_T_Search(Input_SearchName.value);
		Set_Page();
	}

	public void Onclick_PrevPage()
	{
		if (currPage == 1)
			return;

		--currPage;
        // Paging sends an empty search string, not the typed name.
        Server_T_Search(string.Empty);
		Set_Page();
	}

	public void Onclick_NextPage()
	{
		if (currPage == totalPage)
			return;

		++currPage;
        Server_T_Search(string.Empty);
		Set_Page();
	}

	public void Server_T_Search(string searchValue)
	{
        // The start offset is 1-based, so page 3 asks from 5*(3-1)+1 = 11. If the send returns
        // false, nothing else changes and no loading bar is shown.
        if (!S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(searchValue, (int)(eGuildSearchType.SEARCH_WAR), 5 * (currPage - 1) + 1))
			return;

        BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, true);        
		ownerTab.Clear_ListGuildinfo();
	}

	private void Server_R_Search_Success(int result, int count)
	{
		if (result == (int)eS2CError.NonError)
		{
			// This is ceiling division of count by the page size: with a size of 5, a count of 12
			// gives 2 remainder 2, so 3 pages. A count of 0 or 1 is then forced to one page and
			// back to page 1.
			this.totalPage = (count % UtilitySetting.GUILD_SEARCH_COUNT == 0) ? (count / UtilitySetting.GUILD_SEARCH_COUNT) : (count / UtilitySetting.GUILD_SEARCH_COUNT) + 1;
			if (count <= 1)
			{
				totalPage = 1;
				currPage = 1;
			}
			Set_Page();

			// Stopping first means a second reply during the delay restarts the wait rather than
			// running two refreshes.
			StopCoroutine("CoServer_SearchSuccess");
			StartCoroutine("CoServer_SearchSuccess");
		}
		else
		{
			BroadCastMessenger<bool>.Broadcast((int)eMessengerCode.ShortLoadingBar_Show, false);
		}
	}
}
