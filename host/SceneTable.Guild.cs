// The prefabs of guild, quests, attendance, ranking, mail, news and options.
using System;
using UnityEngine;

public static partial class SceneTable
{
	static void RegisterGuild()
	{
		UIPrefab("UI_Guild_New", () => Make("UI_Guild_New", typeof(UIPanel), typeof(UIGuild_New)));

		// The join and create page: the emblem picker lists one row per emblem.
		UIPrefab("UIGuild_CreateJoin", () =>
		{
			GameObject go = Make("UIGuild_CreateJoin", typeof(UIGuildJoinCreate));
			UIGuildCreate create = Child(go, "GuildCreate", typeof(UIGuildCreate)).GetComponent<UIGuildCreate>();
			go.GetComponent<UIGuildJoinCreate>().GuildCreate = create;
			create.Scrollview = ScrollList<UIGuildCreateIconScrollview>(create.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_CREATE_ICON, typeof(UIGuildIconItem));
			return go;
		});

		// My guild's page: the info tab (the notice input takes touches only for the master), the
		// donation window, the applicants' list and the member list.
		UIPrefab("UIGuild_Info", () =>
		{
			GameObject go = Make("UIGuild_Info", typeof(UIGuildTotalInfo));
			UIGuildTotalInfo info = go.GetComponent<UIGuildTotalInfo>();
			info.GuildInfoTab = Child(go, "GuildInfoTab", typeof(UIGuildInfoTab)).GetComponent<UIGuildInfoTab>();
			info.GuildInfoTab.Input_Notice = Child(info.GuildInfoTab.gameObject, "Input_Notice", typeof(UIInput), typeof(BoxCollider)).GetComponent<UIInput>();
			// The donation window: its keypad hands the amount to the amount label.
			UIGuild_Contribution give = Child(info.GuildInfoTab.gameObject, "Obj_Contribution", typeof(UIGuild_Contribution)).GetComponent<UIGuild_Contribution>();
			info.GuildInfoTab.Obj_Contribution = give;
			give.ContributionLabel = Child(give.gameObject, "ContributionLabel", typeof(UILabel)).GetComponent<UILabel>();
			give.Calculator = Child(give.gameObject, "Calculator", typeof(UICalculator)).GetComponent<UICalculator>();
			give.Calculator.ResultLabel = give.ContributionLabel;
			info.GuildInfoTab.PermitPopup = Child(info.GuildInfoTab.gameObject, "PermitPopup", typeof(UIGuildPermitPopup)).GetComponent<UIGuildPermitPopup>();
			info.GuildInfoTab.PermitPopup.ScrollView = ScrollList<UIGuildPermitPlayerScrollView>(info.GuildInfoTab.PermitPopup.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_GUILD_PERMIT_PLAYER, typeof(UIGuildPermitPlayerItem));
			info.MemberTab = Child(go, "MemberTab", typeof(UIGuildMemberTab)).GetComponent<UIGuildMemberTab>();
			info.MemberTab.Scrollview = ScrollList<UIGuildMemberScrollview>(info.MemberTab.gameObject, 0, typeof(UIGuildMemberItem));
			info.GuildShopTab = GuildShopTab(go);
			return go;
		});
		// A found guild's row: none, apply, (unused), cancel.
		EngineHost.SetArrayLength(typeof(UIGuildSearchItem), "Obj_JoinState", 4);
		// The info, member, alliance, war and shop tabs' highlights.
		EngineHost.SetArrayLength(typeof(UIGuildTotalInfo), "Arr_SelectObj", 5);
		// Another guild's details are loaded on first use (UIOtherGuildInfo below), so the page leaves them unset.
		EngineHost.SetNullReference(typeof(UIGuildTotalInfo), "OtherDetailInfo");
		// The war tab: its two sub-tabs, the three wars, and a found guild's buttons (no declaring,
		// declare, cancel the declaration, accept, at war).
		EngineHost.SetArrayLength(typeof(UIGuildWarTab), "ArrSp_SubTab", 2);
		EngineHost.SetArrayLength(typeof(UIGuildSubWarState), "Arr_WarStateItem", 3);
		EngineHost.SetArrayLength(typeof(UIGuildWarSearchItem), "Obj_Button", 5);

		// The ranking: players and guilds, five rows each in their wrapped lists; five tribe tabs.
		UIPrefab("UI_Rank", () =>
		{
			GameObject go = Make("UI_Rank", typeof(UIPanel), typeof(UIRank_New));
			UIRank_New rank = go.GetComponent<UIRank_New>();
			rank.Rank_Player = Child(go, "Rank_Player", typeof(UIRank_Player)).GetComponent<UIRank_Player>();
			rank.Rank_Player.scrollview = Child(rank.Rank_Player.gameObject, "scrollview", typeof(UIPanel), typeof(UIScrollView)).GetComponent<UIScrollView>();
			rank.Rank_Player.wrapcontent = WrapRows(rank.Rank_Player.scrollview.gameObject, 5, typeof(UIRankPlayerItem));
			rank.Rank_Guild = Child(go, "Rank_Guild", typeof(UIRank_Guild)).GetComponent<UIRank_Guild>();
			rank.Rank_Guild.scrollview = Child(rank.Rank_Guild.gameObject, "scrollview", typeof(UIPanel), typeof(UIScrollView)).GetComponent<UIScrollView>();
			rank.Rank_Guild.wrapcontent = WrapRows(rank.Rank_Guild.scrollview.gameObject, 5, typeof(UIRankGuildItem));
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIRank_New), "Sp_DetailMenuBG", 5);
		EngineHost.SetArrayLength(typeof(UIRank_New), "Lb_DetailMenu", 5);
		EngineHost.SetArrayLength(typeof(UIRank_New), "ArrObj_Menu", 2);
		// Another guild's details, with its member list.
		UIPrefab("UIOtherGuildInfo", () =>
		{
			GameObject go = Make("UIOtherGuildInfo", typeof(UIOtherGuild));
			go.GetComponent<UIOtherGuild>().Scrollview = ScrollList<UIGuildMemberScrollview>(go, 0, typeof(UIGuildMemberItem));
			return go;
		});
		// A guild row's apply and cancel buttons.
		EngineHost.SetArrayLength(typeof(UIRankGuildItem), "Obj_PermitButton", 2);

		RegisterOptions();

		// A day of the gold attendance grid (bundle mode names it without its folder).
		UIPrefab("AttendanceItem", () => Make("AttendanceItem", typeof(UIDayAttendanceItem)));

		// The left menu's quest and party tabs.
		EngineHost.SetArrayLength(typeof(UI_LEFT_MENU), "shortCutMenuTabs", 2);
	}

