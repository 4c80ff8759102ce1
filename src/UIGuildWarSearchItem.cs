/*
 * Renders one guild row of a war search and handles that row's war actions. Set_SearchItem stores
 * the guild, fills the labels and picks a state by comparing the row's guild with the player's
 * guild in the global data. ButtonOnOff then shows the button for that state. Each click handler
 * rechecks the global lists before sending a request, and sends a fresh search instead when the
 * lists show the situation has changed. Onclick_SearchItem hands the stored guild to
 * UIGuildTotalInfo to open its detail panel.
 */
using UnityEngine;
using System;
using System.Linq;

public class UIGuildWarSearchItem : MonoBehaviour 
{
	public UISprite Sp_Amblem;
	public UISprite Sp_GuildIcon;
	public UILabel Lb_GuildName;
	public UILabel Lb_Master;
  public UILabel Lb_MemberAmount;
	public UILabel Lb_ImpossibleWar;

	private string guildName = string.Empty;

	private GUILD_WAR_SEARCH_STATE searchState;

	public GameObject[] Obj_Button;

	private G_GUILD_INFO guildInfo;

	public void Set_SearchItem(G_GUILD_INFO info, int index)
	{
		// A row with no name or no member list is hidden and its name cleared, which is how unused
		// rows on a short result page disappear.
		if (info.mGuildName == string.Empty || info.mMemberName == null)
		{
			guildName = string.Empty;
			gameObject.SetActive(false);
			return;
		}

		guildInfo = info;
		guildName = info.mGuildName;
		gameObject.SetActive(true);

		Sp_Amblem.spriteName = UtilitySetting.Get_TribeAmblemSpriteName(info.mTribe);
		Sp_GuildIcon.spriteName = UtilitySetting.Get_GuildIconSpriteName(info.mMarkSort);
		Sp_GuildIcon.color = UtilitySetting.Get_GuildColor(info.mMarkColor);

		Lb_GuildName.text = string.Format("{0} {1}", info.mGuildName, UtilitySetting.Get_GuildGradeName(info.mGrade));
		Lb_Master.text = info.mMaster;
		Lb_MemberAmount.text = string.Format("{0}/{1}", info.mMemberName.Count(x => x != string.Empty), UtilitySetting.Get_GuildMemberMaxAmount(info.mGrade));

		G_GUILD_INFO myGuildInfo = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;
		// Counts all war relations of the player's guild (wars plus received and sent
		// declarations), e.g. 1 + 1 + 1 = 3.
		int warCount = myGuildInfo.mWarName.Count(x => x != string.Empty) +
			myGuildInfo.mRecvWarName.Count(x => x != string.Empty) +
			myGuildInfo.mSendWarName.Count(x => x != string.Empty);

		int searchWarCount = guildInfo.mWarName.Count(x => x != string.Empty) +
			guildInfo.mRecvWarName.Count(x => x != string.Empty) +
			guildInfo.mSendWarName.Count(x => x != string.Empty);

		// The checks run in order and the first match wins: own guild, declared by them, declared
		// by us, at war, then the blocking conditions. A name must appear exactly once in the
		// received or sent list to match there.
		if (myGuildInfo.mGuildName == info.mGuildName)
		{
			// 내 문파
			searchState = GUILD_WAR_SEARCH_STATE.NONE;
		}
		else if (myGuildInfo.mRecvWarName.Count(x => x == info.mGuildName) == 1)
		{
			// 상대방이 선포한 문파
			searchState = GUILD_WAR_SEARCH_STATE.ACCEPT_WAR;
		}
		else if (myGuildInfo.mSendWarName.Count(x => x == info.mGuildName) == 1)
		{
			// 내가 선포해서 선포 취소 가능
			searchState = GUILD_WAR_SEARCH_STATE.CANCEL_DECLARE;
		}
		else if (myGuildInfo.mWarName.Count(x => x != string.Empty && x == info.mGuildName) > 0)
		{
			searchState = GUILD_WAR_SEARCH_STATE.InWar;
		}
		else if (myGuildInfo.mMaster != S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName ||
			warCount >= 3 ||
			searchWarCount >= 3 ||
			info.mMemberName.Count(x => x != string.Empty) < UtilitySetting.GUILD_WAR_MEMBER_LIMIT ||
			myGuildInfo.mMemberName.Count(x => x != string.Empty) < UtilitySetting.GUILD_WAR_MEMBER_LIMIT)
		{
			searchState = GUILD_WAR_SEARCH_STATE.IMPOSSIBLE_DECLARE;
		}
		else
		{
			searchState = GUILD_WAR_SEARCH_STATE.POSSIBLE_DECLARE;
		}

		ButtonOnOff();
	}

	private void ButtonOnOff()
	{
		for (int i = 0; i < Obj_Button.Length; ++i)
		{
			// A button is shown only when its index equals the state's number, e.g. CANCEL_DECLARE
			// (2) shows Obj_Button[2].
			Obj_Button[i].SetActive((GUILD_WAR_SEARCH_STATE)i == searchState);
		}
	}

