// The craft jobs: items used from the bag or at an NPC's window to make,
// open or swap things, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CraftTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	static int Count(int item) { return Me.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication); }

	string mName;
	int[] mItems;

	// A new character on character select; the operator gives it the items (index, count) once it is
	// in the world.
	GameServer.Avatar Make(string name, params int[] items)
	{
		mHost.LogIn(name.ToLower(), "pw");
		mHost.Connect();
		mHost.Create(name);
		mName = name;
		mItems = items;
		return Array.Find(mHost.Server.Accounts[name.ToLower()].Avatars, a => a != null);
	}

	// A line on the operator's console, answered ok.
	void Command(string line) { Assert.Equal("ok", mHost.Server.Command(line)); }

	// Into zone 1, where the server's NPCs stand a few steps off, with the items given.
	void Play()
	{
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null && UtilitySetting.isCheckAnimationIdle(), "character standing");
		for (int i = 0; i < mItems.Length; i += 2)
		{
			int item = mItems[i], had = Count(item), count = mItems[i + 1];
			Command("item " + mName + " " + item + " " + count);
			mHost.Until(() => Count(item) == had + count, "item given");
		}
	}

	// Taps the NPC, as the touch on it does.
	void Pick(int index)
	{
		InGameManager g = InGameManager.Instance;
		mHost.Until(() => Array.Exists(g.Npcs, n => n.mValidState && n.NpcInfo.mIndex == index), "NPC in view");
		g.SetPickingTarget(UtilitySetting.ACTIVE_OBJECT_SORT.NPC, Array.Find(g.Npcs, n => n.mValidState && n.NpcInfo.mIndex == index).gameObject);
		EngineHost.Step();
	}

	// The character menu, with the item's details open and its use button pressed.
	void Use(int item)
	{
		if (TestHost.Active<UICharacterPanel>() == null)
			mHost.Press<UIInGame>("OnClickShortCutCharacterMenu");
		mHost.Until(() => TestHost.Active<UICharacterPanel>() != null, "character menu");
		UICharacterPanel panel = TestHost.Active<UICharacterPanel>();
		mHost.Press(panel.Equipment.ItemScrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UIInvenItem>()).First(r => r.GetCurrItemIndex == item), "OnSelectItem");
		mHost.Press(panel.Equipment.equipmentItemInfo, "OnClickBtn_Use");
	}

	// A random box, used from the bag, shows three cards for the three pieces of gear that came
	// into the bag; once all are turned, retry opens the last box.
	[Fact]
	public void Gacha_OpenAndRetry()
	{
		Make("Boxer", 2001, 2);
		Play();
		int items = Me.mInventoryInfo.Count(i => i.mIndex != 0);
		Use(2001);
		mHost.Until(() => TestHost.Active<UIGacha>() != null && TestHost.Active<UIGacha>().Result.AppearItemCount == 3, "three cards down");
		UIGacha gacha = TestHost.Active<UIGacha>();
		Assert.Equal(1, Count(2001));
		Assert.Equal(items + 3, Me.mInventoryInfo.Count(i => i.mIndex != 0));
		Assert.Equal("남은 횟수 : 1", gacha.RemainCount.text);
		Assert.All(gacha.Result.Items, c => Assert.StartsWith("UI_SLOT_ITEM0", c.ItemBg.spriteName));
		mHost.Press(gacha.Result, "AllItemOpen");
		mHost.Until(() => gacha.Btn_Root.activeSelf, "cards turned");
		mHost.Press(gacha, "OnRetryOpenBox");
		mHost.Until(() => Count(2001) == 0 && gacha.Result.AppearItemCount == 3, "second box open");
		Assert.Equal(items + 5, Me.mInventoryInfo.Count(i => i.mIndex != 0));
		Assert.False(gacha.Btn_Retry.activeSelf);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A full bag: the box stays and the bag-full message shows.
	[Fact]
	public void Gacha_BagFull()
	{
		GameServer.Avatar avatar = Make("Fullbag", 2001, 1);
		Play();
		// The bag filled with shoes but for two slots.
		int shoes = avatar.InventorySize - avatar.Inventory.Count(i => i != null) - 2;
		Command("item Fullbag 4001 " + shoes);
		mHost.Until(() => Count(4001) == shoes, "the bag filled");
		Use(2001);
		mHost.Until(() => TestHost.Labels().Contains("행낭이 가득찼습니다."), "bag full");
		Assert.Equal(1, Count(2001));
		Assert.Null(TestHost.Active<UIGacha>());
	}

	// The raid NPC (427) opens the exchange window; ten of the 25 ticket pieces become a ticket.
	[Fact]
	public void Raid_ExchangeTicket()
	{
		Make("Raider", 1513, 25);
		Play();
		Pick(427);
		mHost.Until(() => TestHost.Active<UIItemExchange>() != null, "exchange window");
		UIExchangeItem offer = TestHost.Active<UIItemExchange>().ExchangeItem[0];
		Assert.Equal("Raid Ticket Piece", offer.ArrLbMaterialName[0].text);
		Assert.Equal("조합 가능 개수 : 2", offer.LbExchangeAmount.text);
		mHost.Press(offer, "Onclick_Exchange");
		mHost.Until(() => Count(1514) == 1 && TestHost.Labels().Contains("교환 성공!"), "ticket made");
		Assert.Equal(15, Count(1513));
		Assert.Equal("조합 가능 개수 : 1", offer.LbExchangeAmount.text);
		Assert.Empty(EngineHost.Exceptions);
	}

	// A sect change order naming the character's own sect is refused; the sect change draft opens
	// its recipe window, whose ten iron ores (the kit's five and five more) make the order.
	[Fact]
	public void SectChange_Draft()
	{
		Make("Sectchange", 1402, 1, 1401, 1, 13, 5);
		Play();
		Assert.Equal(2, Me.mTribe[0]);
		Use(1402);
		Assert.Contains("요구 세력이 맞지 않아 사용할 수 없습니다.", TestHost.Labels());
		Assert.Null(TestHost.Active<UIRecipe>());
		Use(1401);
		UIRecipe window = TestHost.Active<UIRecipe>();
		Assert.NotNull(window);
		Assert.Equal("10", window.ArrLbMaterialCount[0].text);
		mHost.Press(window, "OnclickCombine");
		mHost.Until(() => Count(1402) == 2, "order made");
		Assert.Equal(0, Count(13) + Count(1401));
		Assert.Empty(EngineHost.Exceptions);
	}

	// The event NPC (425) opens the event page; the 12sky letters (1 and S) trade for a random box,
	// the basic reward gives the shoes once, and a second try is refused.
	[Fact]
	public void Event_Rewards()
	{
		Make("Eventer", 3001, 1, 3003, 3, 3008, 1);
		Play();
		Pick(425);
		mHost.Until(() => TestHost.Active<UIEventPage>() != null, "event page");
		UIEventPage page = TestHost.Active<UIEventPage>();
		Assert.Equal("교체 가능 횟수 : 1", page.LB_RemainCount[1].text);
		Assert.Equal("교체 가능 횟수 : 1", page.LB_RemainCount[2].text);
		mHost.Press(page, "OnClickReward_02");
		mHost.Until(() => TestHost.Labels().Contains("Random Box을 획득 하였습니다."), "box given");
		Assert.Equal(1, Count(2001));
		Assert.Equal("교체 가능 횟수 : 0", page.LB_RemainCount[1].text);
		Assert.Equal("교체 가능 횟수 : 1", page.LB_RemainCount[2].text);
		Assert.False(page.Img_Btn_Black[0].activeSelf);
		mHost.Press(page, "OnClickReward_01");
		mHost.Until(() => TestHost.Labels().Contains("Black Silk Shoes을 획득 하였습니다."), "shoes given");
		Assert.True(page.Img_Btn_Black[0].activeSelf);
		mHost.Press(page, "OnClickReward_01");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(420)), "refused");
		Assert.Equal(1, Count(4001));
		// Closed, the page stops listening for use results.
		mHost.Press<UITopMenu>("OnClickExitBtn");
		Assert.Null(TestHost.Active<UIEventPage>());
		Assert.Empty(EngineHost.Exceptions);
	}

	// At the costume NPC of the character's sect (207), a costume with attack and one with accuracy,
	// registered as main and material, combine for 2,000 gold into one costume with both options.
	[Fact]
	public void Costume_Combine()
	{
		Make("Tailor");
		Play();
		// The operator gives the costumes with their options (the experience field), and the gold.
		Command("item Tailor 6181 1 100000000");
		Command("item Tailor 6181 1 10000");
		Command("gold Tailor 5000");
		mHost.Until(() => Me.mGoldMoney == 5000 && Count(6181) == 2, "costumes and gold given");
		Pick(207);
		mHost.Until(() => TestHost.Active<UICostumeCombine>() != null, "combine window");
		UICostumeCombine ui = TestHost.Active<UICostumeCombine>();
		mHost.Press(ui, "OnClickCostumeCombineGo");
		Assert.Contains(TestHost.Message(576), TestHost.Labels());
		UIInvenItem[] rows = ui._scrollView.ListView.m_listItem.Select(r => r.m_GameObject.GetComponent<UIInvenItem>()).Where(r => r.GetCurrItemIndex == 6181).ToArray();
		int main = rows[0].GetCurrInvenInventoryInfoIndex, material = rows[1].GetCurrInvenInventoryInfoIndex;
		mHost.Press(rows[0], "OnSelectItem");
		mHost.Press(ui._detailInfoPopup, "OnClickRegisterCostumeMainSlot");
		mHost.Press(rows[1], "OnSelectItem");
		mHost.Press(ui._detailInfoPopup, "OnClickRegisterCostumeMaterialSlot");
		mHost.Press(ui, "OnClickCostumeCombineGo");
		mHost.Until(() => ui._resultCostumeOptionLabels[1].gameObject.activeSelf, "result options");
		Assert.Equal(100010000, Me.mInventoryInfo[main].mExperience);
		Assert.Equal(0, Me.mInventoryInfo[material].mIndex);
		Assert.Equal(3000, Me.mGoldMoney);
		Assert.Equal(TestHost.Message(123), ui._resultCostumeOptionLabels[0].text);
		Assert.Empty(EngineHost.Exceptions);
	}
}
