// The message table's texts where the client shows them (MESSAGE.CSV, issues 15 and 18): zone names on
// the HUD, popup questions, result toasts, captions and switch labels, from a new user's screens
// against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MessageTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static string MapName() { return TestHost.Active<UIInGameMiniMap>().MapName.text; }

	static string PopupQuestion() { return TestHost.Active<UIPopUpCommon>().LBCenterMsg.text; }

	// The minimap names the zone entered: zone 1 from the first table block, and the level battle's
	// field (zone 80) from the second block, not the friend message that shares 423 + 80.
	[Fact]
	public void ZoneNames_OnTheMinimap()
	{
		mHost.Server.BattleTickMs = System.Threading.Timeout.Infinite;
		mHost.EnterWorld("zone15", "Zoner");
		mHost.Until(() => MapName() == "Green Meadow", "zone 1's name");
		Assert.Equal("ok", mHost.Server.Command("level Zoner 30"));
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel == 30, "level 30");
		Assert.Equal("ok", mHost.Server.Command("battle 0"));
		mHost.Until(() => UIInGame.Instance.LevelCombatIcon.activeSelf, "level battle icon");
		mHost.Press<UIInGame>("OnClickLevelCombatIcon");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 80 && TestHost.Active<UIInGameMiniMap>() != null && MapName() == "Battlefield Lv.20-50", "zone 80's name");
	}

	// The questions ask what the buttons do: deleting the character on character select, and the
	// HUD's outlaw button of a peaceful character.
	[Fact]
	public void Popups_AskWhatTheButtonDoes()
	{
		mHost.LogIn("popup15", "pw");
		mHost.Connect();
		mHost.Create("Asked");
		mHost.Press<CHARSELECTPanelUI>("OnClickDeleteCharacter");
		Assert.Equal("Do you want to delete this character?", PopupQuestion());
		mHost.Press<UIPopUpCommon>("OnClickCancel");
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null, "in-game HUD");
		mHost.Press<UIInGame>("OnClickOutlaw");
		Assert.Equal("Do you want to become an outlaw?", PopupQuestion());
	}

	// The toasts tell the result: the quest taken, finishing it too early, the friend list synced as
	// its page opens.
	[Fact]
	public void Toasts_TellTheResult()
	{
		mHost.EnterWorld("toast18", "Toasted");
		mHost.Press<UIQuestInfo>("OnClickQuestAccepting");
		mHost.Until(() => TestHost.Labels().Contains("The quest was accepted."), "quest accepted");
		mHost.Press<UIQuestInfo>("OnClickCompleteQuest");
		mHost.Until(() => TestHost.Labels().Contains("The quest cannot be completed yet."), "not yet done");
		UIInGame.Instance.OpenMainMenu();
		mHost.Press<UIMainMenu>("OpenFriendListPage");
		mHost.Until(() => TestHost.Labels().Contains("The friend list was updated."), "friend list synced");
	}

	// Captions and switch labels name what they show: life and mana on character select, each
	// graphics switch's on and off, the whisper switch's party setting, the auto-hunt page's titles.
	[Fact]
	public void Labels_NameWhatTheyShow()
	{
		mHost.LogIn("label18", "pw");
		mHost.Connect();
		mHost.Create("Labeled");
		CHARSELECTPanelUI select = TestHost.Active<CHARSELECTPanelUI>();
		Assert.Equal("Life", select.HpLabel.text);
		Assert.Equal("Mana", select.AtkLabel.text);
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null, "in-game HUD");

		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenSystemOptionPage");
		bool shadow = OptionData.Instance.OptionSetting.GetEnableShadow();
		DefaultOptionSetting page = mHost.Press<DefaultOptionSetting>("OnClickShadowEnable");
		Assert.Equal(shadow ? "Off" : "On", page.ShadowBtnLabel.text);
		bool exp = OptionData.Instance.OptionSetting.GetEnableBattleExpEffect();
		mHost.Press(page, "OnClickBattleExpEnable");
		Assert.Equal(exp ? "EXP Off" : "EXP On", page.BattleExpBtnLabel.text);

		mHost.Press<UIOption>("OnClickGameOptionSetting");
		// The whisper switch steps through everyone, party only and no one, each step kept by the server.
		int[] options = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mCommunityOptionInfo;
		GameOptionSetting game = null;
		for (int i = 0; i < 3 && (game == null || options[0] != 1); i++)
		{
			int before = options[0];
			game = mHost.Press<GameOptionSetting>("OnClickWisperJoinRequestEnable");
			mHost.Until(() => options[0] != before, "whisper option kept");
		}
		Assert.Equal("Party Only", game.WisperJoinRequestBtnLabel.text);

		mHost.Press<UIOption>("OnClickAutoHuntingOptionSetting");
		AutoHuntingOptionSetting hunt = TestHost.Active<AutoHuntingOptionSetting>();
		Assert.Equal("Item Looting", hunt.ItemlootingLabel.text);
		Assert.Equal("Move and Hunt", hunt.MovingAttackPlanLabel.text);
	}
}
