// The world jobs from a character in zone 1: moving, fighting a monster, dying and
// reviving, auto-hunt and a portal, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CombatTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static PlayerActor Me { get { return InGameManager.Instance.Players[0]; } }

	// The server's object of the one player in the world.
	GameServer.WorldObject MyObject { get { return mHost.Server.Sessions.Find(s => s.Object != null).Object; } }

	// Into zone 1, past the first-run guide.
	void Enter(string id, string name)
	{
		mHost.EnterWorld(id, name);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		mHost.Until(() => !UIController.Instance.IsOpenUI(), "guide closed");
	}

	// Holding the move pad runs the avatar forward; let go, it stops, and the server keeps where.
	[Fact]
	public void Move_RunsAndServerKeepsPosition()
	{
		Enter("move22", "Mover");
		// The engine has no touch: the pad is held straight up, as its finger would hold it.
		MoveController pad = UIInGame.Instance.MoveControl;
		for (int i = 0; i < 60; i++)
		{
			pad.mMOVE_TOUCH_STATE = true;
			pad.mMOVE_TOUCH_ANGLE = 90f;
			EngineHost.Step();
		}
		pad.OnReleasedMoveTouch();
		Assert.True(Me.GetCoord1().z > 5f, "ran forward");
		mHost.Until(() => Me.AvatarInfo.mG_ACTION_INFO.mIndex == 2 && MyObject.Action == 2, "stopped, and the server told");
		Assert.Equal(Me.GetCoord1().z, MyObject.Z, 2);
	}

	// Picks monster `index` (MONSTER_INFO) with the target button, as often as it takes.
	EnemyActor Target(int index)
	{
		mHost.Until(() => Array.FindAll(InGameManager.Instance.Enemys, e => e.mValidState).Length == 2, "monsters in view");
		InGameManager g = InGameManager.Instance;
		for (int i = 0; i < 4 && (g.TargetForActorObjectSort != 3 || g.Enemys[g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber)].MonsterInfo.mIndex != index); i++)
			mHost.Press<UIInGame>("Onclick_ChangeTarget");
		return g.Enemys[g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber)];
	}

	// Presses attack until the condition holds.
	void AttackUntil(Func<bool> done, string what)
	{
		mHost.Until(() => { if (!done()) mHost.Press<UIInGame>("OnClickNormalATTACK"); return done(); }, what);
	}

	// The target button picks the field rat; attacks take its life (its bar shows it) until
	// it dies, and its experience shows.
	[Fact]
	public void Attack_KillsMonster_GivesExperience()
	{
		Enter("atk25", "Fighter");
		EnemyActor rat = Target(1);
		Assert.Contains("Field Rat", TestHost.Labels());
		AttackUntil(() => rat.MonsterInfo.mLifeInfo[1] < 50, "rat hurt");
		Assert.Contains(rat.MonsterInfo.mLifeInfo[1] + "/50", TestHost.Labels());
		AttackUntil(() => rat.MonsterInfo.mLifeInfo[1] == 0, "rat dead");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mExperience == 10, "experience");
		Assert.Equal(7, rat.MonsterInfo.mG_ACTION_INFO.mIndex);
		Assert.Contains("10.00%", TestHost.Labels());
	}

	// The wild boar strikes back harder than the avatar hits; the avatar falls, the dead popup
	// counts down, and the normal revive brings it back at full life.
	[Fact]
	public void Die_ThenRevive()
	{
		mHost.Server.ReviveTickMs = 20;
		Enter("dead34", "Faller");
		Target(2);
		AttackUntil(() => Me.AvatarInfo.mLifeInfo[1] == 0, "avatar dead");
		mHost.Until(() => TestHost.Active<UIDeadPopup>() != null && TestHost.Active<UIDeadPopup>().normalReviveBtnCollider.enabled, "revive open");
		Assert.Equal(33, Me.AvatarInfo.mG_ACTION_INFO.mIndex);
		mHost.Press<UIDeadPopup>("OnClick_NORMAL_REVIVE");
		mHost.Until(() => Me.AvatarInfo.mLifeInfo[1] == 100 && Me.AvatarInfo.mG_ACTION_INFO.mIndex == 2, "revived");
		Assert.Null(TestHost.Active<UIDeadPopup>());
		Assert.Equal(Vector3.zero, Me.GetCoord1());
	}

	// Auto-hunt on picks a monster and fights it with no more presses; off stops it.
	[Fact]
	public void AutoHunt_FightsAlone_ThenStops()
	{
		Enter("auto31", "Hunter");
		mHost.Until(() => Array.FindAll(InGameManager.Instance.Enemys, e => e.mValidState).Length == 2, "monsters in view");
		mHost.Press<UIInGame>("OnClickAutoCombat");
		Assert.True(InGameManager.Instance.mAUTO_COMBAT_STATE);
		mHost.Until(() => Array.Exists(InGameManager.Instance.Enemys, e => e.mValidState && e.MonsterInfo.mLifeInfo[1] < e.MonsterInfo.mLifeInfo[0]), "a monster hurt");
		mHost.Press<UIInGame>("OnClickAutoCombat");
		Assert.False(InGameManager.Instance.mAUTO_COMBAT_STATE);
		Assert.Equal(0, PlayerPrefs.GetInt("IsAutoState"));
	}

	// The region skill, learned on the skill tab, is listed for the auto-hunt's area slot and picked
	// there; the hunt then casts it (it hits both monsters), and loots the rat's potion with the loot
	// switches as they start.
	[Fact]
	public void AutoHunt_PickedSkillAndLoot()
	{
		Enter("auto131", "Picker");
		G_AVATAR_INFO me = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];
		int skill = S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(me.mTribe[0], me.mWeapon), potions = Array.FindAll(me.mInventoryInfo, i => i.mIndex == 10).Sum(i => i.mDuplication);
		mHost.Press<UIInGame>("OnClickShortCutCharacterMenu");
		UICharacterPanel panel = mHost.Press<UICharacterPanel>("OnClickSkillMenu");
		mHost.Press(panel.Skill, "OnClick_ATTACK_Skill");
		mHost.Press(panel.Skill.SkillScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UISkillItem_New>()).Single(r => r.CurrSkillIndex == skill), "OnClickLearnCurrSelectSkill");
		mHost.Until(() => UtilitySetting.GetCurrSkillLv(skill) == 1, "skill learned");
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");

		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenSystemOptionPage");
		mHost.Press<UIOption>("OnClickAutoHuntingOptionSetting");
		AutoHuntingOptionSetting hunt = mHost.Press<AutoHuntingOptionSetting>("OnClickMultiTargetSkillSet");
		UISkillItem_New row = Assert.Single(hunt.UiOptionSkillList.ScrollView.ListView.m_listItem).m_GameObject.GetComponent<UISkillItem_New>();
		Assert.Equal(S03_DATA_OBJECT.Instance.GET_NAME_WITH_SKILL_DATA(skill), row.SkillName.text);
		mHost.Press(row, "OnClickRegistrationSelectedSkillItem");
		mHost.Until(() => me.mAutoHuntInfo[(me.mWeapon - 1) * 2 + 1] == skill, "area skill set");
		mHost.Press(UIInGame.Instance.Mainmenu, "SetMenuClose");

		mHost.Press<UIInGame>("OnClickAutoCombat");
		mHost.Until(() => Array.TrueForAll(Array.FindAll(InGameManager.Instance.Enemys, e => e.mValidState), e => e.MonsterInfo.mLifeInfo[1] < e.MonsterInfo.mLifeInfo[0]), "both monsters hit by the hunt's area skill");
		mHost.Until(() => Array.FindAll(me.mInventoryInfo, i => i.mIndex == 10).Sum(i => i.mDuplication) == potions + 1, "the rat's potion looted");
		Assert.Empty(EngineHost.Exceptions);
	}

	// Running into zone 1's portal (Z001_PORTAL, to zone 2) loads zone 2.
	[Fact]
	public void Portal_LoadsNextZone()
	{
		Enter("portal36", "Walker");
		MoveController pad = UIInGame.Instance.MoveControl;
		for (int i = 0; i < 400 && S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 1; i++)
		{
			pad.mMOVE_TOUCH_STATE = true;
			pad.mMOVE_TOUCH_ANGLE = 45f;
			EngineHost.Step();
		}
		pad.OnReleasedMoveTouch();
		// Zone 1's HUD shows its name, Green Meadow, until zone 2's scene replaces it.
		mHost.Until(() => TestHost.Labels().Contains("East Village"), "zone 2's HUD");
		Assert.Equal(2, S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER);
		Assert.True(InGameManager.Instance.Players[0].mValidState);
	}

	// The first tribe's region skill (the third attack of its weapon, which InGameManager casts
	// around the avatar), learned and put on the first hotkey, is pressed with the field rat in reach:
	// the server's hits take the life of the rat and of the boar beside it.
	[Fact]
	public void Skill_HitsMonster()
	{
		mHost.EnterWorld("skill26", "Caster", "OnClickJUNGPABtn");
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		int skill = S03_DATA_OBJECT.Instance.GetAttack03SkillIndex(1, Me.AvatarInfo.mWeapon);
		S02_NETWORK_OBJECT.Instance.T_USE_SKILL_POINT(1, skill);
		mHost.Until(() => UtilitySetting.GetCurrSkillLv(skill) == 1, "skill learned");
		UISkillHotBtn button = UIInGame.Instance.UISkillBtns.SkillHotBtn[0];
		bool sent = false;
		mHost.Until(() => sent || (sent = S02_NETWORK_OBJECT.Instance.T_SET_SKILL_HOTKEY(1, skill)), "hotkey sent once the learning is done");
		mHost.Until(() => button.currSkillIndex == skill, "skill on the hotkey button");
		EnemyActor rat = Target(1);
		mHost.Until(() => { if (rat.MonsterInfo.mLifeInfo[1] == 50) mHost.Press(button, "OnClickSkillBtnAction"); return rat.MonsterInfo.mLifeInfo[1] < 50; }, "rat hit by the skill");
		EnemyActor boar = Array.Find(InGameManager.Instance.Enemys, e => e.mValidState && e.MonsterInfo.mIndex == 2);
		mHost.Until(() => boar.MonsterInfo.mLifeInfo[1] < boar.MonsterInfo.mLifeInfo[0], "the boar hit by the same cast");
		mHost.Until(() => MyObject.Avatar.Mana < 100 && UIInGame.Instance.UICharacterInfo.LBMp.text == MyObject.Avatar.Mana + "/100", "the casts' mana taken");
		Assert.Equal(0, (100 - MyObject.Avatar.Mana) % S03_DATA_OBJECT.Instance.GetManaSize(skill, 1));
	}
}
