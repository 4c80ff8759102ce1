// The quests from a new character of each tribe: the left menu's quest tab,
// its goal button that walks to the quest NPC, the NPC's speech paged to its buttons, the hunt and the
// reward, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class QuestTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	static UIQuestInfo Quest { get { return UIInGame.Instance.LeftTopMenu.questInfo; } }

	// Red potions (item 10) in the bag.
	static int Potions() { return Me.mInventoryInfo.Where(item => item.mIndex == 10).Sum(item => item.mDuplication); }

	// The quest panel's goal button: the avatar walks to the quest's NPC, whose speech opens (pressed
	// again if a blow of the last fight stops the walk).
	void GoToNpc()
	{
		mHost.Until(() =>
		{
			if (!S01_GLOBAL_OBJECT.Instance.mAUTO_MOVE_STATE && !Quest.SpeechInfoRoot.gameObject.activeSelf)
				mHost.Press(Quest, "OnClickQuestAction");
			return Quest.SpeechInfoRoot.gameObject.activeSelf;
		}, "the NPC's speech");
		Assert.Equal("Village Elder", Quest.NPCNameLabel.text);
	}

	// Picks a living field rat with the target button and attacks it until it falls.
	void KillRat()
	{
		InGameManager g = InGameManager.Instance;
		Func<EnemyActor> target = () => g.TargetForActorObjectSort != 3 ? null : g.Enemys[g.GET_OBJECT_CLIENT_INDEX(3, g.TargetForActorObjectIndex, g.TargetForActorObjectUniqNumber)];
		mHost.Until(() =>
		{
			if (target() == null || target().MonsterInfo.mIndex != 1 || target().MonsterInfo.mLifeInfo[1] <= 0)
				mHost.Press<UIInGame>("Onclick_ChangeTarget");
			return target() != null && target().MonsterInfo.mIndex == 1 && target().MonsterInfo.mLifeInfo[1] > 0;
		}, "a living rat picked");
		EnemyActor rat = target();
		mHost.Kill(rat);
	}

	// For each tribe: the first quest is taken at its NPC after its speech, which shows the
	// rewards; five rats are hunted; back at the NPC the completion gives the shown rewards.
	[Theory]
	[InlineData("quest1", "OnClickJUNGPABtn")]
	[InlineData("quest2", "OnclickSAPABtn")]
	[InlineData("quest3", "OnClickMAGYOBtn")]
	public void Quest_AcceptHuntComplete(string id, string tribe)
	{
		mHost.Server.MonsterRespawnMs = 50;
		mHost.EnterWorld(id, "Quester", tribe);
		mHost.Press<UIGuideWindow>("OnClickClose_GuideWindow");
		mHost.Press(UIInGame.Instance.LeftTopMenu.shortCutMenuTabs[0], "OnClickMenuTab");
		Assert.Equal("Rats in the Field", Quest.TitleLabel.text);
		Assert.Equal("Come and see me.", Quest.DescriptionLabel.text);

		GoToNpc();
		Assert.Contains("Rats are eating our grain.", TestHost.Labels());
		Assert.False(Quest.AcceptingBtnObj.gameObject.activeSelf);
		mHost.Press(Quest, "OnClickSetNextPage");
		Assert.True(Quest.AcceptingBtnObj.gameObject.activeSelf);
		// Experience, silver and five red potions.
		Assert.Equal("100", Quest.questReward[0].expValueLabel.text);
		Assert.Equal("500", Quest.questReward[1].silverAmountLabel.text);
		Assert.Equal("5", Quest.questReward[2].itemAmountLabel.text);
		Assert.Subset(TestHost.Labels().ToHashSet(), new[] { "100", "500", "5" }.ToHashSet());
		mHost.Press(Quest, "OnClickQuestAccepting");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(452)) && Me.mQuestInfo[1] == 1, "quest accepted");
		mHost.Press(Quest, "OnClickQuestExit");

		for (int i = 1; i <= 5; i++)
		{
			KillRat();
			mHost.Until(() => Me.mQuestInfo[4] == i, "kill counted");
		}
		Assert.Contains("(5/5)", Quest.DescriptionLabel.text);

		GoToNpc();
		int silver = Me.mInventorySilverMoney, potions = Potions();
		Assert.Contains("Well done. Take this.", TestHost.Labels());
		mHost.Press(Quest, "OnClickSetNextPage");
		Assert.True(Quest.CompleteBtnObj.gameObject.activeSelf);
		mHost.Press(Quest, "OnClickCompleteQuest");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(456)) && Me.mInventorySilverMoney == silver + 500
			&& Potions() == potions + 5, "quest done, its rewards");
		Assert.Equal(1, Me.mQuestInfo[0]);
		Assert.Equal(0, Me.mQuestInfo[1]);
		Assert.Empty(EngineHost.Exceptions);
	}
}
