// Travel: channels, the world map's paid move and premium
// dungeon, the teleport scroll, the revive charms, the outlaw state, auto-move, the map's party
// members, the tower NPC, the camera and the guide, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TravelTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static S01_GLOBAL_OBJECT Global { get { return S01_GLOBAL_OBJECT.Instance; } }

	static G_AVATAR_INFO Me { get { return Global.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// A new character enters the world, past the first-run guide.
	GameServer.Avatar Enter(string id, string name, string tribe = "OnclickSAPABtn")
	{
		mHost.LogIn(id, "pw");
		mHost.Connect();
		mHost.Create(name, tribe);
		GameServer.Avatar avatar = mHost.Server.Accounts[id].Avatars[0];
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		InWorld(avatar.Zone);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		mHost.Until(() => !UIController.Instance.IsOpenUI(), "guide closed");
		return avatar;
	}

	// The zone is loaded and the avatar stands in it (on the server too, so not the zone just left).
	void InWorld(int zone)
	{
		mHost.Until(() => Global.mZONE_NUMBER == zone && TestHost.Active<UIInGame>() != null && InGameManager.Instance.Players[0].mValidState && Entered(zone), "in zone " + zone);
	}

	bool Entered(int zone)
	{
		lock (mHost.Server) return mHost.Server.Sessions.Exists(s => s.Object != null && s.ZoneNumber % 100 == zone);
	}

	// A line on the operator's console, answered ok.
	void Command(string line) { Assert.Equal("ok", mHost.Server.Command(line)); }

	// The world map's paid move to zone 4, a zone off, with the fare the operator gives.
	void ToZone4(string name)
	{
		Command("silver " + name + " 500");
		mHost.Until(() => Me.mInventorySilverMoney == 1500, "the fare");
		mHost.MoveByWorldMap(4);
		InWorld(4);
	}

	// The minimap's button opens the map, its world map shows zone 4's description with the cost
	// of one zone crossed, and the move takes the silver and loads zone 4.
	[Fact]
	public void WorldMap_PaidMove()
	{
		Enter("map40", "Mapper");
		Command("silver Mapper 4000");
		mHost.Until(() => Me.mInventorySilverMoney == 5000, "silver given");
		mHost.Press<UIInGameMiniMap>("OnClickActiveWorldMap");
		UIMap map = mHost.Press<UIMap>("OnClickActiveWorldMap");
		Assert.True(map.WorldMapInfo.gameObject.activeSelf);
		mHost.Press(map.WorldMapInfo, "OnClickZone", map.WorldMapInfo.transform.Find("4").gameObject);
		Assert.Contains("1,500", TestHost.Labels());
		Assert.Contains(UtilitySetting.FindMapName(4), TestHost.Labels());
		mHost.Press<UIMapDescription>("OnClickMoveZone");
		InWorld(4);
		Assert.Equal(3500, Me.mInventorySilverMoney);
	}

	// With less silver than the move costs the map refuses it and the zone stays.
	[Fact]
	public void WorldMap_NotEnoughSilver()
	{
		Enter("map40b", "Poorman");
		mHost.MoveByWorldMap(4);
		Assert.Contains(" 소지금이 부족하여 이동할 수 없습니다.", TestHost.Labels());
		Assert.Equal(1, Global.mZONE_NUMBER);
	}

	// With premium dungeon time (100 minutes) a level 51 character picks zone 5 on the world map,
	// whose premium group offers its dungeon; the move loads the dungeon (zone 50), and each minute in
	// it counts down, shown by the premium icon's tooltip.
	[Fact]
	public void WorldMap_PremiumDungeon()
	{
		mHost.Server.PremiumTickMs = System.Threading.Timeout.Infinite;
		Enter("dungeon40", "Delver");
		Command("level Delver 51");
		Command("premium Delver 100");
		mHost.Until(() => Me.mLevel == 51 && Me.mPremiumDungeonTime == 100, "level and premium time given");
		mHost.Press<UIInGameMiniMap>("OnClickActiveWorldMap");
		UIMap map = mHost.Press<UIMap>("OnClickActiveWorldMap");
		mHost.Press(map.WorldMapInfo, "OnClickZone", map.WorldMapInfo.transform.Find("5").gameObject);
		UIMapDescription description = map.WorldMapInfo.MapDescription;
		Assert.True(description.Grp_PremiunmButton.activeSelf);
		Assert.False(description.ImpossibleObj_Dungeon_Btn_P.activeSelf);
		mHost.Press(description, "OnClickMoveZone_P");
		InWorld(50);
		UIToolTip tooltip = UIInGame.Instance.Obj_PremiumDungeon.GetComponentInChildren<UIToolTip>(true);
		tooltip.gameObject.SetActive(true);
		Assert.Equal("1시간 40분", tooltip.Lb_TooltipContent2.text);
		Command("step premium 1");
		mHost.Until(() => tooltip.Lb_TooltipContent2.text == "1시간 39분", "a minute less");
		Assert.Equal(99, Me.mPremiumDungeonTime);
	}

	// With no premium time the dungeon move is refused and the zone stays.
	[Fact]
	public void WorldMap_PremiumDungeonRefused()
	{
		Enter("dungeon40b", "Outsider");
		Command("level Outsider 51");
		mHost.Until(() => Me.mLevel == 51, "level given");
		mHost.Press<UIInGameMiniMap>("OnClickActiveWorldMap");
		UIMap map = mHost.Press<UIMap>("OnClickActiveWorldMap");
		mHost.Press(map.WorldMapInfo, "OnClickZone", map.WorldMapInfo.transform.Find("5").gameObject);
		mHost.Press(map.WorldMapInfo.MapDescription, "OnClickMoveZone_P");
		Assert.Contains("던젼 이용시간이 부족합니다.", TestHost.Labels());
		Assert.Equal(1, Global.mZONE_NUMBER);
	}

	// In zone 4 the minimap's channel button opens the list; channel 2 reloads the zone on it, and
	// another change at once is refused (the minute between changes).
	[Fact]
	public void Channel_Change()
	{
		UtilitySetting.DELTA_CHANNEL_CHANGE_T = 0f;
		Enter("chan39", "Channeler");
		ToZone4("Channeler");
		UIInGameMiniMap minimap = mHost.Press<UIInGameMiniMap>("OnClickSelectChannel");
		Assert.True(minimap.Obj_Channel.activeSelf);
		mHost.Press(minimap.ChannelSet[1], "OnClickCurrChannel");
		mHost.Until(() => Global.mCHANNEL_NUMBER == 2, "channel 2");
		InWorld(4);
		Assert.Contains("(" + TestHost.Message(293) + ".2)", TestHost.Labels());
		mHost.Press(UIInGame.Instance.UIMiniMap.ChannelSet[2], "OnClickCurrChannel");
		Assert.Contains(TestHost.Message(544), TestHost.Labels());
		UtilitySetting.DELTA_CHANNEL_CHANGE_T = 0f;
	}

	static int Count(int index)
	{
		return Array.FindAll(Me.mInventoryInfo, i => i.mIndex == index).Length;
	}

	// In zone 4 the scroll button reads the teleport scroll, which takes the first sect's
	// character home to zone 1.
	[Fact]
	public void TeleportScroll_GoesHome()
	{
		Enter("scroll38", "Reader", tribe: "OnClickJUNGPABtn");
		ToZone4("Reader");
		Command("item Reader 1041");
		mHost.Until(() => Count(1041) == 1, "the scroll given");
		mHost.Press<UICommonSkill>("OnClick_COMMONSKILL_3");
		InWorld(1);
		Assert.Equal(0, Count(1041));
	}

	// The scroll is refused in another sect's zone.
	[Fact]
	public void TeleportScroll_RefusedInOtherSectsZone()
	{
		Enter("scroll38b", "Stranger");
		Command("item Stranger 1041");
		mHost.Until(() => Count(1041) == 1, "the scroll given");
		mHost.Press<UICommonSkill>("OnClick_COMMONSKILL_3");
		Assert.Contains("타세력 지역에서는 순간이동 주문서를 사용할 수 없습니다.", TestHost.Labels());
		Assert.Equal(1, Count(1041));
	}

	// Two field rats give 20 experience; the wild boar fells the character, and the death takes a
	// tenth of the level's experience; with no guardian charm the charm revive is refused, and the
	// perfect revive takes the heaven charm, gives the experience back and revives it where it fell.
	[Fact]
	public void Revive_WithCharm()
	{
		mHost.Server.ReviveTickMs = 20;
		mHost.Server.MonsterRespawnMs = 100;
		Enter("charm34", "Charmed");
		Command("item Charmed 1037");
		PlayerActor me = InGameManager.Instance.Players[0];
		InGameManager g = InGameManager.Instance;
		// Fights monster `index` (its kind picked with the target button) until the condition holds.
		Action<int, Func<bool>, string> fight = (index, done, what) => mHost.Until(() =>
		{
			int target = g.TargetForActorObjectSort != 3 ? -1 : g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber);
			if (target < 0 || g.Enemys[target].MonsterInfo.mIndex != index)
				mHost.Press<UIInGame>("Onclick_ChangeTarget");
			else if (!done())
				mHost.Press<UIInGame>("OnClickNormalATTACK");
			return done();
		}, what);
		fight(1, () => Me.mExperience == 20, "two rats' experience");
		fight(2, () => me.AvatarInfo.mLifeInfo[1] == 0, "felled");
		mHost.Until(() => TestHost.Active<UIDeadPopup>() != null && TestHost.Active<UIDeadPopup>().perfectReviveBtnCollider.enabled, "revive open");
		Assert.Equal(10, Me.mExperience);
		Vector3 fell = me.GetCoord1();
		mHost.Press<UIDeadPopup>("OnClick_EXPERT_REVIVE");
		Assert.Contains(TestHost.Message(513), TestHost.Labels());
		mHost.Press<UIDeadPopup>("OnClick_PERFECT_REVIVE");
		mHost.Until(() => me.AvatarInfo.mLifeInfo[1] == 100 && Count(1037) == 0 && Me.mExperience == 20, "revived");
		Assert.NotEqual(Vector3.zero, fell);
		Assert.Equal(fell, me.GetCoord1());
	}

	// The auto panel's outlaw button, then the HUD's outlaw button, each confirmed, turn the
	// outlaw state on and off.
	[Fact]
	public void Outlaw_OnAndOff()
	{
		Enter("outlaw35", "Outlaw");
		mHost.Press<UIAutoCombat>("OnClickCao");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => Me.mOutlawState == 1 && InGameManager.Instance.pvpMode == InGameManager.PVPMODE.CAO, "outlaw");
		mHost.Press<UIInGame>("OnClickOutlaw");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => Me.mOutlawState == 0 && InGameManager.Instance.pvpMode == InGameManager.PVPMODE.PEACE, "peace");
	}

	// In zone 4 the quest panel's action button sets out for the first quest's NPC in zone 1: the
	// avatar asks for that zone, and there walks on to the NPC, whose quest talk opens.
	[Fact]
	public void QuestAutoMove_CrossesZones()
	{
		Enter("quest37", "Seeker", tribe: "OnClickJUNGPABtn");
		ToZone4("Seeker");
		mHost.Press<UIQuestInfo>("OnClickQuestAction");
		Assert.True(Global.mAUTO_MOVE_STATE);
		InWorld(1);
		UIQuestInfo quest = UIInGame.Instance.LeftTopMenu.questInfo;
		mHost.Until(() => quest.SpeechInfoRoot.gameObject.activeSelf, "the quest talk");
		Assert.Equal("Village Elder", quest.NPCNameLabel.text);
		Assert.Equal(1, Global.mZONE_NUMBER);
		Assert.Equal(1, mHost.Server.Accounts["quest37"].Avatars[0].Zone);
	}

	// Zone 1, where the tower keeper (NPC 428) stands a few steps off, for a character of the given level.
	void EnterByTowerKeeper(string id, int level)
	{
		Enter(id, "Climber" + level);
		Command("level Climber" + level + " " + level);
		mHost.Until(() => Me.mLevel == level, "level given");
		InGameManager g = InGameManager.Instance;
		mHost.Until(() => Array.Exists(g.Npcs, n => n.mValidState && n.NpcInfo.mIndex == 428), "the tower keeper in view");
		g.SetPickingTarget(UtilitySetting.ACTIVE_OBJECT_SORT.NPC, Array.Find(g.Npcs, n => n.mValidState && n.NpcInfo.mIndex == 428).gameObject);
		EngineHost.Step();
	}

	// Tapping the tower keeper at level 113 asks, and the yes takes the character into the tower.
	[Fact]
	public void TowerKeeper_TakesIntoTower()
	{
		EnterByTowerKeeper("tower42", 113);
		mHost.Press<UIPopUpCommon>("OnClickOK");
		InWorld(UtilitySetting.ZONE_NUMBER.Z086);
	}

	// Below level 113 the tower keeper refuses with message 570.
	[Fact]
	public void TowerKeeper_RefusesLowLevel()
	{
		EnterByTowerKeeper("tower42b", 1);
		Assert.Contains(TestHost.Message(570), TestHost.Labels());
		Assert.Null(TestHost.Active<UIPopUpCommon>());
	}

	// With the map open, joining another player's party in the zone puts that member's marker on
	// the map where the member stands (the zone's start).
	[Fact]
	public void Map_ShowsPartyMember()
	{
		Enter("map41", "Scout");
		using (Peer mate = new Peer(mHost.Server.Port, "Mate", Me.mTribe[0]))
		{
			mate.Send(39, Peer.I(5), Peer.I(1), Peer.I(1));
			mHost.Until(() => mate.Got("R_PARTY_CREATE_OK", 0, 0), "the other party");
			mHost.Press<UIInGameMiniMap>("OnClickActiveWorldMap");
			mHost.Press<UINonePartyState>("OnClickPartyQuickJoin");
			UIMap map = TestHost.Active<UIMap>();
			int slot = -1;
			mHost.Until(() => (slot = Array.IndexOf(Global.mG_PARTY_INFO.mMemberName, "Mate")) >= 0 && map.partyMemberPointSpr[slot].gameObject.activeSelf, "the member's marker");
			Assert.Equal(new Vector3(-227f, -183f, 0f), map.partyMemberPointSpr[slot].transform.localPosition);
		}
	}

	// The first-run guide walks its five pages with Next and is gone after the last, not to come
	// again; the guide button opens the guide menu; the camera button locks the camera's turn and
	// unlocks it.
	[Fact]
	public void GuideTutorial_AndCameraLock()
	{
		mHost.EnterWorld("guide48", "Learner");
		UIGuideWindow window = TestHost.Active<UIGuideWindow>();
		for (int page = 0; page < 5; page++)
		{
			Assert.True(window.Obj_Guide[page].activeSelf);
			mHost.Press(window, "OnClickNext_GuideTutorial");
		}
		Assert.Null(TestHost.Active<UIGuideWindow>());
		Assert.Equal(1, PlayerPrefs.GetInt("GuideTutoial"));
		UIInGame hud = mHost.Press<UIInGame>("OnClickGuide");
		Assert.True(hud.Guide.gameObject.activeSelf);
		S12_CAMERA_OBJECT camera = InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>();
		mHost.Press(hud, "OnClickCamFixRotBtn");
		Assert.True(camera.IsFixedRotateY);
		Assert.Equal(1, PlayerPrefs.GetInt("CAM_FIX_ENALBE"));
		mHost.Press(hud, "OnClickCamFixRotBtn");
		Assert.False(camera.IsFixedRotateY);
		Assert.Equal(0, PlayerPrefs.GetInt("CAM_FIX_ENALBE"));
	}
}
