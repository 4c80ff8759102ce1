// Battles: the duel, the level battlefield, the dragon battle, the raid and
// its auction, the pet's experience; from a character in the zone through the handlers the buttons
// call, against the server stand-in; another player is a raw socket Peer.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class BattleTests : IDisposable
{
	readonly TestHost mHost = new TestHost();
	Peer mPeer;

	public void Dispose()
	{
		if (mPeer != null) mPeer.Dispose();
		mHost.Dispose();
	}

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	static bool Shown(string text) { return TestHost.Labels().Exists(l => l.Contains(text)); }

	// A new user enters the world (zone 1), and the operator raises the character to the level and
	// gives it the item (if any); the battle clock is the test's.
	void EnterWorld(string id, string name, int level, int item = 0)
	{
		mHost.Server.BattleTickMs = System.Threading.Timeout.Infinite;
		mHost.EnterWorld(id, name);
		Arrive(1);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		Command("level " + name + " " + level);
		if (item != 0)
			Command("item " + name + " " + item);
		mHost.Until(() => Me.mLevel == level && (item == 0 || Array.Exists(Me.mInventoryInfo, i => i.mIndex == item)), "level and item");
	}

	// A line on the operator's console, answered ok.
	void Command(string line) { Assert.Equal("ok", mHost.Server.Command(line)); }

	// Into another zone, its HUD up and the character in it.
	void Arrive(int zone)
	{
		string map = string.Format("Z{0:D3}", zone);
		mHost.Until(() => InGameManager.Instance != null && InGameManager.Instance.MapObject != null && InGameManager.Instance.MapObject.name == map
			&& TestHost.Active<UIInGame>() != null && InGameManager.Instance.Players[0].mValidState, "zone " + zone);
	}

	// Another player of the client's tribe comes into view.
	PlayerActor Meet(string name)
	{
		mPeer = new Peer(mHost.Server.Port, name, Me.mTribe[0]);
		PlayerActor other = null;
		mHost.Until(() => (other = Array.Find(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == name)) != null, name + " in view");
		return other;
	}

	// Another player asks for a duel; the client takes it in the response popup; both get the
	// start, the START banner and the count-down run to the fight; the client's blow lands on the
	// challenger, and when the client falls it sees LOSE and the duel is over.
	[Fact]
	public void Duel_Accept_CountDown_Lose()
	{
		mHost.Server.DuelTickMs = 100;
		mHost.EnterWorld("duel43", "Defender");
		PlayerActor challenger = Meet("Challenger");
		PlayerActor me = InGameManager.Instance.Players[0];
		mPeer.Send(38, Peer.I(1), Peer.I(me.ObjectIndex), Peer.I(me.UniqueNumber));
		mHost.Until(() => UIController.Instance.IsActiveCommunityResponsePopup(), "duel response popup");
		Assert.True(Shown("Challenger"));
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => mPeer.Got("R_COMMUNITY_OK", 0, 5), "the asker told the duel started");
		UIPvp pvp = UIInGame.Instance.UIpvpInfo;
		mHost.Until(() => pvp.gameObject.activeSelf && pvp.PvpSpr[5].gameObject.activeSelf, "START banner");
		mHost.Until(() => pvp.CountSpr[0].gameObject.activeSelf && pvp.CountSpr[0].spriteName == "UI_IMG_COUNT1", "count-down at 1");
		mHost.Until(() => !pvp.gameObject.activeSelf, "the fight: the overlay gone");
		Assert.False(UIController.Instance.IsActiveCommunityResponsePopup());
		Assert.True(me.CombatMode);
		Assert.True(Shown(TestHost.Message(469)));
		Assert.Equal(new[] { 3, challenger.ObjectIndex, challenger.UniqueNumber }, new[] { me.AvatarInfo.mCommunityObjectInfo[0], me.AvatarInfo.mCommunityObjectInfo[2], me.AvatarInfo.mCommunityObjectInfo[3] });
		mHost.Until(() => { mHost.Press<UIInGame>("OnClickNormalATTACK"); return challenger.AvatarInfo.mLifeInfo[1] < challenger.AvatarInfo.mLifeInfo[0]; }, "the client's blow on the challenger");

		// The challenger strikes until the client falls.
		for (int i = 0; i < 200 && !mPeer.Got("R_COMMUNITY_OK", 0, 13); i++)
		{
			mPeer.Send(9, Peer.I(1), Peer.I(0), Peer.I(0), Peer.I(0), Peer.I(1), Peer.I(me.ObjectIndex), Peer.I(me.UniqueNumber), Peer.I(1), Peer.I(0));
			System.Threading.Thread.Sleep(2);
		}
		mHost.Until(() => pvp.PvpSpr[4].gameObject.activeSelf, "LOSE banner");
		Assert.False(pvp.PvpSpr[3].gameObject.activeSelf);
		Assert.False(me.CombatMode);
		mHost.Until(() => me.AvatarInfo.mCommunityObjectInfo[0] == 0, "the duel over");
	}

	// The asking side: the client picks a player and asks for a duel; the request goes out and
	// waits; the other refuses, and the client is told and its popup closes.
	[Fact]
	public void Duel_Ask_Refused()
	{
		mHost.EnterWorld("duel43b", "Asker");
		PlayerActor other = Meet("Refuser");
		UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor(other, 0);
		mHost.Press<UIInGameActorInfo>("OnClickPVP");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => mPeer.Got("R_COMMUNITY_OK", 0, 4), "request at the other player");
		mHost.Until(() => Shown(TestHost.Message(458)), "request sent");
		Assert.True(UIController.Instance.IsActiveCommunityRequestPopup());
		mPeer.Send(38, Peer.I(3), Peer.I(2), Peer.I(0));
		mHost.Until(() => Shown(TestHost.Message(467)), "refusal");
		Assert.False(UIController.Instance.IsActiveCommunityRequestPopup());
		Assert.True(mPeer.Got("R_COMMUNITY_OK", 0, 2));
	}

	// The operator opens the character's tribe's raid: the HUD's raid icon shows; it takes the character
	// to the raid entrance, whose doors open; through the altar's portal (a raid ticket in the bag) it
	// reaches the raid map.
	void ToRaidMap(string id, string name, int gold = 0)
	{
		EnterWorld(id, name, 113, 1514);
		if (gold > 0)
			Command("gold " + name + " " + gold);
		int tribe = Me.mTribe[0];
		Command("raid " + tribe);
		mHost.Until(() => UIInGame.Instance.ObjRaidIcon.activeSelf, "raid icon");
		Assert.True(Shown("레이드 입장 가능합니다."));
		mHost.Press<UIInGame>("OnclickRaidButton");
		Arrive(20 + 6 * tribe);
		DungeonObjectManager doors = TestHost.Active<DungeonObjectManager>();
		Assert.True(doors.AnimBigDoorLeft.IsPlaying("BigDoorLeft"));
		mHost.Until(() => doors.AnimDoor.IsPlaying("Door"), "inner door");

		MoveController pad = UIInGame.Instance.MoveControl;
		for (int i = 0; i < 400 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER != 69 + tribe; i++)
		{
			pad.mMOVE_TOUCH_STATE = true;
			pad.mMOVE_TOUCH_ANGLE = 45f;
			EngineHost.Step();
		}
		pad.OnReleasedMoveTouch();
		Arrive(69 + tribe);
	}

	// Into the raid (ToRaidMap); the raid starts and its time runs; the boss picked shows its
	// life bar, and a blow takes from it.
	[Fact]
	public void Raid_Enter_BossBar()
	{
		ToRaidMap("raid46", "Raider");
		Command("step battle 2");
		UIRaidBossStausBar bar = UIInGame.Instance.UIRaidBossStatus;
		mHost.Until(() => bar._raidTimerObj.activeSelf && bar._timerLabel.text == "09:59", "raid time left");
		EnemyActor boss = null;
		mHost.Until(() => (boss = Array.Find(InGameManager.Instance.Enemys, e => e.mValidState && e.MonsterInfo.mIndex == 3)) != null, "the boss in view");
		mHost.Press<UIInGame>("Onclick_ChangeTarget");
		Assert.True(bar._bossHpObj.activeSelf);
		Assert.Equal("Lv113. Blood Altar Lord", bar._bossNameLabel.text);
		mHost.Until(() => { mHost.Press<UIInGame>("OnClickNormalATTACK"); return bar._raidBossHpBar.value < 1f; }, "a blow on the boss's bar");
		Assert.Empty(EngineHost.Exceptions);
	}

	// The operator opens the level battle of the character's level: its icon shows and takes the
	// character to the battlefield; at the start the battle page opens with the time left; a kill by
	// a player of another tribe scores for that tribe; at the end the page shows the winner.
	[Fact]
	public void LevelBattle_Enter_Score_End()
	{
		EnterWorld("level44", "Warrior", 30);
		Command("battle 0");
		mHost.Until(() => UIInGame.Instance.LevelCombatIcon.gameObject.activeSelf, "level battle icon");
		Assert.True(Shown("5분 후 세력전이 시작됩니다."));
		mHost.Press<UIInGame>("OnClickLevelCombatIcon");
		Arrive(80);

		// A player of another tribe at the same level joins the battle.
		int tribe = Me.mTribe[0] % 3 + 1;
		mPeer = new Peer(mHost.Server.Port, "Rival", tribe);
		mHost.Until(() => mPeer.Got("R_ZONE_2_OK"), "the rival in the world");
		Command("level Rival 30");
		mPeer.Send(4, Peer.I(5), Peer.I(0));
		mHost.Until(() => mPeer.Got("R_ZONE_1_OK", 4, 80), "the rival sent to the battlefield");
		mPeer.Send(5, Peer.S("Rival", 101));
		PlayerActor me = InGameManager.Instance.Players[0];
		mHost.Until(() => Array.Exists(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == "Rival"), "the rival in view");

		Command("step battle 300");
		UICombat page = null;
		mHost.Until(() => (page = TestHost.Active<UICombat>()) != null && page.LB_Level_RemainTime.text == "10:00", "battle page with the time left");
		Assert.True(TestHost.Active<CombatObjectManager>().Anim.IsPlaying("CombatStart"));

		for (int i = 0; i < 200 && me.AvatarInfo.mLifeInfo[1] > 0; i++)
		{
			mPeer.Send(9, Peer.I(1), Peer.I(0), Peer.I(0), Peer.I(0), Peer.I(1), Peer.I(me.ObjectIndex), Peer.I(me.UniqueNumber), Peer.I(1), Peer.I(0));
			EngineHost.Step();
		}
		mHost.Until(() => page.LB_Level_Score[tribe - 1].text == "1", "the rival's tribe scored");
		Assert.Equal("0", page.LB_Level_Score[Me.mTribe[0] - 1].text);

		Command("step battle 60");
		mHost.Until(() => page.LB_Level_RemainTime.text == "09:00", "a minute later");
		Command("step battle 540");
		mHost.Until(() => page.Grp_Result.activeSelf, "result");
		Assert.Equal(UtilitySetting.Get_TribeFlagSpriteName(tribe), page.Img_TribeFlag.spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	// After the raid's boss falls its loot is auctioned among those on the raid map: the auction
	// window lists the lots; a raised bid is taken and shown as the best; at the lot's end the bidder
	// pays and gets it; a lot nobody bids on is lost; then the auction closes.
	[Fact]
	public void RaidAuction_Bid_Win()
	{
		ToRaidMap("auction47", "Bidder", 1000);
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenRaidAuction");
		UI_Popup_Raid_Auction window = TestHost.Active<UI_Popup_Raid_Auction>();
		Assert.Equal("잠시 후 경매가 시작됩니다.", window.AuctionMsg.text);

		Command("step battle 1");
		EnemyActor boss = null;
		mHost.Until(() => (boss = Array.Find(InGameManager.Instance.Enemys, e => e.mValidState && e.MonsterInfo.mIndex == 3)) != null, "the boss in view");
		mHost.Press<UIInGame>("Onclick_ChangeTarget");
		mHost.Until(() => { mHost.Press<UIInGame>("OnClickNormalATTACK"); return window.Obj_Auction.activeSelf; }, "the boss falls, the first lot on sale");
		Assert.Equal("Raid Ticket", window.Lb_ItemName.text);
		Assert.Equal(2, window.ItemList.transform.childCount);

		mHost.Press(window, "OnClickUpPrice");
		Assert.Equal("110", window.Lb_MyPrice.text);
		mHost.Press(window, "OnClickOK");
		mHost.Until(() => window.Lb_CurBidder.text == "Bidder", "the best bid is the client's");
		Assert.Equal("110", window.Lb_MaxPrice.text);

		Command("step battle 30");
		mHost.Until(() => Me.mGoldMoney == 890 && UtilitySetting.GetMAXAmountPotionItem(1514) == 2, "the lot paid and in the bag");
		Command("step battle 30");
		mHost.Until(() => window.AuctionMsg.text.StartsWith("모든 아이템의 경매가 종료되었습니다."), "auction closed");
		Assert.True(Shown("입찰자가 없어 해당 아이템은 소멸됩니다."));
		Assert.Empty(EngineHost.Exceptions);
	}

	// The operator opens the dragon battle; a character at the altar gets the battle page; alone
	// there its tribe starts to occupy it (the page's gauge counts down, the altar's effects play); a
	// player of another tribe coming ends that; alone again and held to the end, its tribe wins.
	[Fact]
	public void DragonBattle_Occupy_Contest_Win()
	{
		EnterWorld("dragon45", "Holder", 113);
		Command("dragon");
		// The world map's move to the altar's zone, four zones off.
		Command("silver Holder 5000");
		mHost.Until(() => Me.mInventorySilverMoney == 6000, "the fare");
		mHost.MoveByWorldMap(22);
		Arrive(22);
		UICombat page = null;
		mHost.Until(() => (page = TestHost.Active<UICombat>()) != null, "the battle page");
		Assert.True(page.Grp_DragonCombat.activeSelf);
		YongpokjinObjectManager altar = TestHost.Active<YongpokjinObjectManager>();

		Command("step battle 2");
		mHost.Until(() => page.LB_GuageText.text == "179초", "occupation under way");
		Assert.True(Shown("<Holder>님이\n용폭진을 점령을 시작하였습니다."));
		Assert.True(altar.Eff_Yongpokjin_Start.activeSelf && altar.Eff_Yongpokjin_Loop.activeSelf);

		int other = Me.mTribe[0] % 3 + 1;
		mPeer = new Peer(mHost.Server.Port, "Raider", other);
		mPeer.Send(4, Peer.I(2), Peer.I(22));
		mHost.Until(() => mPeer.Got("R_ZONE_1_OK", 4, 22), "the other tribe's player sent to the altar");
		mPeer.Send(5, Peer.S("Raider", 101));
		mHost.Until(() => Array.Exists(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == "Raider"), "the other tribe at the altar");
		Command("step battle 1");
		mHost.Until(() => !page.Dragon_Gauge.activeSelf && !altar.Eff_Yongpokjin_Start.activeSelf, "occupation broken");

		mPeer.Dispose();
		mPeer = null;
		mHost.Until(() => !Array.Exists(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == "Raider"), "the other tribe gone");
		Command("step battle " + (1 + mHost.Server.OccupationSeconds));
		mHost.Until(() => !page.Grp_DragonCombat.activeSelf, "the battle page closed");
		mHost.Until(() => Shown("<Holder>님이\n용폭진을 점령하였습니다."), "the win told");
		Assert.True(altar.Eff_Yongpokjin_End.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A character with the pet Spirit Cub (1002) just short of its second growth step has its
	// first model along; a kill's pet experience grows it a step, and its model is the next one.
	[Fact]
	public void Pet_GrowsWithKill_ModelChanges()
	{
		mHost.EnterWorld("pet133", "Tamer");
		Arrive(1);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		Command("pet Tamer 1002 " + (10000000 - 5));
		PlayerActor me = InGameManager.Instance.Players[0];
		mHost.Until(() => me.mPET != null, "the pet along");
		Assert.Equal("P_002_G_001", me.mPET.name.Replace("(Clone)", ""));

		mHost.Until(() => Array.Exists(InGameManager.Instance.Enemys, e => e.mValidState && e.MonsterInfo.mIndex == 1), "the field rat in view");
		InGameManager g = InGameManager.Instance;
		for (int i = 0; i < 4 && (g.TargetForActorObjectSort != 3 || g.Enemys[g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber)].MonsterInfo.mIndex != 1); i++)
			mHost.Press<UIInGame>("Onclick_ChangeTarget");
		mHost.Until(() => { mHost.Press<UIInGame>("OnClickNormalATTACK"); return me.AvatarInfo.mEquipInfo[0].mExperience == 10000005; }, "the rat killed, the pet grown");
		mHost.Until(() => me.mPET != null && me.mPET.name.Replace("(Clone)", "") == "P_002_G_002", "the pet's next model");
		Assert.Equal(10000005, Me.mEquipInfo[0].mExperience);
		Assert.Empty(EngineHost.Exceptions);
	}
}
