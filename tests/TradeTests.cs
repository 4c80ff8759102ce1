// Trade between two players (notes/jobs.md #85, #88), from a character in the zone through the handlers
// the buttons call, against the server stand-in; the other player is a raw socket Peer.
using System;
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

	// #85, #88: a picked player is asked to trade; once it takes the request the trade window opens
	// with both names; cancelling closes it on both sides.
	[Fact]
	public void Trade_Request_Accept_Cancel()
	{
		mHost.EnterWorld("trade85", "Seller");
		mPeer = new Peer(mHost.Server.Port, "Buyer", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		PlayerActor buyer = null;
		mHost.Until(() => (buyer = Array.Find(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == "Buyer")) != null, "Buyer in view");
		UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor(buyer, 0);
		mHost.Press<UIInGameActorInfo>("OnClickTrade");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => mPeer.Got("R_COMMUNITY_OK", 0, 4), "request at the other player");
		mPeer.Send(38, Peer.I(6), Peer.I(1), Peer.I(0));
		mHost.Until(() => Window() != null && Window().targetTradeCartInfo.ownerAvatarName.text == "Buyer", "trade window with the partner's name");
		Assert.True(mPeer.Got("R_COMMUNITY_OK", 0, 6));
		mHost.Press<UITrade>("OnClickCancelTrade");
		mHost.Until(() => Window() == null, "window closed");
		Assert.True(mPeer.Got("R_COMMUNITY_OK", 0, 3));
	}
}