	// The left menu's quest panel: the quest's title and goal, and the NPC's speech with its buttons,
	// whose fifteen lines stand on three pages (six, six and three); the last page holds the five
	// reward slots, each with its item, silver and experience part.
	static void QuestPanel(UI_LEFT_MENU menu)
	{
		UIQuestInfo quest = Child(menu.gameObject, "questInfo", typeof(UIQuestInfo)).GetComponent<UIQuestInfo>();
		menu.questInfo = quest;
		quest.ShortcutInfoRoot = Child(quest.gameObject, "ShortcutInfoRoot").transform;
		quest.TitleLabel = Child(quest.ShortcutInfoRoot.gameObject, "TitleLabel", typeof(UILabel)).GetComponent<UILabel>();
		quest.DescriptionLabel = Child(quest.ShortcutInfoRoot.gameObject, "DescriptionLabel", typeof(UILabel)).GetComponent<UILabel>();
		GameObject speech = Child(quest.gameObject, "SpeechInfoRoot");
		quest.SpeechInfoRoot = speech.transform;
		quest.NPCNameLabel = Child(speech, "NPCNameLabel", typeof(UILabel)).GetComponent<UILabel>();
		quest.ContinueSpeechBtnObj = Child(speech, "ContinueSpeechBtnObj").transform;
		quest.AcceptingBtnObj = Child(speech, "AcceptingBtnObj").transform;
		quest.CompleteBtnObj = Child(speech, "CompleteBtnObj").transform;
		quest.ExitBtnObj = Child(speech, "ExitBtnObj").transform;
		quest.DescRoots = new GameObject[3];
		quest.NPCDescriptionLabel = new UILabel[15];
		for (int page = 0, line = 0; page < 3; page++)
		{
			quest.DescRoots[page] = Child(speech, "DescRoot" + page);
			for (int end = line + (page < 2 ? 6 : 3); line < end; line++)
				quest.NPCDescriptionLabel[line] = Child(quest.DescRoots[page], "NPCDescriptionLabel" + line, typeof(UILabel)).GetComponent<UILabel>();
		}
		quest.questReward = new UIQuestReward[5];
		for (int i = 0; i < 5; i++)
		{
			UIQuestReward slot = Child(quest.DescRoots[2], "questReward" + i, typeof(UIQuestReward)).GetComponent<UIQuestReward>();
			slot.itemRoot = Child(slot.gameObject, "itemRoot").transform;
			slot.itemIconSpr = Child(slot.itemRoot.gameObject, "itemIconSpr", typeof(UISprite)).GetComponent<UISprite>();
			slot.itemAmountLabel = Child(slot.itemRoot.gameObject, "itemAmountLabel", typeof(UILabel)).GetComponent<UILabel>();
			slot.silverRoot = Child(slot.gameObject, "silverRoot").transform;
			slot.silverAmountLabel = Child(slot.silverRoot.gameObject, "silverAmountLabel", typeof(UILabel)).GetComponent<UILabel>();
			slot.expRoot = Child(slot.gameObject, "expRoot").transform;
			slot.expValueLabel = Child(slot.expRoot.gameObject, "expValueLabel", typeof(UILabel)).GetComponent<UILabel>();
			quest.questReward[i] = slot;
		}
	}

