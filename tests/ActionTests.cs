// The zone's actions beside plain fighting: picking up drops, targets,
// others appearing and going, level-up, buffs, run, jumps and emotes, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ActionTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static PlayerActor Me { get { return InGameManager.Instance.Players[0]; } }

	static G_AVATAR_INFO MyInfo { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	// The server's character of the one player in the world.
	GameServer.Avatar MyAvatar { get { return mHost.Server.Sessions.Find(s => s.Object != null).Object.Avatar; } }

	static int Count(int item) { return MyInfo.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication); }

	static EnemyActor Targeted
	{
		get
		{
			InGameManager g = InGameManager.Instance;
			return g.TargetForActorObjectSort == 3 ? g.Enemys[g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber)] : null;
		}
	}

	// Into zone 1, past the first-run guide, with the two monsters in view.
	void Enter(string id, string name, string tribe = "OnclickSAPABtn")
	{
		mHost.EnterWorld(id, name, tribe);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		mHost.Until(() => !UIController.Instance.IsOpenUI(), "guide closed");
		mHost.Until(() => InGameManager.Instance.Enemys.Count(e => e.mValidState) == 2, "monsters in view");
	}

	// Picks monster `index` (MONSTER_INFO) with the target button, as often as it takes.
	EnemyActor Target(int index)
	{
		for (int i = 0; i < 4 && (Targeted == null || Targeted.MonsterInfo.mIndex != index); i++)
			mHost.Press<UIInGame>("Onclick_ChangeTarget");
		return Targeted;
	}

	// The field rat, killed, drops its red potion (10); with nothing picked the avatar takes it
	// at once. Five potions laid down lie as five and wait: nothing picked, the avatar leaves them; once
	// they lie free, with the boar picked, they stay until the pick-up button takes all five back.
	[Fact]
	public void PickUp_DropAndButton()
	{
		mHost.Server.DropWaitMs = 500;
		Enter("pick32", "Picker");
		EnemyActor rat = Target(1);
		mHost.Kill(rat);
		mHost.Until(() => Count(10) == 11, "the rat's drop picked up");
		mHost.Until(() => TestHost.Labels().Contains(UtilitySetting.GetItemMsg(10, 1)), "the reply's message");
		mHost.Until(() => !InGameManager.Instance.Items.Any(i => i.mValidState), "the item gone from the ground");

		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(Array.FindIndex(MyInfo.mInventoryInfo, i => i.mIndex == 10), 5);
		mHost.Until(() => InGameManager.Instance.Items.Any(i => i.mValidState), "potions on the ground");
		ItemActor lying = InGameManager.Instance.Items.First(i => i.mValidState);
		Assert.Equal(5, lying.ItemInfo.mITEM_FACTOR.mDuplication);
		for (int i = 0; i < 30; i++) EngineHost.Step();
		Assert.Equal(6, Count(10));
		Target(2);
		mHost.Until(() => lying.CHECK_PICK_POSSIBLE(), "lying free");
		Assert.Equal(6, Count(10));
		mHost.Press<UIInGame>("OnClickItemPickUp");
		mHost.Until(() => Count(10) == 11, "picked up by the button");
		mHost.Until(() => !InGameManager.Instance.Items.Any(i => i.mValidState), "the item gone from the ground");
	}

	// A tap on the boar picks it (its panel shows), the target button moves to the rat, the
	// panel's release lets it go.
	[Fact]
	public void Target_SelectCycleRelease()
	{
		Enter("target30", "Chooser");
		InGameManager g = InGameManager.Instance;
		g.SetPickingTarget(3, g.Enemys.First(e => e.mValidState && e.MonsterInfo.mIndex == 2).gameObject);
		EngineHost.Step();
		Assert.Equal(2, Targeted.MonsterInfo.mIndex);
		Assert.Contains("Wild Boar", TestHost.Labels());
		mHost.Press<UIInGame>("Onclick_ChangeTarget");
		Assert.Equal(1, Targeted.MonsterInfo.mIndex);
		Assert.Contains("Field Rat", TestHost.Labels());
		mHost.Press<UIInGameActorInfo>("OnClickReleaseAttackTarget");
		Assert.Equal(0, g.TargetForActorObjectSort);
		Assert.DoesNotContain("Field Rat", TestHost.Labels());
	}

	// Learns a skill with a skill point, as the skill window's learn button sends.
	void Learn(int skill)
	{
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_USE_SKILL_POINT(1, skill)), "sent once the last is done");
		mHost.Until(() => UtilitySetting.GetCurrSkillLv(skill) == 1, "skill " + skill + " learned");
	}

	// Presses a button until the avatar's buff row is raised.
	void Cast(string button, int row)
	{
		mHost.Until(() => { if (Me.AvatarInfo.mSkillBuffInfo[row, 0] == 0) mHost.Press<UIInGame>(button); return Me.AvatarInfo.mSkillBuffInfo[row, 0] > 0; }, button + " buff");
	}

	// Unlearned, the buff button is refused. Learned (with the points of level 3), the buff, high
	// buff and charging buttons each raise their buff row (attack, critical, charging damage) and show
	// its icon, until its time ends; each took its skill's mana. Short of the mana, a cast is refused.
	[Fact]
	public void Buffs_ShowThenEnd()
	{
		mHost.Server.BuffSecondMs = 100;
		Enter("buff27", "Buffer");
		mHost.Press<UIInGame>("OnClickBuffSkill");
		Assert.Contains(TestHost.Labels(), l => l.Contains("습득하지 않은 무공은 사용할 수 없습니다."));
		mHost.Server.Command("level Buffer 3");
		mHost.Until(() => MyInfo.mSkillPoint == 3, "the points of level 3");
		// This tribe's (2) weapon buff with its weapon (2) is skill 30, its charging skill 25.
		Learn(30);
		Learn(83);
		Learn(25);
		Cast("OnClickBuffSkill", 1);
		Cast("OnClick_HighclassBuffSkill", 7);
		Cast("OnClickChargingSKill", 0);
		Assert.Equal(new[] { 5, 5, 10 }, new[] { Me.AvatarInfo.mSkillBuffInfo[1, 0], Me.AvatarInfo.mSkillBuffInfo[7, 0], Me.AvatarInfo.mSkillBuffInfo[0, 0] });
		UIInGameCharacterInfo info = UIInGame.Instance.UICharacterInfo;
		Assert.Equal(3, info.buffSkillIConSpr.Count(s => s.gameObject.activeSelf));
		int mana = 100 - new[] { 30, 83, 25 }.Sum(s => S03_DATA_OBJECT.Instance.GetManaSize(s, 1));
		mHost.Until(() => info.LBMp.text == mana + "/100", "the mana taken");
		mHost.Until(() => info.buffSkillIConSpr.All(s => !s.gameObject.activeSelf), "buffs over");
		Assert.Equal(0, Me.AvatarInfo.mSkillBuffInfo[1, 0]);

		string refused = "공력이 부족하여 시전할 수 없습니다.";
		mHost.Until(() => { if (!TestHost.Labels().Contains(refused)) mHost.Press<UIInGame>("OnClickChargingSKill"); return TestHost.Labels().Contains(refused); }, "charged until refused");
		Assert.True(Me.AvatarInfo.mManaInfo[1] < S03_DATA_OBJECT.Instance.GetManaSize(25, 1));
		Assert.Equal(Me.AvatarInfo.mManaInfo[1], MyAvatar.Mana);
	}

	// Another player comes into the zone and shows; gone, it goes. The rat, killed, lies a while,
	// goes, and a new one comes in its place.
	[Fact]
	public void Others_AppearAndVanish()
	{
		mHost.Server.MonsterRespawnMs = 100;
		Enter("seen23", "Watcher");
		Func<bool> visitor = () => InGameManager.Instance.Players.Any(p => p.mValidState && p.AvatarInfo.mAvatarName == "Visitor");
		using (new Peer(mHost.Server.Port, "Visitor", MyInfo.mTribe[0]))
			mHost.Until(visitor, "the visitor in view");
		mHost.Until(() => !visitor(), "the visitor gone");

		EnemyActor rat = Target(1);
		int unique = rat.UniqueNumber;
		mHost.Kill(rat);
		mHost.Until(() => InGameManager.Instance.Enemys.Any(e => e.mValidState && e.MonsterInfo.mIndex == 1 && e.UniqueNumber != unique && e.MonsterInfo.mLifeInfo[1] == 50), "a new rat");
		Assert.DoesNotContain(InGameManager.Instance.Enemys, e => e.mValidState && e.UniqueNumber == unique);
	}

	// Ten field rats' 10 experience each raise the avatar to level 2 (LEVEL_INFO: 100); the panel
	// shows the level and the bar 0 of level 2's 400. The operator's level 12, past the tenth, comes
	// level by level: the bar reads 0 of level 12's need, and each level gave 5 stat points and its
	// skill point.
	[Fact]
	public void LevelUp_WhenExperiencePassesTheNeed()
	{
		mHost.Server.MonsterRespawnMs = 100;
		Enter("level25", "Climber");
		for (int kill = 0; kill < 10; kill++)
		{
			EnemyActor rat = null;
			mHost.Until(() => (rat = Target(1)) != null && rat.MonsterInfo.mIndex == 1 && rat.MonsterInfo.mLifeInfo[1] > 0, "a rat picked");
			mHost.Kill(rat);
		}
		mHost.Until(() => MyInfo.mLevel == 2 && UIInGame.Instance.UIExp.ExpLabel.text == "0.00%", "level 2");
		Assert.Equal(2, Me.AvatarInfo.mLevel);
		Assert.Equal(2, MyAvatar.Level);
		Assert.Equal(2 + UtilitySetting.GetAvatarLevelDesc(2), UIInGame.Instance.UICharacterInfo.LBCharLevel.text);

		Assert.Equal("ok", mHost.Server.Command("level Climber 12"));
		mHost.Until(() => MyInfo.mLevel == 12 && MyInfo.mStatPoint == 60 && MyInfo.mSkillPoint == 12, "level 12 and its points");
		mHost.Until(() => UIInGame.Instance.UIExp.ExpLabel.text == "0.00%", "the bar of level 12");
		Assert.Equal(12 + UtilitySetting.GetAvatarLevelDesc(12), UIInGame.Instance.UICharacterInfo.LBCharLevel.text);
	}

	// The server's object of the one player in the world.
	GameServer.WorldObject MyObject { get { return mHost.Server.Sessions.Find(s => s.Object != null).Object; } }

	// Presses a button until the server holds the avatar in that action.
	void Act(Component button, string method, int action)
	{
		mHost.Until(() => { if (MyObject.Action != action) mHost.Press(button, method); return MyObject.Action == action; }, method + " seen by the server");
	}

	// The run button (the second common skill, the tribe's run) turns fast run on and keeps the
	// choice for the next zone; the pad then runs (action 50) faster than a walk (5); a second press
	// turns it off.
	[Fact]
	public void Run_Toggle()
	{
		Enter("run24", "Runner");
		mHost.Press(UIInGame.Instance.UICommonSKills, "OnClick_COMMONSKILL_1");
		Assert.True(InGameManager.Instance.mFAST_RUN_STATE);
		Assert.Equal(1, PlayerPrefs.GetInt("IsRunState"));
		MoveController pad = UIInGame.Instance.MoveControl;
		mHost.Until(() => { pad.mMOVE_TOUCH_STATE = true; pad.mMOVE_TOUCH_ANGLE = 90f; return MyObject.Action == 50; }, "running");
		Assert.Equal(8f, Me.AvatarInfo.mG_ACTION_INFO.mSpeed, 3);
		pad.OnReleasedMoveTouch();
		mHost.Press(UIInGame.Instance.UICommonSKills, "OnClick_COMMONSKILL_1");
		Assert.False(InGameManager.Instance.mFAST_RUN_STATE);
		Assert.Equal(0, PlayerPrefs.GetInt("IsRunState"));
	}

	// The short jump leaps in place (97); the long jump, the tribe's jump skill, leaps on.
	[Fact]
	public void Jumps()
	{
		Enter("jump28", "Jumper");
		Act(UIInGame.Instance, "OnClickSJump", 97);
		Act(UIInGame.Instance, "OnClickLJump", 51);
	}

	// Greet, charge sign, cheer, drink, sit and stand each play for all to see; the avatar then
	// holds its pose (greet, charge sign, cheer, sitting) or goes back to its stance or to standing.
	[Fact]
	public void Emotes()
	{
		Enter("emote29", "Greeter");
		foreach (var e in new[] { ("OnClickEmotionGreet", 48, 49), ("OnClickEmotionChargeSign", 58, 59), ("OnClickEmotionCheer", 34, 35), ("OnClickEmotionDrink", 46, 2 + MyInfo.mWeapon), ("OnClickEmotionSitDown", 42, 43), ("OnClickEmotionSitDown", 44, 2) })
		{
			Act(UIInGame.Instance, e.Item1, e.Item2);
			mHost.Until(() => Me.AvatarInfo.mG_ACTION_INFO.mIndex == e.Item3, e.Item1 + " pose held");
		}
	}

	// With the Life Elixir (23) on the life hotkey and its panel's auto ratio at 90%, the boar's
	// blows bring life under 90% and a potion is drunk with no press.
	[Fact]
	public void AutoPotion_AtThreshold()
	{
		Enter("autopot33", "Drinker");
		UIItemHotBtn button = UIInGame.Instance.UIUseItem.ItemHotkeyBtns[0];
		mHost.Press(button, "OnPressedButton");
		mHost.Until(() => button.PotionOption.gameObject.activeSelf, "potion panel open");
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY(1, 23)), "hotkey sent");
		mHost.Until(() => button.ItemCntLabel.text == "10", "potion on the button");
		button.PotionOption.Slider_AutoGuage.value = 0.9f;
		mHost.Press(button.PotionOption, "OnValueChange_Gauge");
		mHost.Press(button.PotionOption, "Onclick_Close");
		mHost.Until(() => MyInfo.mAutoRecoveryLifeRatio == 90, "ratio saved");
		Target(2);
		mHost.Until(() => { if (Count(23) == 10) mHost.Press<UIInGame>("OnClickNormalATTACK"); return Count(23) < 10 && Me.isCoolTime; }, "a potion drunk, both replies in");
		Assert.Equal(Count(23).ToString(), button.ItemCntLabel.text);
	}
}