	/// <summary>
	/// The declaration order is the button index that ButtonOnOff uses, so reordering the values
	/// changes which button appears.
	/// </summary>
	private enum GUILD_WAR_SEARCH_STATE
	{
		IMPOSSIBLE_DECLARE,
		POSSIBLE_DECLARE,
		CANCEL_DECLARE,
		ACCEPT_WAR,
		InWar,
        NONE,
	}

	public void Onclick_CancelDeclare()
	{
		// 선포 요청 시간 체크한다.
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarTime.Length; ++i)
		{
			// mSendWarName and mSendWarTime are parallel arrays: entry i of each belongs to the
			// same declaration. The loop runs over the length of the time array.
			if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarName[i] == guildName)
			{
				if (UtilitySetting.Get_PastTime(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarTime[i]).Days < 1)
				{
					S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁 선포하고 1일 후에 전쟁 선포 취소가 가능합니다.");
					return;
				}
			}
		}

		// The row is out of date because the guilds are already at war, so a fresh war search is
		// sent instead of a cancel.
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x == guildName && x != string.Empty) > 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이 문파와 이미 전쟁이 시작되었습니다. 정보를 재 검색합니다.");
			S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, (int)eGuildSearchType.SEARCH_WAR, 1);
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarName.Count(x => x == guildName && x != string.Empty) < 1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁 선포하지 않은 문파입니다.");
			return;
		}

		S02_NETWORK_OBJECT.Instance.T_GUILD_WAR_CANCEL(guildName);
	}

	private void Declare_Yes()
	{
		// The first three checks catch a row that no longer matches the player's data and start a
		// fresh search. The limit checks that follow only show a message.
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarName.Count(x => x == guildName && x != string.Empty) > 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 선포한 문파입니다. 문파 정보를 다시 검색합니다.");
			S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, (int)eGuildSearchType.SEARCH_WAR, 1);
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName.Count(x => x == guildName && x != string.Empty) > 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 선포 받은 문파입니다. 문파 정보를 다시 검색합니다.");
			S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, (int)eGuildSearchType.SEARCH_WAR, 1);
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x == guildName && x != string.Empty) > 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 전쟁중인 문파입니다. 문파 정보를 재 검색합니다.");
			S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, (int)eGuildSearchType.SEARCH_WAR, 1);
			return;
		}

		// 상대방 데이터를 찾아서 체크한다.
		if (guildInfo.mRecvWarName.Count(x => x != string.Empty) >= 3)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("상대방이 받을 수 있는 전쟁 선포 회수를 초과 했습니다.");
			return;
		}

		// The player's guild can hold at most 3 sent declarations and 3 wars, and reaching either
		// limit stops the request.
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mSendWarName.Count(x => x != string.Empty) >= 3)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 전쟁 선포를 할 수 없습니다.");
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x != string.Empty) >= 3)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 전쟁 선포를 할 수 없습니다.");
			return;
		}

		S02_NETWORK_OBJECT.Instance.T_GUILD_WAR_ASK(guildName);

		// The confirm popup is closed only after the request is sent.
		UIController.Instance.ClearPopup();
	}

	private void Declare_No()
	{
		if (null != UIController.Instance)
		{
			UIController.Instance.ClearPopup();
		}
	}

    public void Onclick_Declare()
    {
        // Yes runs Declare_Yes, and No runs Declare_No, which closes the popup.
        UIController.Instance.GuildPopup(5, guildName, Declare_Yes, Declare_No);
    }

	public void Onclick_AcceptWar()
	{
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName.Count(x => x == guildName && x != string.Empty) < 1)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("전쟁 선포가 취소되었습니다. 정보를 재검색합니다.");
			// This re-search uses the guild-name search type, unlike the declare and cancel paths.
			S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, (int)eGuildSearchType.SEARCH_GUILDNAME, 1);
			return;
		}

		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x == guildName && x != string.Empty) > 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("이미 전쟁중인 문파입니다. 문파 정보를 재 검색합니다.");
			S02_NETWORK_OBJECT.Instance.T_GUILD_SEARCH(guildName, (int)eGuildSearchType.SEARCH_GUILDNAME, 1);
			return;
		}

		// 상대방 데이터를 찾아서 체크한다.
		if (guildInfo.mWarName.Count(x => x != string.Empty) >= 3)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("상대 문파의 문파전쟁이 가능한 회수가 최대 입니다.");
			return;
		}

		// 내 데이터를 찾아서 체크한다.
		if (S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName.Count(x => x != string.Empty) >= 3)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("더 이상 수락할 수 없습니다.");
			return;
		}

		// Deletes the locally stored entry keyed by the encoded guild name before the answer is
		// sent.
		PlayerPrefs.DeleteKey(UtilitySetting.EncodingPlayerPrefs_Hangeul(guildName));

		S02_NETWORK_OBJECT.Instance.T_GUILD_WAR_ANSWER(guildName);
	}

    public void Onclick_SearchItem()
    {
        // UIGuildTotalInfo listens for this message and opens the other-guild panel with this
        // row's guild.
        BroadCastMessenger<G_GUILD_INFO>.Broadcast((int)eMessengerCode.UI_038_SetActiveOtherGuild, guildInfo);
    }
}
