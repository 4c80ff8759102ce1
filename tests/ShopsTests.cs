// Shops, gold, market and trade, from a character in the zone through the menus the
// buttons open, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ShopsTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	// Into the zone, then the shop shortcut: the shop's title page, with the server's lists in.
	void OpenShop(string name)
	{
		mHost.EnterWorld(name.ToLower(), name);
		mHost.Press<UIInGame>("OnClickShortCutShopMenu");
		mHost.Until(() => TestHost.Active<UIShop>() != null && TestHost.Active<UIShop>().ListGoldShopItem.Count > 0, "shop lists");
	}

	// A line on the operator's console, answered ok.
	void Command(string line) { Assert.Equal("ok", mHost.Server.Command(line)); }

	void OpenSilverShop(string name)
	{
		OpenShop(name);
		mHost.Press<UIShop>("OnClickSilverShop");
	}

	// The market NPC opens the market on its buy tab, which searches at once.
	void OpenMarket()
	{
		UIInGame.Instance.Mainmenu.OpenMarketPage(MARKET_OPENTYPE.NPC);
		mHost.Until(() => TestHost.Labels().Contains("검색 완료"), "search result");
	}

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	static UIShopSilverItem[] ShopRows() { return UnityEngine.Object.FindObjectsOfType<UIShopSilverItem>(); }

	// The shop shortcut opens the shop; the silver shop's potion tab lists the potions on sale, its
	// armour tab the sect's robes, its Etc tab the enhance and jade stones.
	[Fact]
	public void SilverShop_Browse()
	{
		OpenSilverShop("Shopbrowse");
		mHost.Press<UIShop>("OnClickShopPotion");
		Assert.Contains(TestHost.Labels(), t => t.StartsWith("Red Potion"));
		Assert.Contains(TestHost.Labels(), t => t.StartsWith("Blue Potion"));
		Assert.Equal(2, ShopRows().Length);
		mHost.Press<UIShop>("OnClickShopWeapon");
		Assert.Equal(new[] { "Padded Robe", "Quilted Robe", "Silk Robe" }, ShopRows().Select(r => r.LBName.text.Split('(')[0]).OrderBy(n => n));
		mHost.Press<UIShop>("OnClickShopEtc");
		Assert.Contains(ShopRows(), r => r.LBName.text.StartsWith("Enhance Stone"));
		Assert.Contains(ShopRows(), r => r.LBName.text.StartsWith("Jade Stone"));
	}

	// A potion's row opens the buy popup; buying takes its price in silver and puts it in the bag.
	[Fact]
	public void SilverShop_Buy()
	{
		OpenSilverShop("Shopbuy");
		mHost.Press<UIShop>("OnClickShopPotion");
		int silver = Me.mInventorySilverMoney, potions = Count(10);
		mHost.Press(ShopRows().First(r => r.LBName.text.StartsWith("Red Potion")), "OnClickShopItem");
		mHost.Press<UIShopSilverBuyPopup>("Onclick_BuyButton");
		mHost.Until(() => Me.mInventorySilverMoney == silver - 20, "silver paid");
		mHost.Until(() => Count(10) == potions + 1, "potion in the bag");
		mHost.Until(() => TestHost.Labels().Contains("아이템 구매 성공!"), "the reply's message");
		Assert.Null(TestHost.Active<UIShopSilverBuyPopup>());
	}

	// With too little silver: once it is spent on weapons, the buy popup shows the lack of money
	// and the server refuses the purchase.
	[Fact]
	public void SilverShop_NotEnoughSilver()
	{
		OpenSilverShop("Shoppoor");
		mHost.Press<UIShop>("OnClickShopEquipment");
		UIShopSilverItem weapon = ShopRows().Single();
		Assert.Equal("100", weapon.LBCost.text);
		while (Me.mInventorySilverMoney >= 100)
		{
			int silver = Me.mInventorySilverMoney;
			mHost.Press(weapon, "OnClickShopItem");
			mHost.Press<UIShopSilverBuyPopup>("Onclick_BuyButton");
			mHost.Until(() => TestHost.Active<UIShopSilverBuyPopup>() == null, "bought");
			Assert.Equal(silver - 100, Me.mInventorySilverMoney);
		}
		mHost.Press(weapon, "OnClickShopItem");
		UIShopSilverBuyPopup popup = mHost.Press<UIShopSilverBuyPopup>("Onclick_BuyButton");
		Assert.True(popup.ObjLackMoney.activeSelf);
		mHost.Until(() => TestHost.Labels().Contains("아이템 구매에 실패하였습니다. 잠시 후 다시 시도 해주세요."), "refusal");
	}

	// With the sell panel open, a bag item (the recipe) is marked and sold to the shop for its price.
	[Fact]
	public void SellItem()
	{
		mHost.EnterWorld("shopsell", "Shopsell");
		int silver = Me.mInventorySilverMoney;
		mHost.Press<UIInGame>("OnClickShortCutCharacterMenu");
		UIEquiment_new equipment = mHost.Press<UIEquiment_new>("OnClickSellButton");
		mHost.Press(equipment.GetComponentsInChildren<UIInvenItem>().First(r => r.GetCurrItemIndex == 14), "OnSelectItem");
		mHost.Press<UIItemThrowAway>("OnClickSellItem");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(394)), "sold");
		Assert.Equal(silver + 5, Me.mInventorySilverMoney);
		Assert.Equal(0, Count(14));
	}

	// The gold shop opens on the pay tab (gold for money); the package tab lists the packages.
	[Fact]
	public void GoldShop_Browse()
	{
		OpenShop("Goldbrowse");
		mHost.Press<UIShop>("OnClickGoldShop");
		Assert.Contains("Gold 400", TestHost.Labels());
		mHost.Press<UIShop_Gold>("Onclick_Tab_Package");
		Assert.Contains("Red Potion x10", TestHost.Labels());
		Assert.DoesNotContain("Gold 400", TestHost.Labels());
	}

	// A package's row opens the buy popup; buying takes its gold and puts the potions in the bag.
	// The operator gives the gold (a purchase the billing stand-in never makes).
	[Fact]
	public void GoldShop_Buy()
	{
		OpenShop("Goldbuy");
		Command("gold Goldbuy 5");
		mHost.Until(() => Me.mGoldMoney == 5, "gold given");
		mHost.Press<UIShop>("OnClickGoldShop");
		mHost.Press<UIShop_Gold>("Onclick_Tab_Package");
		int potions = Count(10);
		mHost.Press(UnityEngine.Object.FindObjectsOfType<UIShopItem>().First(r => r.Lb_ItemName.text == "Red Potion x10"), "Onclick_ShopItem");
		mHost.Press<UIShopGoldBuyPopup>("Onclick_Buy");
		mHost.Until(() => Me.mGoldMoney == 3, "gold paid");
		mHost.Until(() => Count(10) == potions + 10, "potions in the bag");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(381)), "the reply's message");
	}

	// A gold product asks for confirmation, and the store's answer (the billing stand-in never
	// takes a payment) ends in the failure popup; no gold is added. The store's other products on the
	// pay tab go the same way: the daily-gold pass, unpaid, gives no days of gold.
	[Fact]
	public void GoldShop_BuyGoldWithMoney_Unpaid()
	{
		OpenShop("Goldpay");
		mHost.Press<UIShop>("OnClickGoldShop");
		mHost.Press(UnityEngine.Object.FindObjectsOfType<UIShopItem>().First(r => r.Lb_ItemName.text == "Gold 400"), "Onclick_ShopItem");
		mHost.Press<UIShopGoldBuyPopup>("Onclick_Buy");
		Assert.Contains(TestHost.Labels(), t => t.Contains("금화 400개를 4,000원에"));
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => TestHost.Labels().Contains(" 지급 승인 거부로 인한 구매 실패 "), "failure popup");
		Assert.Equal(0, Me.mGoldMoney);
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Press(UnityEngine.Object.FindObjectsOfType<UIShopItem>().First(r => r.Lb_ItemName.text == "Daily Gold Pass"), "Onclick_ShopItem");
		mHost.Press<UIShopGoldBuyPopup>("Onclick_Buy");
		Assert.Contains(TestHost.Labels(), t => t.Contains("금화 정액권(20일)을 11,000원에"));
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => TestHost.Labels().Contains(" 지급 승인 거부로 인한 구매 실패 "), "failure popup");
		Assert.Equal(0, Me.mDayGoldBuyDate);
	}

	// The event shop lists the server's event stock; a row opens the buy popup and buying takes
	// its gold; the last one bought, the row shows no stock left at once. Bought again before the next
	// stock poll, the server finds it sold out; after the poll (every 3 s) the row refuses at once.
	[Fact]
	public void EventShop_Buy_SoldOut()
	{
		OpenShop("Eventbuy");
		Command("gold Eventbuy 5");
		mHost.Until(() => Me.mGoldMoney == 5, "gold given");
		int ore = Count(13);
		mHost.Press<UIShop>("OnClickEventShop");
		UIShopItem row = UnityEngine.Object.FindObjectsOfType<UIShopItem>().First(r => r.Lb_ItemName.text == "Iron Ore x3");
		Assert.Equal("남은수량 : 1", row.Lb_RemainCount.text);
		mHost.Press(row, "Onclick_ShopItem");
		mHost.Press<UIShopGoldBuyPopup>("Onclick_Buy");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(381)), "bought");
		// The row counts down with the purchase's reply, before the next stock poll.
		Assert.False(row.Lb_RemainCount.gameObject.activeSelf);
		mHost.Until(() => Me.mGoldMoney == 4, "gold paid");
		mHost.Until(() => Count(13) == ore + 3, "ore in the bag");
		mHost.Press(row, "Onclick_ShopItem");
		mHost.Press<UIShopGoldBuyPopup>("Onclick_Buy");
		mHost.Until(() => TestHost.Labels().Contains("이미 품절된 상품입니다."), "sold out at the server");
		mHost.Until(() => TestHost.Active<UIShop>().ListEventShopItem.Exists(i => i.mItemIndex == 13 && i.mRemainNum == 0), "the stock poll");
		mHost.Press(row, "Onclick_ShopItem");
		Assert.Contains("재고가 부족하여 구매할 수 없습니다.", TestHost.Labels());
		Assert.Equal(4, Me.mGoldMoney);
	}

	// The odds button shows the odds page in a web view.
	[Fact]
	public void ShopOdds_WebView()
	{
		OpenShop("Shopodds");
		mHost.Press<UIShop>("OnClickProbabilityInfo");
		Assert.Equal("https://community.example/board/5633", TestHost.Active<WebViewObject>().url);
		Assert.True(TestHost.Active<WebViewObject>().visibility);
	}

	// The market NPC opens the market; another player lists five potions, then a robe. The
	// filter starts on the character's tribe (a Sapa's weapons); the armour search (its first sub
	// class, the robe's kind) lists the robe alone, and its purchase popup buys it for its silver.
	[Fact]
	public void Market_SearchAndBuy()
	{
		mHost.EnterWorld("market", "Marketbuy");
		// Another new player of the tribe (its kit in the slots of the client's) lists them.
		using Peer peer = new Peer(mHost.Server.Port, "Someone", Me.mTribe[0]);
		peer.Send(50, Peer.I(0), Peer.I(5), Peer.I(0), Peer.I(60));
		peer.Send(50, Peer.I(Array.FindIndex(Me.mInventoryInfo, i => i.mIndex == 12)), Peer.I(1), Peer.I(0), Peer.I(80));
		mHost.Until(() => mHost.Server.Listings.Count == 2, "the other player's listings");
		int silver = Me.mInventorySilverMoney, robes = Count(12);
		OpenMarket();
		UIMarketSearchFilter filter = TestHost.Active<UIMarketSearchFilter>();
		Assert.True(filter.Obj_TribeCheck[1].activeSelf);
		Assert.Equal("태도", filter.Lb_SubClassType.text);
		mHost.Press(filter, "Onclick_ItemTypeSelect");
		mHost.Press(filter.Popup_ItemType, "Onclick_ClassType", new GameObject("Class2"));
		mHost.Press(filter.Popup_ItemType, "Onclick_Select");
		mHost.Press(filter, "OnClickSearch");
		mHost.Until(() => S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Select(l => l.mItemFactor.mIndex).SequenceEqual(new[] { 12 }), "the robe alone");
		mHost.Press(UnityEngine.Object.FindObjectsOfType<UIMarketItem>().First(r => r.Lb_ItemName.text == "Cloth Robe"), "OnclickItem");
		Assert.Contains(TestHost.Labels(), t => t.Contains("Cloth Robe 1개를 구매하시겠습니까?"));
		mHost.Press<UIMarketBuyTab>("OnClickPurChaseConfirm");
		// The reply's message first: the search it runs again shows its own in the same popup.
		mHost.Until(() => TestHost.Labels().Contains("구매 완료"), "the purchase's reply");
		Assert.Equal(silver - 80, Me.mInventorySilverMoney);
		Assert.Equal(robes + 1, Count(12));
		mHost.Until(() => TestHost.Labels().Contains("검색 완료"), "the search run again");
		Assert.DoesNotContain(S02_NETWORK_OBJECT.Instance.ListMarketItemInfo, l => l.mItemFactor.mIndex == 12);
	}

	// On the listing tab a bag item opens the listing popup; an empty amount is refused; with
	// an amount and a price from its keypad the items are listed, and my listings show them.
	[Fact]
	public void Market_Register()
	{
		mHost.EnterWorld("marketsell", "Marketsell");
		int potions = Count(10);
		OpenMarket();
		mHost.Press<UIMarketPage>("OnClickRegistTab");
		mHost.Until(() => !TestHost.Active<UIMarketPage>().Obj_ServerLoading.activeSelf, "my listings searched");
		mHost.Press<UIMarketInven>("OnclickInvenType", new GameObject("Tab3"));
		UIInvenItem bagRow = TestHost.Active<UIMarketInven>().GetComponentsInChildren<UIInvenItem>().First(r => r.GetCurrItemIndex == 10);
		mHost.Press(bagRow, "OnSelectItem");
		UIMarketRegistPopup popup = mHost.Press<UIMarketRegistPopup>("OnClick_RegistItem");
		Assert.Contains("아이템 수량을 입력하세요.", TestHost.Labels());
		mHost.Press<UIMarketCalculator>("OnClick_KeyPad", new GameObject("4"));
		mHost.Press(popup, "OnClickInputSilver");
		mHost.Press<UIMarketCalculator>("OnClick_KeyPad", new GameObject("3"));
		mHost.Press<UIMarketCalculator>("OnClick_KeyPad", new GameObject("0"));
		Assert.Equal("120", popup.Lb_TotalSilver.text);
		mHost.Press(popup, "OnClick_RegistItem");
		mHost.Until(() => Count(10) == potions - 4, "potions listed");
		mHost.Until(() => TestHost.Labels().Contains("Red Potion"), "my listing shown");
		Assert.Equal(120, mHost.Server.Listings.Single().Silver);
	}

	// My listings show a sold listing and one on sale; cancelling the newer one on sale brings its
	// items back to the bag, and settling pays the sold one's price less the market's tenth.
	[Fact]
	public void Market_Collect()
	{
		mHost.EnterWorld("marketcoll", "Marketcoll");
		int silver = Me.mInventorySilverMoney, ore = Count(13), free = Array.FindIndex(Me.mInventoryInfo, i => i.mIndex == 0);
		OpenMarket();
		mHost.Press<UIMarketPage>("OnClickRegistTab");
		List(10, "1", "100");
		List(13, "5", "12");
		// Another new player of the tribe (its bag as the client's was) buys the potion.
		using Peer peer = new Peer(mHost.Server.Port, "Buyer", Me.mTribe[0]);
		peer.Send(52, Peer.I(S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Find(l => l.mItemFactor.mIndex == 10).mMarketInfoIndex), Peer.I(free));
		mHost.Until(() => peer.Got("R_MARKET_BUY_OK", 0, 0), "potion bought");
		mHost.Press<UIMarketPage>("OnClickRegistTab");
		mHost.Until(() => MyListings().Length == 2 && S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Exists(l => l.mState == 3) && TestHost.Idle(), "my listings, one sold");
		mHost.Press<UIMarketRegistItemList>("OnClick_AllCalculate");
		mHost.Until(() => TestHost.Labels().Contains("정산 완료."), "settled");
		Assert.Equal(silver + 90, Me.mInventorySilverMoney);
		mHost.Until(() => MyListings().Length == 1, "one listing left");
		mHost.Press(MyListings().Single(), "OnClickSellCancel");
		mHost.Until(() => TestHost.Labels().Contains("판매 취소 완료."), "cancelled");
		mHost.Until(() => Count(13) == ore, "ore back in the bag");
		Assert.Empty(mHost.Server.Listings);
	}

	// A guild master's guild page (the guild founded with the level and silver the operator gave),
	// shop tab: the shop's first step shows its goods (the next step's blocked), each with its name and
	// type; the scrolls open the buy popup; buying takes their contribution points and puts them in the
	// bag; with too few points left the popup refuses.
	[Fact]
	public void GuildShop_Buy()
	{
		mHost.EnterWorld("guildbuy", "Guildbuy");
		Command("level Guildbuy " + UtilitySetting.GUILD_CREATE_LV);
		Command("silver Guildbuy " + (UtilitySetting.GUILD_CREATE_SILVER - Me.mInventorySilverMoney));
		Command("contribution Guildbuy 80");
		mHost.Until(() => Me.mLevel == UtilitySetting.GUILD_CREATE_LV && Me.mInventorySilverMoney == UtilitySetting.GUILD_CREATE_SILVER && Me.mContributionPoint == 80, "level, silver and points given");
		int scrolls = Count(1041);
		mHost.Press<UIInGame>("OpenMainMenu");
		mHost.Press<UIMainMenu>("OpenGuildPage");
		mHost.Press<UIGuildJoinCreate>("OnClick_GuildCreate");
		mHost.Type<UIGuildCreate>("Input_Name", "Traders");
		mHost.Press<UIGuildCreate>("OnClick_CreateButton");
		mHost.Press<UIGuildTotalInfo>("OnClick_ShopTab");
		UIGuildShopItem[] rows = UnityEngine.Object.FindObjectsOfType<UIGuildShopItem>();
		Assert.Equal(8, rows.Length);
		Assert.Equal(4, rows.Count(r => r.BlockObj.activeSelf));
		Assert.DoesNotContain(rows, r => r.LBName.text.StartsWith("(") || r.LBType.text == TestHost.Message(181));
		UIGuildShopItem row = rows.First(r => r.LBName.text.StartsWith("Teleport Scroll"));
		Assert.Equal(TestHost.Message(191), row.LBType.text);
		mHost.Press(row, "OnClickShopItem_New");
		mHost.Press<UIGuildShopBuyPopup>("OnClick_Buy");
		mHost.Until(() => Me.mContributionPoint == 30, "contribution paid");
		mHost.Until(() => Count(1041) == scrolls + 5, "scrolls in the bag");
		mHost.Until(() => TestHost.Labels().Contains("아이템 구매 성공!"), "the reply's message");
		mHost.Press(row, "OnClickShopItem_New");
		mHost.Press<UIGuildShopBuyPopup>("OnClick_Buy");
		Assert.Contains("개인 기여도가 부족합니다.", TestHost.Labels());
	}

	// On the listing tab: a bag item of the fourth tab listed, its amount and price of one keyed in.
	void List(int item, string amount, string price)
	{
		mHost.Until(TestHost.Idle, "the list's search done");
		mHost.Press<UIMarketInven>("OnclickInvenType", new GameObject("Tab3"));
		mHost.Press(TestHost.Active<UIMarketInven>().GetComponentsInChildren<UIInvenItem>().First(r => r.GetCurrItemIndex == item), "OnSelectItem");
		foreach (char key in amount) mHost.Press<UIMarketCalculator>("OnClick_KeyPad", new GameObject(key.ToString()));
		UIMarketRegistPopup popup = TestHost.Active<UIMarketRegistPopup>();
		mHost.Press(popup, "OnClickInputSilver");
		foreach (char key in price) mHost.Press<UIMarketCalculator>("OnClick_KeyPad", new GameObject(key.ToString()));
		mHost.Press(popup, "OnClick_RegistItem");
		mHost.Until(() => !popup.gameObject.activeSelf && S02_NETWORK_OBJECT.Instance.ListMarketItemInfo.Exists(l => l.mItemFactor.mIndex == item), "listed");
	}

	static UIMarketItem[] MyListings() { return TestHost.Active<UIMarketRegistItemList>().GetComponentsInChildren<UIMarketItem>(); }

	// How many of an item the bag holds.
	static int Count(int item)
	{
		return Me.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication);
	}
}
