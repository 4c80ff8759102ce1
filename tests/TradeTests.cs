// Trade between two players, from a character in the zone through the handlers
// the buttons call, against the server stand-in; the other player is a raw socket Peer.
using System;
using System.Linq;
using Xunit;

[Collection("Engine")]
public class TradeTests : IDisposable
{
	readonly TestHost mHost = new TestHost();
	Peer mPeer;

	public void Dispose()
	{
		if (mPeer != null) mPeer.Dispose();
		mHost.Dispose();
	}

	static UITrade Window() { return TestHost.Active<UITrade>(); }

	static G_AVATAR_INFO Me { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX]; } }

	GameServer.Avatar Buyer { get { return mHost.Server.Accounts["Buyer"].Avatars[0]; } }

	static int Count(int item) { return Me.mInventoryInfo.Where(i => i.mIndex == item).Sum(i => i.mDuplication); }

	// A picked player is asked to trade; once it takes the request the trade window opens with
	// both names.
	void OpenTrade(string id, string name)
	{
		mHost.EnterWorld(id, name);
		mPeer = new Peer(mHost.Server.Port, "Buyer", Me.mTribe[0]);
		PlayerActor buyer = null;
		mHost.Until(() => (buyer = Array.Find(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == "Buyer")) != null, "Buyer in view");
		UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor(buyer, 0);
		mHost.Press<UIInGameActorInfo>("OnClickTrade");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => mPeer.Got("R_COMMUNITY_OK", 0, 4), "request at the other player");
		mPeer.Send(38, Peer.I(6), Peer.I(1), Peer.I(0));
		mHost.Until(() => Window() != null && Window().targetTradeCartInfo.ownerAvatarName.text == "Buyer", "trade window with the partner's name");
		mHost.Until(() => mPeer.Got("R_COMMUNITY_OK", 0, 6), "the trade open at the other player");
	}

	// Cancelling closes the window on both sides.
	[Fact]
	public void Trade_Request_Accept_Cancel()
	{
		OpenTrade("trade85", "Seller");
		mHost.Press<UITrade>("OnClickCancelTrade");
		mHost.Until(() => Window() == null, "window closed");
		mHost.Until(() => mPeer.Got("R_COMMUNITY_OK", 0, 3), "closed at the other player");
	}

	// Three potions (amount on the keypad) and 50 silver go into my cart, the partner offers
	// ore and 30 silver; both mark their offers done and approve, and the offers change hands.
	[Fact]
	public void Trade_PutIn_Approve_Exchange()
	{
		OpenTrade("trade86", "Seller");
		int silver = Me.mInventorySilverMoney, potions = Count(10), ore = Count(13);
		UITrade window = Window();
		mHost.Press(window.GetComponentsInChildren<UIInvenItem>().First(r => r.GetCurrItemIndex == 10), "OnSelectItem");
		mHost.Press(window, "OnClickRegister");
		mHost.Press(window.calculater, "OnClick_No3");
		mHost.Press(window.calculater, "OnClickConfirm");
		mHost.Until(() => window.myTradeCartInfo.registerSlotItems[0].ItemAmountLabel.text == "3", "potions in my cart");
		Assert.Equal(potions - 3, Count(10));
		mHost.Press(window, "OnClickSilverRegister");
		mHost.Press(window.calculater, "OnClick_No5");
		mHost.Press(window.calculater, "OnClick_No0");
		mHost.Press(window.calculater, "OnClickConfirm");
		mHost.Until(() => window.myTradeCartInfo.silverAmountLabel.text == "50", "silver in my cart");
		Assert.Equal(silver - 50, Me.mInventorySilverMoney);

		int oreSlot = Array.FindIndex(Buyer.Inventory, i => i != null && i.Index == 13);
		mPeer.Send(25, Peer.I(oreSlot), Peer.I(2), Peer.I(0));
		mPeer.Send(25, Peer.I(-1), Peer.I(30), Peer.I(-1));
		mHost.Until(() => window.targetTradeCartInfo.silverAmountLabel.text == "30" && window.targetTradeCartInfo.registerSlotItems[0].ItemAmountLabel.text == "2", "the partner's offer");

		mHost.Press(window, "OnClickTradeRegisterdItemComplete");
		mHost.Until(() => window.TradeBtnLabel.text == TestHost.Message(488), "my offer done");
		mPeer.Send(38, Peer.I(8), Peer.I(0), Peer.I(0));
		mHost.Until(() => window.targetTradeCartInfo.RegistBg.gameObject.activeSelf, "the partner's offer done");
		mHost.Press(window, "OnClickTradeRegisterdItemComplete");
		mHost.Until(() => window.AcceptDesc.gameObject.activeSelf, "waiting for the partner's approval");
		mPeer.Send(38, Peer.I(7), Peer.I(0), Peer.I(0));
		mHost.Until(() => Window() == null, "window closed");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(486)), "the reply's message");
		mHost.Until(() => Me.mInventorySilverMoney == silver - 50 + 30, "silver exchanged");
		Assert.Equal(ore + 2, Count(13));
		Assert.Equal(potions - 3, Count(10));
		Assert.Equal(13, Buyer.Inventory.Where(i => i != null && i.Index == 10).Sum(i => i.Duplication));
	}

	// Through the bag window's trade tab: a trade slot, then a bag row and the keypad put two
	// potions into the trade (the keypad stays open until closed), and the keypad 40 silver; the
	// slot's button and the silver button take them back to the bag, and out of the trade window's cart.
	[Fact]
	public void Trade_BagTab_PutIn_TakeBack()
	{
		OpenTrade("trade87", "Seller");
		int silver = Me.mInventorySilverMoney, potions = Count(10);
		UIInGame.Instance.Mainmenu.OpenInvenPage();
		mHost.Press<UIInven>("OnClickTrande");
		UIInven_Trade tab = TestHost.Active<UIInven_Trade>();
		mHost.Press(tab.TradeDatas[0], "OnClickRegistrationItem");
		mHost.Press(tab.GetComponentsInChildren<UIInvenItem>().First(r => r.GetCurrItemIndex == 10), "OnSelectItem");
		mHost.Press(tab.Calculater, "OnClick_No2");
		mHost.Press(tab.Calculater, "OnClickConfirm");
		mHost.Until(() => Me.mTradeInfo[0].mIndex == 10 && Me.mTradeInfo[0].mDuplication == 2, "potions in the trade");
		Assert.Equal(potions - 2, Count(10));
		UITradeSlotItem cartSlot = Window().myTradeCartInfo.registerSlotItems[0];
		Assert.Equal("2", cartSlot.ItemAmountLabel.text);
		mHost.Press(tab.Calculater, "OnClickClose");
		mHost.Press(tab, "OnClickTradeSilver");
		mHost.Press(tab.Calculater, "OnClick_No4");
		mHost.Press(tab.Calculater, "OnClick_No0");
		mHost.Press(tab.Calculater, "OnClickConfirm");
		mHost.Until(() => Me.mTradeSilverMoney == 40 && Me.mInventorySilverMoney == silver - 40, "silver in the trade");

		mHost.Press(tab.TradeDatas[0], "OnClickUnRegistrationItem");
		mHost.Until(() => Count(10) == potions && Me.mTradeInfo[0].mIndex == 0, "potions back in the bag");
		mHost.Until(() => TestHost.Labels().Contains(TestHost.Message(401)), "the reply's message");
		Assert.False(cartSlot.CheckRegisterItem());
		Assert.False(cartSlot.ItemIconSpr.gameObject.activeSelf);
		mHost.Press(tab, "OnClickGetSilverMoney");
		mHost.Until(() => Me.mInventorySilverMoney == silver && Me.mTradeSilverMoney == 0, "silver back");
	}

	// Approving before the partner's offer is done only asks to wait; when the partner's
	// bag has no room, both approvals end the trade with nothing moved and the offer back in my bag.
	[Fact]
	public void Trade_PartnerBagFull_NothingMoves()
	{
		OpenTrade("trade88", "Seller");
		Assert.Equal("ok", mHost.Server.Command("item Buyer 4001 " + (Buyer.InventorySize - Buyer.Inventory.Count(i => i != null))));
		int potions = Count(10);
		UITrade window = Window();
		mHost.Press(window.GetComponentsInChildren<UIInvenItem>().First(r => r.GetCurrItemIndex == 10), "OnSelectItem");
		mHost.Press(window, "OnClickRegister");
		mHost.Press(window.calculater, "OnClick_No1");
		mHost.Press(window.calculater, "OnClickConfirm");
		mHost.Until(() => Count(10) == potions - 1, "a potion in my cart");
		mHost.Press(window, "OnClickTradeRegisterdItemComplete");
		mHost.Until(() => window.TradeBtnLabel.text == TestHost.Message(488), "my offer done");
		mHost.Press(window, "OnClickTradeRegisterdItemComplete");
		Assert.Contains(" 상대가 거래 준비중이 아닙니다. 기다려 주세요.", TestHost.Labels());
		mPeer.Send(38, Peer.I(8), Peer.I(0), Peer.I(0));
		mHost.Until(() => window.targetTradeCartInfo.RegistBg.gameObject.activeSelf, "the partner's offer done");
		mHost.Press(window, "OnClickTradeRegisterdItemComplete");
		mPeer.Send(38, Peer.I(7), Peer.I(0), Peer.I(0));
		mHost.Until(() => Window() == null, "window closed");
		mHost.Until(() => TestHost.Labels().Contains("상대방의 " + TestHost.Message(474)), "the reply's message");
		mHost.Until(() => Count(10) == potions, "the potion back in my bag");
	}
}
