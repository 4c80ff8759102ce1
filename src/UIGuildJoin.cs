/*
 * Guild search and join-request panel. A search request sets the page's start index and clears the
 * list. The server first answers with a result and a total count, which set the page count and a
 * timestamp. Per-guild info events that arrive within one second of that answer are merged into
 * the list. After half a second, a coroutine hides the searching label and fills the five item
 * slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuildJoin : MonoBehaviour
{
	public UIGuildSearchItem[]	Arr_JoinItem = new UIGuildSearchItem[5];
	
	public GameObject			Obj_SearchingLabel;
	public GameObject			Obj_EmptyList;
	public UISprite				Sp_PrevPage;
	public UISprite				Sp_NextPage;
	public UIInput				Input_SearchName;
	public UILabel				Lb_PermitName;
	public UILabel				Lb_Page;
	/// <summary>
	/// Time.time of the last successful search answer; it defines the window in which guild info
	/// events are accepted.
	/// </summary>
	private float				searchSuccessTime;
	private List<G_GUILD_INFO>	listGuildInfo = new List<G_GUILD_INFO>();
	public List<G_GUILD_INFO>	ListGuildInfo		{get {return listGuildInfo;}}

	
	/// <summary>
	/// Pages are 1-based and hold five guilds each, matching the 5 * (currPage - 1) offsets used
	/// for requests and item ranks.
	/// </summary>
	private int currPage = 1;
	private int totalPage = 1;

	private void OnEnable()
	{
		BroadCastMessenger<int, int>.AddListener((int)E_Guild.Server_GuildSearch, Server_GuildSearch);
		BroadCastMessenger<G_GUILD_INFO>.AddListener((int)E_Guild.Server_GuildSearchInfo, Server_GuildSearchInfo);
		BroadCastMessenger<int>.AddListener((int)E_Guild.Sever_JoinPermit, Sever_JoinPermit);
		BroadCastMessenger.AddListener((int)E_Guild.Sever_JoinPermitCancel, Sever_JoinPermitCancel);
	}

	private void OnDisable()
	{
		BroadCastMessenger<int, int>.RemoveListener((int)E_Guild.Server_GuildSearch, Server_GuildSearch);
		BroadCastMessenger<G_GUILD_INFO>.RemoveListener((int)E_Guild.Server_GuildSearchInfo, Server_GuildSearchInfo);
		BroadCastMessenger<int>.RemoveListener((int)E_Guild.Sever_JoinPermit, Sever_JoinPermit);
		BroadCastMessenger.RemoveListener((int)E_Guild.Sever_JoinPermitCancel, Sever_JoinPermitCancel);
	}

	public void Init()
	{
	}

	public void ActivateUI()
	{
		Input_SearchName.value	= string.Empty;
		listGuildInfo.Clear();
		Set_PermitLabel();
		Obj_EmptyList.SetActive(false);

		currPage = 1;
		// Any pending render from an earlier search is stopped so that stale results do not
		// overwrite the slots that were just cleared.
		StopCoroutine("Unlock_ServerBlock");
		Set_SearchItemList();
		Server_T_Search(string.Empty);
		Set_Page();
	}

	#region 서버 데이터
	//서버에게 검색을 요청한 결과를 받음
	private void Server_GuildSearch(int result, int count)
	{
		if(result == 0)
		{
			// This is a ceiling division. For example, with a page size of 5, a count of 12 gives
			// 12 / 5 + 1 = 3 pages and a count of 10 gives 2 pages.
			totalPage = count % UtilitySetting.GUILD_SEARCH_COUNT == 0 ? count / UtilitySetting.GUILD_SEARCH_COUNT : count / UtilitySetting.GUILD_SEARCH_COUNT + 1;
			// A count of 0 or 1 forces a single page and returns to page 1.
			if (count <= 1)
			{
				totalPage = 1;
				currPage = 1;
			}

			Set_Page();
			searchSuccessTime = Time.time;

			StopCoroutine("Unlock_ServerBlock");
			// The coroutine is restarted, not stacked, so only the latest answer renders the list.
			StartCoroutine("Unlock_ServerBlock");
		}
		else
		{
			StopCoroutine("Unlock_ServerBlock");
			BroadCastMessenger<bool>.Broadcast((int)E_Point.UnLockPoint, false);
		}
	}

	//서버 블럭 해제 코루틴
	private IEnumerator Unlock_ServerBlock()
	{
		yield return new WaitForSeconds(0.5f);
		BroadCastMessenger<bool>.Broadcast((int)E_Point.UnLockPoint, false);
		Obj_SearchingLabel.SetActive(false);
		Set_SearchItemList();
	}

	//길드 리스트 아이템 셋팅
	private void Set_SearchItemList()
	{
		for(int i = 0; i < Arr_JoinItem.Length; i++)
		{
			if(listGuildInfo.Count > i)
			{
				// The second argument is the guild's overall position. For example, page 3, slot 0
				// gives 5 * 2 + 0 = 10.
				Arr_JoinItem[i].SetItem(listGuildInfo[i], 5 * (currPage - 1) + i);
			}	
			else
			{
				// Slots beyond the received list are filled with a fresh, empty G_GUILD_INFO and
				// position 0.
				Arr_JoinItem[i].SetItem(new G_GUILD_INFO(), 0);
			}	
		}
	}

	//문파 가입신청 정보를 보여줌
	private void Set_PermitLabel()
	{
		// If the avatar already belongs to a guild, the label is left unchanged.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName
			!= string.Empty )
		{
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit
			== string.Empty )
		{
			Lb_PermitName.text = "가입 신청 중인 문파가 없습니다.";
		}
		else
		{
			Lb_PermitName.text = string.Format("{0} 문파 가입 신청 중", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit);
		}
	}

	//다음 이전 페이지 셋팅
	private void Set_Page()
	{
		// Page 1 is checked first; with one page the next arrow is greyed as well.
		if(currPage == 1)
		{
			Sp_PrevPage.color = new Color32(158, 158, 158, 255);
			Sp_NextPage.color = (totalPage > 1) ? Color.white : (Color)new Color32(158, 158, 158, 255);
		}
		else if (currPage == totalPage)
		{
			Sp_NextPage.color = new Color32(158, 158, 158, 255);
			Sp_PrevPage.color = Color.white;
		}
		else
		{
			Sp_NextPage.color = Color.white;
			Sp_PrevPage.color = Color.white;
		}
		
		Lb_Page.text = string.Format("{0}/{1}", currPage, totalPage);
	}

	//서버에 검색 정보 요청
	private void Server_T_Search(string name)
	{
		// The start index is 1-based. For example, page 2 asks for entries starting at 6. If
		// sending fails, the previous list and the searching label stay as they are.
		if(false == S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(name, 1, 5 * (currPage - 1) + 1))
		{
			return;
		}
		// The UnLockPoint event is raised with true here and reset with false by
		// Unlock_ServerBlock or by a failed search answer.
		BroadCastMessenger<bool>.Broadcast((int)E_Point.UnLockPoint, true);
		Obj_SearchingLabel.SetActive(true);
		listGuildInfo.Clear();
	}

	//서버로 부터 길드 정보를 받음
	private void Server_GuildSearchInfo(G_GUILD_INFO info)
	{
		// Guilds of a tribe other than the avatar's first tribe entry are dropped.
		if(info.mTribe != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			return;

		// Info events that arrive more than one second after the last search answer are ignored.
		if(Time.time - searchSuccessTime <= 1.0f)
		{
			// Guilds are keyed by name. A new name is added as a copy made with Initialize and
			// Assign, and a repeated name updates the existing entry in place.
			if (false == listGuildInfo.Exists(x => x.mGuildName == info.mGuildName))
			{
				G_GUILD_INFO tempInfo = new G_GUILD_INFO();
				tempInfo.Initialize();
				tempInfo.Assign(info);

				listGuildInfo.Add(tempInfo);
			}
			else
			{
				int idx = listGuildInfo.FindIndex(x => x.mGuildName == info.mGuildName);
				if (idx >= 0)
				{
					listGuildInfo[idx].Assign(info);
				}
					
			}

		}
	}

	//서버로 부터 가입 신청 결과를 받음
	private void Sever_JoinPermit(int result)
	{
		Set_SearchItemList();
		if (result == 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(string.Format("{0} 문파에 가입신청 하였습니다.", 
				S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildNameForPermit), Color.white);
			Set_PermitLabel();
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("문파 가입에 실패하였습니다");
			// After a failed join, page 1 is searched again unfiltered.
			if(S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(string.Empty, 1, 1))
			{
				currPage = 1;
				Input_SearchName.value = string.Empty;
				listGuildInfo.Clear();
				Set_Page();
				Obj_SearchingLabel.SetActive(true);
				return;
			}
			BroadCastMessenger<bool>.Broadcast((int)E_Point.UnLockPoint, false);
		}
	}

	//서버로 부터 문파 가입 신청 취소 성공 알림을 받음
	private void Sever_JoinPermitCancel()
	{
		Set_SearchItemList();
		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2("신청한 문파에 가입신청을 취소하였습니다.", Color.white);
		Set_PermitLabel();
	}
	#endregion 서버 데이터

	#region UI 이벤트


	public void OnClick_GuildSearch()
	{
		currPage = 1;
		Server_T_Search(Input_SearchName.value);
	}

	public void Onclick_PrevPage()
	{
		// Each page change sends a new request with the current search text and redraws the page
		// arrows.
		if(currPage<=1)
			return;

		currPage--;
		Server_T_Search(Input_SearchName.value);
		Set_Page();
	}

	public void Onclick_NextPage()
	{
		if(currPage>=totalPage)
			return;

		currPage++;
		Server_T_Search(Input_SearchName.value);
		Set_Page();
	}
	#endregion UI 이벤트
}
