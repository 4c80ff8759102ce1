// Guild, quests, attendance, ranking, mail, coupon, news, help and options (notes/jobs.md #106-#132),
// from a character in the zone through the handlers the buttons call, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GuildTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// A new user enters the world with a character the server has raised to the level and silver given.
	void EnterWorld(string id, string name, int level, int silver, int contribution = 0, int dayGoldBuyDate = 0)
	{
		mHost.LogIn(id, "pw");
		mHost.Connect();
		mHost.Create(name);
		GameServer.Avatar avatar = Array.Find(mHost.Server.Accounts[id].Avatars, a => a != null);
		avatar.Level = level;
		avatar.Silver = silver;
		avatar.Contribution = contribution;
		avatar.DayGoldBuyDate = dayGoldBuyDate;
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null, "in-game HUD");
	}

	// The main menu's guild page, as its button opens it.
	void OpenGuildPage()
	{
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenGuildPage");
	}

	// A guild founded on the create page.
	void CreateGuild(string guild)
	{
		OpenGuildPage();
		mHost.Press<UIGuildJoinCreate>("OnClick_GuildCreate");
		mHost.Type<UIGuildCreate>("Input_Name", guild);
		mHost.Press<UIGuildCreate>("OnClick_CreateButton");
		mHost.Until(() => TestHost.Active<UIGuildTotalInfo>() != null, "guild info page");
	}

	// #106, #110: the founder's guild page opens on its info tab with the guild's name, also after a
	// new login.
	[Fact]
	public void CreateGuild_ShowsGuildPage()
	{
		EnterWorld("guild106", "Founder", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Dragons");
		Assert.Equal("Dragons", Me.mGuildName);
		Assert.Contains("Dragons", TestHost.Labels());
		Assert.Empty(EngineHost.Exceptions);

		// Back in the world after a new login, the guild page opens on the same guild.
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");
		mHost.Press<UIInGame>("OnClickCharacterChange");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => EngineHost.ActiveScene == "M02_LOGIN", "login scene");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null, "in-game HUD");
		OpenGuildPage();
		mHost.Until(() => TestHost.Active<UIGuildTotalInfo>() != null, "guild info page");
		Assert.Equal("Dragons", TestHost.Active<UIGuildInfoTab>().Lb_GuildName.text);
		Assert.Equal("Founder", TestHost.Active<UIGuildInfoTab>().Lb_Boss.text);
	}

	// #112: the last member leaves (the guild closes) and is told so.
	[Fact]
	public void LeaveGuild_ShowsMessage()
	{
		EnterWorld("guild112", "Leaver", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Leavers");
		mHost.Press<UIGuildInfoTab>("OnClick_GuildLeave");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => TestHost.Labels().Contains("탈퇴 완료되었습니다.") && Me.mGuildName == string.Empty, "leave message");
		Assert.Empty(mHost.Server.Guilds);
	}

	// #111: the master's new notice comes back to the notice input.
	[Fact]
	public void EditNotice_ShowsNotice()
	{
		EnterWorld("guild111", "Noticer", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Notices");
		mHost.Type<UIGuildInfoTab>("Input_Notice", "Meet at dawn");
		mHost.Press<UIGuildInfoTab>("Onclick_InputNotice");
		mHost.Until(() => TestHost.Labels().Contains("공지사항이 변경되었습니다."), "notice message");
		Assert.Equal("Meet at dawn", S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mNotice);
		Assert.Equal("Meet at dawn", TestHost.Active<UIGuildInfoTab>().Input_Notice.value);
	}

	// #117: a guild of fewer than ten members is told it cannot go to war.
	[Fact]
	public void WarTab_RefusedUnderTenMembers()
	{
		EnterWorld("guild117", "Warrior", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Warriors");
		mHost.Press<UIGuildTotalInfo>("OnClick_WarTab");
		Assert.Contains(string.Format("문파원 {0}명 이상이 되어야 전쟁이 가능합니다.", UtilitySetting.GUILD_WAR_MEMBER_LIMIT), TestHost.Labels());
		Assert.True(TestHost.Active<UIGuildInfoTab>() != null);
	}

	// #115: the member tab lists the members, online ones marked so.
	[Fact]
	public void MemberTab_ListsMembers()
	{
		EnterWorld("guild115", "Member", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Members");
		mHost.Press<UIGuildTotalInfo>("OnClick_MemberTab");
		mHost.Until(() => TestHost.Labels().Contains("[9FFF42]ONLINE[-]"), "member online");
		Assert.Contains("Member", TestHost.Labels());
		Assert.Contains("문주", TestHost.Labels());
	}

	// #123, #119: the ranking opens on the players (the character among them), turns to the guilds,
	// and shows a guild's details.
	[Fact]
	public void Ranking_ShowsPlayersAndGuilds()
	{
		mHost.EnterWorld("rank123", "Ranker");
		GameServer.Guild guild = new GameServer.Guild { Name = "Rankers", Master = "Ranker", Tribe = Me.mTribe[0] };
		guild.Members.Add(new GameServer.GuildMember { Name = "Ranker", Level = 1 });
		mHost.Server.Guilds.Add(guild);
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenRankingPage");
		mHost.Until(() => TestHost.Active<UIRank_Player>() != null, "player ranking");
		Assert.Contains("Ranker", TestHost.Labels());
		Assert.Contains("1/1", TestHost.Labels());
		mHost.Press<UIRank_New>("Onclick_GuildRankMenu");
		mHost.Until(() => TestHost.Labels().Contains("Rankers " + UtilitySetting.Get_GuildGradeName(1)), "guild ranking");
		// #119: the row's info button opens that guild's details.
		mHost.Press<UIRankGuildItem>("Onclick_GuildInfo");
		mHost.Until(() => TestHost.Active<UIOtherGuild>() != null, "other guild's details");
		Assert.Equal("Rankers", TestHost.Active<UIOtherGuild>().Lb_GuildName.text);
		Assert.Equal("1/" + UtilitySetting.GUILD_DAN_MEMBERAMOUNT, TestHost.Active<UIOtherGuild>().Lb_MemberAmount.text);
	}

	// The main menu's options page, as its button opens it.
	void OpenOptions()
	{
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenSystemOptionPage");
	}

	// #128: the shadow switch flips, its button says so, and the next start reads it back.
	[Fact]
	public void ShadowOption_SavedForNextStart()
	{
		mHost.EnterWorld("option128", "Shady");
		OpenOptions();
		bool shadow = OptionData.Instance.OptionSetting.GetEnableShadow();
		DefaultOptionSetting page = mHost.Press<DefaultOptionSetting>("OnClickShadowEnable");
		Assert.Equal(TestHost.Message(shadow ? 258 : 257), page.ShadowBtnLabel.text);
		Assert.Equal(!shadow, new OptionData().OptionSetting.GetEnableShadow());
	}

	// #129: the push consent flips and is kept.
	[Fact]
	public void PushOption_Saved()
	{
		mHost.EnterWorld("option129", "Pusher");
		OpenOptions();
		bool push = OptionData.Instance.OptionSetting.GetEnablePush();
		mHost.Press<DefaultOptionSetting>("OnClickPushEnable");
		Assert.Equal(!push, new OptionData().OptionSetting.GetEnablePush());
	}

	// #130: refusing friend requests goes to the server, comes back to the button, and holds after
	// a new login.
	[Fact]
	public void FriendRefusal_SentAndKept()
	{
		mHost.EnterWorld("option130", "Refuser");
		OpenOptions();
		mHost.Press<UIOption>("OnClickGameOptionSetting");
		bool friends = OptionData.Instance.OptionSetting.GetEnableJoinFriendRequest();
		mHost.Press<GameOptionSetting>("OnClickFriendJoinRequestEnable");
		mHost.Until(() => OptionData.Instance.OptionSetting.GetEnableJoinFriendRequest() != friends, "friend option");
		Assert.Equal(TestHost.Message(friends ? 221 : 219), TestHost.Active<GameOptionSetting>().FriendJoinRequestBtnLabel.text);
		int kept = Me.mCommunityOptionInfo[3];
		// The top bar's exit closes the menu (UITopMenu.OnClickExitBtn), then the character switch.
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");
		mHost.Press<UIInGame>("OnClickCharacterChange");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => EngineHost.ActiveScene == "M02_LOGIN", "login scene");
		mHost.Press<AccountLogin>("OnClickAccountLogin");
		mHost.Until(() => TestHost.Active<CHARSELECTPanelUI>() != null, "character select");
		Assert.Equal(kept, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[0].mCommunityOptionInfo[3]);
		Assert.Equal(kept, Array.Find(mHost.Server.Accounts["option130"].Avatars, a => a != null).CommunityOption[3]);
	}

	// #131: moving while hunting is kept by the server and lights its toggle.
	[Fact]
	public void AutoHuntPlan_Sent()
	{
		mHost.EnterWorld("option131", "Hunter");
		OpenOptions();
		mHost.Press<UIOption>("OnClickAutoHuntingOptionSetting");
		mHost.Press<AutoHuntingOptionSetting>("OnClickMoveHuntingEnable");
		int plan = (int)GLOBAL_DEFINE.HUNT_ATTACK_PLAN.CHANGE_ATTACK;
		mHost.Until(() => Me.mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ATTACK_PLAN] == plan, "hunt plan");
		Assert.Equal(plan - 1, OptionData.Instance.OptionSetting.GetAttackPlaneIdx());
		Assert.True(TestHost.Active<AutoHuntingOptionSetting>().AutoAttackPlanToggleBGSprs[plan - 1].gameObject.activeSelf);
	}

	// #132: the account tab opens in place of the others.
	[Fact]
	public void AccountTab_Opens()
	{
		mHost.EnterWorld("option132", "Account");
		OpenOptions();
		UIOption option = mHost.Press<UIOption>("OnClickAccountOptionSetting");
		Assert.True(option.uiObjContents[(int)OPTION_STEP.ACCOUNT].IsActiveContents());
		Assert.False(option.uiObjContents[(int)OPTION_STEP.DEFAULT].IsActiveContents());
	}

	// #125 (no screen): a coupon number the server gave out is taken once; a wrong one gets its message.
	[Fact]
	public void Coupon_UsedOnceAndWrongRefused()
	{
		mHost.EnterWorld("coupon125", "Couponer");
		mHost.Server.Coupons.Add("WELCOME1");
		Assert.True(S02_NETWORK_OBJECT.Instance.T_COUPON("NOSUCH"));
		mHost.Until(() => TestHost.Labels().Contains("사용할 수 없는 쿠폰 번호 입니다."), "wrong coupon message");
		Assert.True(S02_NETWORK_OBJECT.Instance.T_COUPON("WELCOME1"));
		mHost.Until(() => TestHost.Labels().Contains("쿠폰이 정상적으로 사용되었습니다."), "coupon used");
	}

	// #120: the first quest is taken, can't be finished before its hunt, counts the kills, and is
	// then finished; the next step is open.
	[Fact]
	public void Quest_AcceptProgressComplete()
	{
		mHost.EnterWorld("quest120", "Quester");
		mHost.Press<UIQuestInfo>("OnClickQuestAccepting");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(452)), "quest accepted");
		Assert.Equal(1, Me.mQuestInfo[1]);
		mHost.Press<UIQuestInfo>("OnClickCompleteQuest");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(455)), "not yet done");
		// The hunt: five rats fall to the player.
		GameServer.Session session = mHost.Server.Sessions.Find(s => s.Object != null);
		for (int i = 0; i < 5; i++)
			lock (mHost.Server) mHost.Server.QuestKill(session, 1);
		mHost.Until(() => Me.mQuestInfo[4] == 5, "five kills counted");
		int silver = Me.mInventorySilverMoney;
		mHost.Press<UIQuestInfo>("OnClickCompleteQuest");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(456)) && Me.mInventorySilverMoney == silver + 500, "quest done, silver reward");
		Assert.Equal(1, Me.mQuestInfo[0]);
		Assert.Equal(0, Me.mQuestInfo[1]);
	}

	// A request id from the shared table (internal to both assemblies).
	static int RequestId(string name)
	{
		return (int)typeof(S02_NETWORK_OBJECT).Assembly.GetType("TPACKET_CS").GetField(name).GetValue(null);
	}

	// #107, #108: the join page finds a guild of the player's tribe; the player applies, then takes
	// the application back.
	[Fact]
	public void SearchApplyCancel()
	{
		mHost.EnterWorld("guild107", "Seeker");
		GameServer.Guild guild = new GameServer.Guild { Name = "Elders", Master = "Elder", Tribe = Me.mTribe[0] };
		guild.Members.Add(new GameServer.GuildMember { Name = "Elder", Level = 60 });
		mHost.Server.Guilds.Add(guild);
		OpenGuildPage();
		mHost.Press<UIGuildJoinCreate>("OnClick_GuildJoin");
		mHost.Until(() => TestHost.Labels().Contains("Elders " + UtilitySetting.Get_GuildGradeName(1)), "guild found");
		UIGuildSearchItem row = TestHost.Active<UIGuildJoin>().Arr_JoinItem[0];
		mHost.Press(row, "OnClick_JoinPermit");
		mHost.Until(() => TestHost.Labels().Contains("Elders 문파에 가입신청 하였습니다."), "applied");
		Assert.Equal("Elders", Me.mGuildNameForPermit);
		Assert.Contains(guild.Permits, m => m.Name == "Seeker");
		mHost.Press(row, "OnClick_JoinPermitCancel");
		mHost.Until(() => TestHost.Labels().Contains("신청한 문파에 가입신청을 취소하였습니다."), "cancelled");
		Assert.Empty(guild.Permits);
		Assert.Equal("가입 신청 중인 문파가 없습니다.", TestHost.Active<UIGuildJoin>().Lb_PermitName.text);
	}

	// #109, #113: another player applies; the master takes them in from the applicants' list, names
	// their role and call name (no screen), then expels them from the member list.
	[Fact]
	public void ApproveThenExpel()
	{
		EnterWorld("guild109", "Master", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Keepers");
		using Peer peer = new Peer(mHost.Server.Port, "Newbie", Me.mTribe[0]);
		mHost.Until(() => mHost.Server.Sessions.Exists(s => s.Object != null && s.Object.Avatar.Name == "Newbie"), "newbie in the world");
		peer.Send(RequestId("T_GUILD_PERMIT"), Peer.S("Keepers", 21));
		mHost.Until(() => Array.IndexOf(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mPermitNameInfo, "Newbie") >= 0, "applicant known");
		Assert.True(TestHost.Active<UIGuildInfoTab>().Sp_GuildPermitNewDot.gameObject.activeSelf);
		mHost.Press<UIGuildInfoTab>("OnClick_PermitList");
		mHost.Until(() => TestHost.Labels().Contains("Newbie"), "applicant row");
		mHost.Press<UIGuildPermitPlayerItem>("OnClick_OK");
		mHost.Until(() => Array.IndexOf(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberName, "Newbie") >= 0, "newbie a member");
		mHost.Until(() => peer.Got("R_OBJECT_GUILD_INFO", 8, 1), "newbie told");

		// No screen: the master names the newcomer's role and call name.
		int me = Array.IndexOf(S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberName, "Newbie");
		Assert.True(S02_NETWORK_OBJECT.Instance.T_GUILD_MEMBER_CALLNAME("Newbie", "Scout"));
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberCallName[me] == "Scout", "call name");
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_GUILD_MEMBER_ROLE("Newbie", 2)), "role asked");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mMemberRole[me] == 2, "vice master");

		mHost.Press<UIGuildPermitPopup>("OnClick_Close");
		mHost.Press<UIGuildTotalInfo>("OnClick_MemberTab");
		UIGuildMemberItem newbie = null;
		mHost.Until(() => (newbie = Array.Find(UnityEngine.Object.FindObjectsOfType<UIGuildMemberItem>(), m => m.Lb_CharName.text == "Newbie")) != null
			&& newbie.Lb_EnterTime.text == "[9FFF42]ONLINE[-]", "member row, online");
		Assert.True(newbie.Obj_Expel.activeSelf);
		mHost.Press(newbie, "OnClick_Expel");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => mHost.Server.Guilds[0].Members.Count == 1, "server expelled");
		mHost.Until(() => !TestHost.Labels().Contains("Newbie"), "member row gone");
		Assert.Single(mHost.Server.Guilds[0].Members);
		Assert.True(peer.Got("R_OBJECT_GUILD_INFO", 8, 14));
	}

	// #116, #114: the master gives contribution to the guild (score and safe), which then pays for
	// the next grade with the master's silver.
	[Fact]
	public void DonateThenExpand()
	{
		int silver = UtilitySetting.GUILD_CREATE_SILVER + UtilitySetting.GUILD_TO_HOE_SILVER;
		EnterWorld("guild116", "Donor", UtilitySetting.GUILD_CREATE_LV, silver, UtilitySetting.GUILD_TO_HOE_SCORE);
		CreateGuild("Givers");
		mHost.Until(() => Me.mInventorySilverMoney == UtilitySetting.GUILD_TO_HOE_SILVER, "fee paid");
		mHost.Press<UIGuildInfoTab>("OnClick_GuildExtend");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		Assert.Contains("기여도가 부족하여 확장 불가능 합니다.", TestHost.Labels());

		mHost.Press<UIGuildInfoTab>("OnClick_Contribution");
		mHost.Press<UICalculator>("OnClick_Max");
		mHost.Press<UICalculator>("OnClick_Confirm");
		mHost.Press<UIGuild_Contribution>("OnClick_ContributionRequest");
		mHost.Until(() => TestHost.Labels().Contains("문파 기부 성공!"), "donated");
		UIGuildInfoTab tab = TestHost.Active<UIGuildInfoTab>();
		mHost.Until(() => tab.Lb_Contribution.text == UtilitySetting.GUILD_TO_HOE_SCORE.ToString("n0"), "safe shown");
		Assert.Equal(0, Me.mContributionPoint);

		mHost.Press<UIGuildInfoTab>("OnClick_GuildExtend");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => TestHost.Labels().Contains("문파 확장이 완료되었습니다."), "expanded");
		Assert.Equal(UtilitySetting.Get_GuildGradeName(2), tab.Lb_Extend.text);
		Assert.Equal("1/" + UtilitySetting.GUILD_HOE_MEMBERAMOUNT, tab.Lb_MemberAmount.text);
		mHost.Until(() => Me.mInventorySilverMoney == 0, "silver paid");
	}

	// #121: with twenty days of gold bought, today's gold is taken once from the attendance grid.
	[Fact]
	public void DayGold_TakenOnce()
	{
		EnterWorld("gold121", "Attender", 1, 0, 0, int.Parse(DateTime.Today.AddDays(10).ToString("yyyyMMdd")));
		int gold = Me.mGoldMoney;
		mHost.Press<UIInGame>("OnClickDayGoldButton");
		UIDayAttendance grid = mHost.Press<UIDayAttendance>("Confirm");
		mHost.Until(() => TestHost.Labels().Contains("금화를 받았습니다."), "gold taken");
		Assert.NotEqual(0, Me.mDayGoldAddDate[9]);
		Assert.False(grid.ReceiveBtnObj.activeSelf);
		mHost.Until(() => Me.mGoldMoney == gold + 200, "gold added");
		Assert.Equal(20, grid.grid.transform.childCount);
	}

	// #127: a terms page opens in the web view with its address.
	[Fact]
	public void TermsPage_OpensWebView()
	{
		mHost.Press<GameUseServicePanel>("OnClickServiceUserBtn");
		Assert.Equal("https://community.example/terms/235", TestHost.Active<WebViewObject>().url);
		Assert.True(TestHost.Active<WebViewObject>().visibility);
	}

	// #127: the help tab names its pages and opens the use description.
	[Fact]
	public void HelpTab_ShowsUseDescription()
	{
		mHost.EnterWorld("help127", "Helped");
		OpenOptions();
		mHost.Press<UIOption>("OnClickQuestionUsSetting");
		QuestionSetting help = mHost.Press<QuestionSetting>("OnClickGameUseDesc");
		Assert.True(help.GameUseDescRoot.activeSelf);
		Assert.Contains(TestHost.Message(424), TestHost.Labels());
	}

	// #124 (no screen): the mailbox is read, and a mail's item is taken into a free bag slot.
	[Fact]
	public void Mailbox_ItemToBag()
	{
		mHost.EnterWorld("mail124", "Mailed");
		GameServer.Mail[] box = new GameServer.Mail[50];
		box[0] = new GameServer.Mail { Sender = "GM", Title = "Welcome", Receiver = "Mailed", Item = new GameServer.Item { Index = 10, Duplication = 3 } };
		mHost.Server.Mailboxes["mail124"] = box;
		int slot = Array.FindIndex(Me.mInventoryInfo, i => i.mIndex == 0);
		Assert.True(S02_NETWORK_OBJECT.Instance.T_GET_MAILBOX_INFO());
		// The mailbox reply ends the wait; then the item is asked for.
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_MAILBOX_TO_INVENTORY(0, slot)), "mailbox read, item asked for");
		mHost.Until(() => Me.mInventoryInfo[slot].mIndex == 10, "item in the bag");
		Assert.Equal(3, Me.mInventoryInfo[slot].mDuplication);
		Assert.Null(box[0]);
	}
}