	static void RegisterOptions()
	{
		// The options: one content per tab, in OPTION_STEP order (the account tab has no class of its own).
		UIPrefab("UIOption", () =>
		{
			GameObject go = Make("UIOption", typeof(UIPanel), typeof(UIOption));
			go.GetComponent<UIOption>().uiObjContents = new System.Collections.Generic.List<UIObjContents>
			{
				Child(go, "DefaultOptionSetting", typeof(DefaultOptionSetting)).GetComponent<UIObjContents>(),
				Child(go, "GameOptionSetting", typeof(GameOptionSetting)).GetComponent<UIObjContents>(),
				Child(go, "AutoHuntingOptionSetting", typeof(AutoHuntingOptionSetting)).GetComponent<UIObjContents>(),
				Child(go, "QuestionSetting", typeof(QuestionSetting)).GetComponent<UIObjContents>(),
				Child(go, "AccountOptionSetting", typeof(UIObjContents)).GetComponent<UIObjContents>(),
			};
			// The auto-hunt tab's skill list: its rows are skill rows, its scroll view reads the list above it.
			AutoHuntingOptionSetting hunt = (AutoHuntingOptionSetting)go.GetComponent<UIOption>().uiObjContents[2];
			hunt.UiOptionSkillList = Child(hunt.gameObject, "UiOptionSkillList", typeof(UIOptionSkillList)).GetComponent<UIOptionSkillList>();
			hunt.UiOptionSkillList.ScrollView = ScrollList<UIOptionSkillScrollView>(hunt.UiOptionSkillList.gameObject, GlobalEnumList.E_UI_DETAIL_TYPE.E_SKILL_ATK, typeof(UISkillItem_New));
			return go;
		});
		EngineHost.SetArrayLength(typeof(UIOption), "SelectMenuTabSpr", 5);
		EngineHost.SetArrayLength(typeof(UIOption), "MenuLabel", 5);
		// Auto hunt: the single and multi target skill slots, hold or move, the five target counts,
		// the four loot kinds; the atlases of an empty slot and of the skill icons.
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "ReservationSkillSprs", 2);
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "SkillSelectedSprs", 2);
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "AutoAttackPlanToggleBGSprs", 2);
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "MultiTargetSkillActiveConditionToggleBGSprs", 5);
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "ItemLootingConditionBGSprs", 4);
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "ItemlootingConditionLabel", 4);
		EngineHost.SetArrayLength(typeof(AutoHuntingOptionSetting), "atlasDatas", 2);
		// A skill row's option rows: damage (shown or not) and radius.
		EngineHost.SetArrayLength(typeof(UISkillItem_New), "SelectedSkillOptionLabels", 3);
		EngineHost.SetArrayLength(typeof(UISkillItem_New), "SelectedSkillOptionValueLabels", 3);
	}
}
