// Guild, quests, attendance, ranking, mail, coupon, news, help and options,
// from a character in the zone through the handlers the buttons call, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class GuildTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	readonly System.Collections.Generic.List<Peer> mPeers = new System.Collections.Generic.List<Peer>();

	public void Dispose()
	{
		mPeers.ForEach(p => p.Dispose());
		mHost.Dispose();
	}

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// A new user enters the world, and the operator raises the character to the level and gives it the
	// silver and contribution given.
	void EnterWorld(string id, string name, int level, int silver, int contribution = 0)
	{
		mHost.EnterWorld(id, name);
		Assert.Equal("ok", mHost.Server.Command("level " + name + " " + level));
		if (silver > 0)
			Assert.Equal("ok", mHost.Server.Command("silver " + name + " " + (silver - Me.mInventorySilverMoney)));
		if (contribution > 0)
			Assert.Equal("ok", mHost.Server.Command("contribution " + name + " " + contribution));
		mHost.Until(() => Me.mLevel == level && (silver == 0 || Me.mInventorySilverMoney == silver) && Me.mContributionPoint == contribution, "level, silver and contribution given");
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

	// The founder's guild page opens on its info tab with the guild's name, also after a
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

	// The last member leaves (the guild closes) and is told so.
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

	// The master's new notice comes back to the notice input.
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

	// A guild of fewer than ten members is told it cannot go to war.
	[Fact]
	public void WarTab_RefusedUnderTenMembers()
	{
		EnterWorld("guild117", "Warrior", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Warriors");
		mHost.Press<UIGuildTotalInfo>("OnClick_WarTab");
		Assert.Contains(string.Format("문파원 {0}명 이상이 되어야 전쟁이 가능합니다.", UtilitySetting.GUILD_WAR_MEMBER_LIMIT), TestHost.Labels());
		Assert.True(TestHost.Active<UIGuildInfoTab>() != null);
	}

	// Another player of the character's tribe, in the world.
	Peer Player(string name)
	{
		Peer peer = new Peer(mHost.Server.Port, name, Me.mTribe[0]);
		mPeers.Add(peer);
		mHost.Until(() => mHost.Server.Sessions.Exists(s => s.Object != null && s.Object.Avatar.Name == name), name + " in the world");
		return peer;
	}

	// Another player founds a guild, with the level and silver the operator gave it.
	Peer Founder(string guild, string master)
	{
		Peer peer = Player(master);
		Assert.Equal("ok", mHost.Server.Command("level " + master + " " + UtilitySetting.GUILD_CREATE_LV));
		Assert.Equal("ok", mHost.Server.Command("silver " + master + " " + UtilitySetting.GUILD_CREATE_SILVER));
		peer.Send(RequestId("T_GUILD_CREATE"), Peer.S(guild, 21), Peer.I(0), Peer.I(0));
		mHost.Until(() => peer.Got("R_GUILD_CREATE_OK", 0, 0), guild + " founded");
		return peer;
	}

	// Other players apply to the guild until it has as many members as a war needs; its master (the
	// other player given, else the character, as the applicants list's OK) takes each in.
	void Fill(string guild, Peer master = null)
	{
		for (int i = 1; i < UtilitySetting.GUILD_WAR_MEMBER_LIMIT; i++)
		{
			Peer member = Player(guild + i);
			member.Send(RequestId("T_GUILD_PERMIT"), Peer.S(guild, 21));
			mHost.Until(() => member.Got("R_GUILD_PERMIT_OK", 0, 0), member.Name + " applied");
			bool sent = false;
			if (master != null)
				master.Send(RequestId("T_GUILD_PERMIT_ANSWER"), Peer.S(member.Name, 21), Peer.I(1));
			else
				mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_GUILD_PERMIT_ANSWER(member.Name, 1)), member.Name + " taken in");
			mHost.Until(() => member.Got("R_OBJECT_GUILD_INFO", 8, 1), member.Name + " a member");
		}
	}

	// The guilds found on the war tab's declare page of the character's guild (its page open).
	void OpenDeclarePage()
	{
		mHost.Press<UIGuildTotalInfo>("OnClick_WarTab");
		mHost.Press<UIGuildWarTab>("Onclick_SubWarDeclare");
		mHost.Until(() => TestHost.Active<UIGuildSubDeclare>() != null && FoundRow("Warriors") != null, "guilds found");
	}

	// The master of a guild of ten (founded on the create page) in the world.
	void Warlord(string id)
	{
		EnterWorld(id, "Warlord", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Warriors");
		Fill("Warriors");
	}

	GameServer.Guild Kept(string name) { return mHost.Server.Guilds.Find(g => g.Name == name); }

	// The declare page's row of a guild.
	static UIGuildWarSearchItem FoundRow(string guild)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<UIGuildWarSearchItem>(), r => r.Lb_GuildName.text == guild + " " + UtilitySetting.Get_GuildGradeName(1));
	}

	// Which button a found guild's row shows (0 none allowed, 1 declare, 2 cancel, 3 accept, 4 at war).
	static int Button(UIGuildWarSearchItem row) { return Array.FindIndex(row.Obj_Button, b => b.activeSelf); }

	// The master declares war on a found guild (the world is told); its row then offers to
	// cancel, which is refused within a day of the declaration.
	[Fact]
	public void GuildWar_Declare()
	{
		Warlord("war117");
		Fill("Rivals", Founder("Rivals", "Rival"));
		OpenDeclarePage();
		GameServer.Guild rivals = Kept("Rivals");
		UIGuildWarSearchItem row = FoundRow("Rivals");
		Assert.Equal(1, Button(row));
		Assert.Equal(-1, Button(FoundRow("Warriors")));
		mHost.Press(row, "Onclick_Declare");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => Button(row) == 2, "cancel offered");
		Assert.Equal("Warriors", rivals.Wars.Received[0].Name);
		mHost.Until(() => UIController.Instance.PopUpCommonMsg2.LBMsg.text.Contains("<Warriors>문파가 <Rivals>문파에게 전쟁을 선포하였습니다!"), "the world told");
		mHost.Press(row, "Onclick_CancelDeclare");
		Assert.Contains("전쟁 선포하고 1일 후에 전쟁 선포 취소가 가능합니다.", TestHost.Labels());
		Assert.Single(rivals.Wars.Received);

		// The row itself opens that guild's details, with its members.
		mHost.Press(row, "Onclick_SearchItem");
		mHost.Until(() => TestHost.Active<UIOtherGuild>() != null, "other guild's details");
		UIOtherGuild details = TestHost.Active<UIOtherGuild>();
		Assert.Equal("Rivals", details.Lb_GuildName.text);
		mHost.Until(() => Array.Exists(details.GetComponentsInChildren<UIGuildMemberItem>(), m => m.Lb_CharName.text == "Rival"), "member rows");
		Assert.Equal(UtilitySetting.GUILD_WAR_MEMBER_LIMIT, Array.FindAll(details.GetComponentsInChildren<UIGuildMemberItem>(), m => m.Lb_CharName.text.StartsWith("Riva")).Length);
	}

	// The war state tab's row of a war.
	static UIGuildWarStateItem WarRow(int slot) { return TestHost.Active<UIGuildSubWarState>().Arr_WarStateItem[slot]; }

	// A guild that declared war on the master's guild is accepted: the war shows on the
	// war state tab, and can't be yielded on its first day; a declaration two days old is taken back.
	[Fact]
	public void GuildWar_AcceptAndCancel()
	{
		Warlord("war117b");
		Peer rival = Founder("Rivals", "Rival");
		Fill("Rivals", rival);
		Fill("Elders", Founder("Elders", "Elder"));
		GameServer.Guild warriors = Kept("Warriors"), rivals = Kept("Rivals"), elders = Kept("Elders");
		// The master declares war on Elders; two days on, Rivals declares war on Warriors.
		OpenDeclarePage();
		mHost.Press(FoundRow("Elders"), "Onclick_Declare");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => Button(FoundRow("Elders")) == 2 && TestHost.Idle(), "declared");
		Assert.Equal("ok", mHost.Server.Command("step war 2"));
		rival.Send(RequestId("T_GUILD_WAR_ASK"), Peer.S("Warriors", 21));
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName[0] == "Rivals", "war declared on the guild");
		mHost.Press<UIGuildSubDeclare>("Onclick_Search");
		mHost.Until(() => FoundRow("Rivals") != null && Button(FoundRow("Rivals")) == 3, "accept offered");
		Assert.Equal(2, Button(FoundRow("Elders")));

		mHost.Press(FoundRow("Elders"), "Onclick_CancelDeclare");
		mHost.Until(() => elders.Wars.Received.Count == 0 && TestHost.Idle(), "declaration taken back");
		mHost.Press<UIGuildSubDeclare>("Onclick_Search");
		mHost.Until(() => FoundRow("Elders") != null && Button(FoundRow("Elders")) == 1, "declare offered again");

		mHost.Press(FoundRow("Rivals"), "Onclick_AcceptWar");
		mHost.Until(() => Button(FoundRow("Rivals")) == 4, "at war");
		Assert.Equal("Warriors", rivals.Wars.Agreed[0].Name);
		mHost.Until(() => UIController.Instance.PopUpCommonMsg2.LBMsg.text.Contains("<Rivals>문파와 <Warriors>문파의 전쟁이 시작되었습니다.") && TestHost.Idle(), "the world told");
		mHost.Press<UIGuildWarTab>("Onclick_SubWarState");
		mHost.Until(() => WarRow(0).Lb_GuildBoss.text == "Rival", "war row");
		Assert.Equal("0 킬/0 데스", WarRow(0).Lb_KillDeath.text);
		mHost.Press(WarRow(0), "Onclick_Surrender");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		Assert.Contains("전쟁을 시작한 후 1일 후에 항복이 가능합니다.", TestHost.Labels());
		Assert.Single(warriors.Wars.Agreed);
	}

	// A war of two days shows its kills and deaths; the enemy's master kills the master,
	// which counts a death and is told on the guild chat; the master yields the war, the row empties,
	// and the world is told.
	[Fact]
	public void GuildWar_KillThenSurrender()
	{
		Warlord("war118");
		Peer peer = Founder("Rivals", "Rival");
		Fill("Rivals", peer);
		GameServer.Guild rivals = Kept("Rivals");
		// Rivals declares war, the master takes it up, and two days pass.
		peer.Send(RequestId("T_GUILD_WAR_ASK"), Peer.S("Warriors", 21));
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName[0] == "Rivals", "war declared on the guild");
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_GUILD_WAR_ANSWER("Rivals")), "war taken up");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[0] == "Rivals" && TestHost.Idle(), "at war");
		Assert.Equal("ok", mHost.Server.Command("step war 2"));
		mHost.Press<UIGuildTotalInfo>("OnClick_WarTab");
		mHost.Until(() => TestHost.Active<UIGuildSubWarState>() != null && WarRow(0).Lb_GuildBoss.text == "Rival", "war row");
		Assert.Equal("0 킬/0 데스", WarRow(0).Lb_KillDeath.text);

		// The enemy strikes until the master falls.
		PlayerActor me = InGameManager.Instance.Players[0];
		for (int i = 0; i < 200 && rivals.Wars.Agreed[0].Kill == 0; i++)
		{
			peer.Send(9, Peer.I(1), Peer.I(0), Peer.I(0), Peer.I(0), Peer.I(1), Peer.I(me.ObjectIndex), Peer.I(me.UniqueNumber), Peer.I(1), Peer.I(0));
			System.Threading.Thread.Sleep(2);
		}
		mHost.Until(() => WarRow(0).Lb_KillDeath.text == "0 킬/1 데스", "death counted");
		Assert.Contains("Warlord님이 <Rivals>Rival님에게 처치당해", UIInGame.Instance.UIIngameChat.SmallChatTextList[UtilitySetting.CHAT_TEXTLIST_GUILD_INDEX].textLabel.text);

		mHost.Press(WarRow(0), "Onclick_Surrender");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => !WarRow(0).Obj_NotEmptyInfo.activeSelf, "row emptied");
		Assert.Empty(rivals.Wars.Agreed);
		Assert.Equal(string.Empty, S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mWarName[0]);
		mHost.Until(() => UIController.Instance.PopUpCommonMsg2.LBMsg.text.Contains("<Warriors>문파가 <Rivals>문파 전쟁에서 항복하였습니다."), "the world told");
		Assert.True(peer.Got("R_NEWS_INFO", 0, 7));
	}

	// Two guilds at war meet in Red Cliff (zone 4, no safe area), both masters by the world map
	// with the fare the operator gives; the enemy master comes into view with its guild's badge, the
	// target button picks it, and the character strikes until it falls: its war row counts the kill,
	// the enemy's the death.
	[Fact]
	public void GuildWar_KillInTheField()
	{
		Warlord("war118b");
		Peer peer = Founder("Rivals", "Rival");
		Fill("Rivals", peer);
		peer.Send(RequestId("T_GUILD_WAR_ASK"), Peer.S("Warriors", 21));
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mRecvWarName[0] == "Rivals", "war declared on the guild");
		OpenDeclarePage();
		mHost.Until(() => FoundRow("Rivals") != null && Button(FoundRow("Rivals")) == 3, "accept offered");
		mHost.Press(FoundRow("Rivals"), "Onclick_AcceptWar");
		mHost.Until(() => Button(FoundRow("Rivals")) == 4 && TestHost.Idle(), "at war");
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");

		Assert.Equal("ok", mHost.Server.Command("silver Warlord 1500"));
		mHost.Until(() => Me.mInventorySilverMoney == 1500, "the fare");
		mHost.MoveByWorldMap(4);
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 4 && TestHost.Active<UIInGame>() != null && InGameManager.Instance.Players[0].mValidState, "in zone 4");
		Assert.Equal("ok", mHost.Server.Command("silver Rival 1500"));
		peer.Send(4, Peer.I(3), Peer.I(4));
		mHost.Until(() => peer.Got("R_ZONE_1_OK", 4, 4), "the rival's move");
		peer.Send(5, Peer.S("Rival", 101));
		PlayerActor rival = null;
		mHost.Until(() => (rival = Array.Find(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == "Rival")) != null, "the rival in view");
		Assert.Equal("Rivals", rival.AvatarInfo.mGuildName);
		Assert.True(rival.uiInfo.Obj_GuildIcon.activeSelf);

		mHost.Press<UIInGame>("Onclick_ChangeTarget");
		Assert.Equal(rival.UniqueNumber, InGameManager.Instance.TargetForActorObjectUniqNumber);
		mHost.Until(() => { if (rival.AvatarInfo.mLifeInfo[1] > 0) mHost.Press<UIInGame>("OnClickNormalATTACK"); return rival.AvatarInfo.mLifeInfo[1] == 0; }, "the rival fallen");
		OpenGuildPage();
		mHost.Press<UIGuildTotalInfo>("OnClick_WarTab");
		mHost.Until(() => TestHost.Active<UIGuildSubWarState>() != null && WarRow(0).Lb_KillDeath.text == "1 킬/0 데스", "kill counted");
		Assert.Equal(1, Kept("Rivals").Wars.Agreed[0].Death);
	}

	// Alliances (no screen): the master asks another guild, whose master (another player) agrees; the
	// master then breaks it; an ask taken back leaves nothing asked.
	[Fact]
	public void GuildAlliance_AskAgreeBreak()
	{
		EnterWorld("ally", "Warlord", UtilitySetting.GUILD_CREATE_LV, UtilitySetting.GUILD_CREATE_SILVER);
		CreateGuild("Warriors");
		Peer peer = Founder("Rivals", "Rival");
		GameServer.Guild rivals = Kept("Rivals");
		G_GUILD_INFO mine = S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO;
		Assert.True(S02_NETWORK_OBJECT.Instance.T_GUILD_ALLIANCE_ASK("Rivals"));
		mHost.Until(() => mine.mSendAllianceName[0] == "Rivals" && peer.Got("R_OBJECT_GUILD_INFO", 8, 23), "alliance asked");
		peer.Send(RequestId("T_GUILD_ALLIANCE_ANSWER"), Peer.S("Warriors", 21), Peer.I(1));
		mHost.Until(() => mine.mAllianceName[0] == "Rivals" && mine.mSendAllianceName[0] == string.Empty, "allied");
		Assert.Equal("Warriors", rivals.Alliances.Agreed[0].Name);
		Assert.True(S02_NETWORK_OBJECT.Instance.T_GUILD_ALLIANCE_BREAK("Rivals"));
		mHost.Until(() => mine.mAllianceName[0] == string.Empty && mine.mBrokenAllianceName[0] == "Rivals", "alliance broken");
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_GUILD_ALLIANCE_ASK("Rivals")), "asked again");
		mHost.Until(() => mine.mSendAllianceName[0] == "Rivals", "asked again");
		sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_GUILD_ALLIANCE_CANCEL("Rivals")), "ask taken back");
		mHost.Until(() => mine.mSendAllianceName[0] == string.Empty && rivals.Alliances.Received.Count == 0, "ask taken back");
	}

	// A legendary robe picked up is told to the world (the finder and another player see it
	// in the lower banner); another player's top enhancement comes as the upper banner.
	[Fact]
	public void News_RareFindAndEnhance()
	{
		mHost.Server.DropWaitMs = 100;
		mHost.EnterWorld("news126", "Finder");
		Assert.Equal("ok", mHost.Server.Command("item Finder 1104"));
		mHost.Until(() => Array.Exists(Me.mInventoryInfo, i => i.mIndex == 1104), "the robe given");
		using Peer peer = new Peer(mHost.Server.Port, "Watcher", Me.mTribe[0]);
		mHost.Until(() => mHost.Server.Sessions.Exists(s => s.Object != null && s.Object.Avatar.Name == "Watcher"), "watcher in the world");

		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(Array.FindIndex(Me.mInventoryInfo, i => i.mIndex == 1104), 1);
		mHost.Until(() => Array.Exists(InGameManager.Instance.Items, i => i.mValidState && i.CHECK_PICK_POSSIBLE()), "robe lying free");
		mHost.Press<UIInGame>("OnClickItemPickUp");
		string found = "[Finder]님이 " + UtilitySetting.GetItemGradeColor_Hex(1104) + "Dragon Robe[-] 획득!! ";
		mHost.Until(() => UIController.Instance.PopUpCommonMsg3.LBMsg.text == found && UIController.Instance.PopUpCommonMsg3.gameObject.activeSelf, "find told");
		Assert.True(peer.Got("R_NEWS_INFO", 0, 2));

		peer.Send(79, Peer.I(1), Peer.I(1104), Peer.I(50), Peer.I(0), Peer.I(0));
		mHost.Until(() => UIController.Instance.PopUpCommonMsg2.LBMsg.text.Contains("[b]Watcher[/b]님이 [-]" + UtilitySetting.GetItemGradeColor_Hex(1104) + "Dragon Robe [000000]극성 강화 성공![-]"), "enhancement told");
	}

	// The member tab lists the members, online ones marked so.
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

	// The ranking opens on the players (the character among them, with its fighting
	// power), turns to the guilds, and shows a guild's details.
	[Fact]
	public void Ranking_ShowsPlayersAndGuilds()
	{
		mHost.EnterWorld("rank123", "Ranker");
		Founder("Rankers", "Ranked");
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenRankingPage");
		mHost.Until(() => TestHost.Active<UIRank_Player>() != null, "player ranking");
		Assert.Contains("Ranker", TestHost.Labels());
		Assert.Contains("1/1", TestHost.Labels());
		UIRankPlayerItem mine = Array.Find(UnityEngine.Object.FindObjectsOfType<UIRankPlayerItem>(), r => r.Lb_ItemName.text == "Ranker");
		Assert.NotEqual("0", mine.Lb_Power.text);
		Assert.Equal(TestHost.Active<UIRank_Player>().Lb_MyPower.text, mine.Lb_Power.text);
		mHost.Press<UIRank_New>("Onclick_GuildRankMenu");
		mHost.Until(() => TestHost.Labels().Contains("Rankers " + UtilitySetting.Get_GuildGradeName(1)), "guild ranking");
		// The row's info button opens that guild's details.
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

	// The shadow switch flips, its button says so, and the next start reads it back.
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

	// The push consent flips and is kept.
	[Fact]
	public void PushOption_Saved()
	{
		mHost.EnterWorld("option129", "Pusher");
		OpenOptions();
		bool push = OptionData.Instance.OptionSetting.GetEnablePush();
		mHost.Press<DefaultOptionSetting>("OnClickPushEnable");
		Assert.Equal(!push, new OptionData().OptionSetting.GetEnablePush());
	}

	// Refusing friend requests goes to the server, comes back to the button, and holds after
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

	// Moving while hunting is kept by the server and lights its toggle.
	[Fact]
	public void AutoHuntPlan_Sent()
	{
		mHost.EnterWorld("option131", "Hunter");
		OpenOptions();
		mHost.Press<UIOption>("OnClickAutoHuntingOptionSetting");
		mHost.Press<AutoHuntingOptionSetting>("OnClickMoveHuntingEnable");
		int plan = (int)GLOBAL_DEFINE.HUNT_ATTACK_PLAN.CHANGE_ATTACK;
		mHost.Until(() => Me.mAutoHuntInfo[(int)GLOBAL_DEFINE.HUNT_OPTION_TYPE.AUTO_HUNT_ATTACK_PLAN] == plan, "hunt plan");
		Assert.Equal(plan, OptionData.Instance.OptionSetting.GetAttackPlaneIdx());
		Assert.True(TestHost.Active<AutoHuntingOptionSetting>().AutoAttackPlanToggleBGSprs[plan - 1].gameObject.activeSelf);
	}

	// The account tab opens in place of the others.
	[Fact]
	public void AccountTab_Opens()
	{
		mHost.EnterWorld("option132", "Account");
		OpenOptions();
		UIOption option = mHost.Press<UIOption>("OnClickAccountOptionSetting");
		Assert.True(option.uiObjContents[(int)OPTION_STEP.ACCOUNT].IsActiveContents());
		Assert.False(option.uiObjContents[(int)OPTION_STEP.DEFAULT].IsActiveContents());
	}

	// A request id from the shared table (internal to both assemblies).
	static int RequestId(string name)
	{
		return (int)typeof(S02_NETWORK_OBJECT).Assembly.GetType("TPACKET_CS").GetField(name).GetValue(null);
	}

	// The join page finds a guild of the player's tribe; the player applies, then takes
	// the application back.
	[Fact]
	public void SearchApplyCancel()
	{
		mHost.EnterWorld("guild107", "Seeker");
		Founder("Elders", "Elder");
		GameServer.Guild guild = Kept("Elders");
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

	// Another player applies; the master takes them in from the applicants' list (its row
	// goes), names their role and call name (no screen), then expels them from the member list.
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
		mHost.Until(() => !Array.Exists(UnityEngine.Object.FindObjectsOfType<UIGuildPermitPlayerItem>(), r => r.Lb_CharName.text == "Newbie"), "applicant row gone");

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

	// The master gives contribution to the guild (score and safe), which then pays for
	// the next grade with the master's silver and opens the shop's next step, whose potions the shop
	// tab then sells for contribution.
	[Fact]
	public void DonateThenExpand()
	{
		int silver = UtilitySetting.GUILD_CREATE_SILVER + UtilitySetting.GUILD_TO_HOE_SILVER;
		EnterWorld("guild116", "Donor", UtilitySetting.GUILD_CREATE_LV, silver, UtilitySetting.GUILD_TO_HOE_SCORE);
		mHost.Server.Command("contribution Donor 500");
		mHost.Until(() => Me.mContributionPoint == UtilitySetting.GUILD_TO_HOE_SCORE + 500, "contribution given");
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
		mHost.Until(() => tab.Lb_Contribution.text == (UtilitySetting.GUILD_TO_HOE_SCORE + 500).ToString("n0") && TestHost.Idle(), "safe shown");
		Assert.Equal(0, Me.mContributionPoint);

		mHost.Press<UIGuildInfoTab>("OnClick_GuildExtend");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => TestHost.Labels().Contains("문파 확장이 완료되었습니다."), "expanded");
		Assert.Equal(UtilitySetting.Get_GuildGradeName(2), tab.Lb_Extend.text);
		Assert.Equal("1/" + UtilitySetting.GUILD_HOE_MEMBERAMOUNT, tab.Lb_MemberAmount.text);
		mHost.Until(() => Me.mInventorySilverMoney == 0, "silver paid");

		mHost.Press<UIGuildInfoTab>("OnClick_GuildShopExtend");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_GUILD_INFO.mShopStep == 1, "shop expanded");
		mHost.Server.Command("contribution Donor 100");
		mHost.Until(() => Me.mContributionPoint == 100, "contribution given");
		mHost.Press<UIGuildTotalInfo>("OnClick_ShopTab");
		Assert.StartsWith("현재 문파상점 1단계", TestHost.Active<UIGuildShopTab>().GuildShopLevelLabel.text);
		UIGuildShopItem row = Array.Find(UnityEngine.Object.FindObjectsOfType<UIGuildShopItem>(), r => r.LBName.text.StartsWith("Red Potion"));
		mHost.Press(row, "OnClickShopItem_New");
		mHost.Press<UIGuildShopBuyPopup>("OnClick_Buy");
		mHost.Until(() => Me.mContributionPoint == 0, "contribution paid");
		mHost.Until(() => TestHost.Labels().Contains("아이템 구매 성공!"), "the reply's message");
	}

	// The daily-gold pass bought on the gold shop's pay tab (through a store that takes the
	// payment), the pass cannot be bought again while it runs, and the HUD's icon shows the first of
	// its twenty days; today's gold is taken once from the attendance grid.
	[Fact]
	public void DayGold_TakenOnce()
	{
		EnterWorld("gold121", "Attender", 1, 0);
		mHost.Press<UIInGame>("OnClickShortCutShopMenu");
		mHost.Until(() => TestHost.Active<UIShop>() != null && TestHost.Active<UIShop>().ListGoldShopItem.Count > 0, "shop lists");
		mHost.Press<UIShop>("OnClickGoldShop");
		UIShopItem pass = Array.Find(UnityEngine.Object.FindObjectsOfType<UIShopItem>(), r => r.Lb_ItemName.text == "Daily Gold Pass");
		using (new PaidStore())
		{
			mHost.Press(pass, "Onclick_ShopItem");
			mHost.Press<UIShopGoldBuyPopup>("Onclick_Buy");
			mHost.Press<UIPopUpCommon>("OnClickOK");
			mHost.Until(() => TestHost.Labels().Contains(" 금화 정액권(20일) 구매 성공 "), "pass bought");
		}
		mHost.Press<UIPopUpCommon>("OnClickOK");
		Assert.True(pass.Obj_ImpossibleBuy.activeSelf);
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuBack");
		// The HUD shows the untaken icon with today's day of the twenty.
		Assert.True(UIInGame.Instance.DayGold_Obj.activeSelf);
		Assert.False(UIInGame.Instance.OffDayGold_Obj.activeSelf);
		Assert.Equal("1일", UIInGame.Instance.DayGold_Obj.GetComponentInChildren<UILabel>().text);
		int gold = Me.mGoldMoney;
		// The popup is hidden till the icon's press shows it.
		Assert.Null(TestHost.Active<UIDayAttendance>());
		mHost.Press<UIInGame>("OnClickDayGoldButton");
		UIDayAttendance grid = mHost.Press<UIDayAttendance>("Confirm");
		mHost.Until(() => TestHost.Labels().Contains("금화를 받았습니다."), "gold taken");
		Assert.NotEqual(0, Me.mDayGoldAddDate[0]);
		Assert.False(grid.ReceiveBtnObj.activeSelf);
		mHost.Until(() => Me.mGoldMoney == gold + 200, "gold added");
		Assert.Equal(20, grid.grid.transform.childCount);
	}

	// No screen opens the book, and its choice of list is empty: a tab shows its title, and
	// its touch tells the open book which list it stands for.
	[Fact]
	public void AttendanceBook_TabTouch()
	{
		GameObject book = SceneTable.Make("UIAttendance", typeof(UIAttendance));
		UIAttendanceTab tab = SceneTable.Child(book, "Tab", typeof(UIAttendanceTab), typeof(UILabel), typeof(UIEventTrigger)).GetComponent<UIAttendanceTab>();
		tab.LBTitle = tab.GetComponent<UILabel>();
		tab.EventTrigger = tab.GetComponent<UIEventTrigger>();
		int told = -1;
		PCallback<int> heard = i => told = i;
		BroadCastMessenger<int>.AddListener((int)GlobalEnumList.EventType.E_ATTENDANCE_TAB_SELECT, heard);
		tab.SetAttendanceInfo("출석부", (int)GlobalEnumList.E_ATTENDANCE_TAB_TYPE.E_ATTENDANCE_ETC_LIST);
		EventDelegate.Execute(tab.EventTrigger.onClick);
		BroadCastMessenger<int>.RemoveListener((int)GlobalEnumList.EventType.E_ATTENDANCE_TAB_SELECT, heard);
		Assert.Equal("출석부", tab.LBTitle.text);
		Assert.Equal((int)GlobalEnumList.E_ATTENDANCE_TAB_TYPE.E_ATTENDANCE_ETC_LIST, told);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A terms page opens in the web view with its address.
	[Fact]
	public void TermsPage_OpensWebView()
	{
		mHost.Press<GameUseServicePanel>("OnClickServiceUserBtn");
		Assert.Equal("https://community.example/terms/235", TestHost.Active<WebViewObject>().url);
		Assert.True(TestHost.Active<WebViewObject>().visibility);
	}

	// The help tab names its pages and opens the use description.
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
}
