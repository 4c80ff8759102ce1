// Chat, party and friends, from a character in the zone through the handlers
// the buttons call, against the server stand-in.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SocialTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	readonly List<Peer> mPeers = new List<Peer>();

	public void Dispose()
	{
		mPeers.ForEach(p => p.Dispose());
		mHost.Dispose();
	}

	static bool Shown(string text) { return TestHost.Labels().Exists(l => l.Contains(text)); }

	static PlayerActor Actor(string name)
	{
		return Array.Find(InGameManager.Instance.Players, p => p.mValidState && p.AvatarInfo.mAvatarName == name);
	}

	// Another player of the client's tribe comes into the client's zone and view.
	Peer Meet(string name)
	{
		Peer peer = new Peer(mHost.Server.Port, name, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0]);
		mPeers.Add(peer);
		mHost.Until(() => Actor(name) != null, name + " in view");
		return peer;
	}

	// The full chat window's list of a tab (0 all .. 4 whisper, 5 trade, 6 tribe).
	static string ChatList(int tab) { return TestHost.Active<UIChat>().ChatTextList[tab].textLabel.text; }

	// The chat window opens from the HUD's chat; a line on the all tab comes back from the
	// server with the banned word masked; the emotion panel opens.
	[Fact]
	public void Chat_All_MasksBannedWord()
	{
		mHost.EnterWorld("chat103", "Chatter");
		mHost.Press<UIInGameChat>("OnClickChatDetaile");
		mHost.Type<UIChat>("InputChat", "hello idiot");
		mHost.Press<UIChat>("OnClickSendChatting");
		mHost.Until(() => Shown("Chatter[/url]>  hello *****"), "chat line");
		Assert.False(Shown("idiot"));
		mHost.Press<UIInGameChat>("OnClickEmotionIcon");
		Assert.True(UIInGame.Instance.UIIngameChat.EmotionRoot.activeSelf);
	}

	// The chat window's filters show the saved checks; the trade one, turned off, keeps another
	// player's trade line off the all tab (it still shows on the trade tab), and is saved.
	[Fact]
	public void Chat_Filter_TradeOff()
	{
		mHost.EnterWorld("chat105", "Filterer");
		Peer peer = Meet("Seller");
		mHost.Press<UIInGameChat>("OnClickChatDetaile");
		UIChatOption option = mHost.Press<UIChat>("OnClickBtnOption").ChatOptionObj;
		Assert.True(option.gameObject.activeSelf);
		Assert.True(option.Img_Checker[1].gameObject.activeSelf);
		mHost.Press(option, "ClickOptionBtn", new GameObject("Option1"));
		Assert.False(option.Img_Checker[1].gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("CHAT_OPTION_TRADE", 1));
		peer.Send(36, Peer.I(10), Peer.S("cheap ore", 101), Peer.S("", 21));
		mHost.Until(() => ChatList(5).Contains("cheap ore"), "trade line");
		Assert.DoesNotContain("cheap ore", ChatList(0));
	}

	// A whisper to a name nobody plays gets the server's notice; one typed to a player reaches
	// it, and its answer shows on the whisper tab.
	[Fact]
	public void Chat_Whisper_BothWays()
	{
		mHost.EnterWorld("chat104", "Whisperer");
		Peer peer = Meet("Listener");
		mHost.Press<UIInGameChat>("OnClickChatDetaile");
		mHost.Press<UIChat>("OnClickWisperChatting");
		mHost.Type<UIChat>("InputNickName", "Nobody");
		mHost.Type<UIChat>("InputChat", "hello?");
		mHost.Press<UIChat>("OnClickSendChatting");
		mHost.Until(() => ChatList(0).Contains("대상이 존재 하지 않습니다."), "no such player");
		mHost.Type<UIChat>("InputNickName", "Listener");
		mHost.Type<UIChat>("InputChat", "psst");
		mHost.Press<UIChat>("OnClickSendChatting");
		mHost.Until(() => peer.GotText("R_CHAT_INFO", 25, "psst"), "whisper at the other player");
		peer.Send(36, Peer.I(3), Peer.S("hush", 101), Peer.S("Whisperer", 21));
		mHost.Until(() => ChatList(4).Contains("Listener[/url]>  hush"), "whisper back");
		Assert.Contains("Whisperer[/url]>  psst", ChatList(4));
	}

	// Trade and tribe lines land on their own tabs; the party tab without a party gives its message.
	[Fact]
	public void Chat_Channels_OwnTabs()
	{
		mHost.EnterWorld("chat103b", "Trader");
		mHost.Press<UIInGameChat>("OnClickChatDetaile");
		mHost.Press<UIChat>("OnClickTradeChatting");
		mHost.Type<UIChat>("InputChat", "selling ore");
		mHost.Press<UIChat>("OnClickSendChatting");
		mHost.Press<UIChat>("OnClickTribeChatting");
		mHost.Type<UIChat>("InputChat", "tribe call");
		mHost.Press<UIChat>("OnClickSendChatting");
		mHost.Until(() => ChatList(6).Contains("tribe call"), "tribe line");
		Assert.Contains("selling ore", ChatList(5));
		Assert.DoesNotContain("selling ore", ChatList(6));
		mHost.Press<UIChat>("OnClickPartyChatting");
		mHost.Type<UIChat>("InputChat", "anyone");
		mHost.Press<UIChat>("OnClickSendChatting");
		Assert.True(Shown("동행에 가입 되지 않았습니다."));
	}

	// Makes a party from the party panel, as Party_Create_ShowsOwnParty does.
	void CreateParty()
	{
		mHost.Press<UINonePartyState>("OnClickPartyCreate");
		mHost.Press<UIPartyDefault>("OnClickConfirm");
		mHost.Until(() => TestHost.Active<UIExistPartyState>() != null, "party panel");
	}

	static string PartyName { get { return S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName; } }

	// The party panel's row of a member.
	static UIPartyUserItem Row(string name)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<UIPartyUserItem>(), r => r.nameLabel != null && r.nameLabel.text == name);
	}

	// The create popup's confirm makes a party led by the character; the panel shows it.
	[Fact]
	public void Party_Create_ShowsOwnParty()
	{
		mHost.EnterWorld("party89", "Leader");
		mHost.Press<UINonePartyState>("OnClickPartyCreate");
		mHost.Press<UIPartyDefault>("OnClickConfirm");
		mHost.Until(() => TestHost.Active<UIExistPartyState>() != null, "party panel");
		Assert.True(Shown("파티 생성 성공"));
		Assert.Matches("Leader.*님의 동행 1/5", UIInGame.Instance.LeftTopMenu.partyMachInfo.TitleLabel.text);
		Assert.Equal("Leader", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyName);
	}

	// The options popup lowers the party's size.
	[Fact]
	public void Party_Option_ChangesSize()
	{
		mHost.EnterWorld("party90", "Optioner");
		CreateParty();
		mHost.Press<UIExistPartyState>("OnClickPartyOption");
		mHost.Press<UIPartyDefault>("OnClickMemberNumPrev");
		mHost.Press<UIPartyDefault>("OnClickConfirm");
		mHost.Until(() => Shown("파티 옵션 변경 성공"), "option message");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_PARTY_INFO.mMemberNum == 4, "size kept");
	}

	// The party list's row of a party, by its leader's name in the row's first member slot.
	static UIPartySearchingItem FoundParty(string leader)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<UIPartySearchingItem>(), r => r.Name.Length > 0 && r.MemberObj[0].activeSelf && r.Name[0].text == leader);
	}

	// The search lists other players' open parties, each row with its own members;
	// joining one shows its leader's row, with the leader's life bar as hurt by the boar.
	[Fact]
	public void Party_SearchAndJoin()
	{
		mHost.EnterWorld("party91", "Seeker");
		Peer peer = Meet("Host");
		EnemyActor boar = Array.Find(InGameManager.Instance.Enemys, e => e.mValidState && e.MonsterInfo.mIndex == 2);
		peer.Send(9, Peer.I(2), Peer.I(0), Peer.I(0), Peer.I(0), Peer.I(3), Peer.I(boar.ObjectIndex), Peer.I(boar.UniqueNumber), Peer.I(5), Peer.I(0));
		mHost.Until(() => Actor("Host").AvatarInfo.mLifeInfo[1] < Actor("Host").AvatarInfo.mLifeInfo[0], "leader hurt");
		peer.Send(39, Peer.I(5), Peer.I(1), Peer.I(1));
		Peer other = Meet("Rival");
		other.Send(39, Peer.I(3), Peer.I(1), Peer.I(1));
		mHost.Until(() => peer.Got("R_PARTY_CREATE_OK", 0, 0) && other.Got("R_PARTY_CREATE_OK", 0, 0), "both parties");
		mHost.Press<UINonePartyState>("OnClickPartySearch");
		mHost.Until(() => FoundParty("Host") != null && FoundParty("Rival") != null, "both parties listed");
		Assert.Equal("1/5", FoundParty("Host").partyMemberCntLabel.text);
		Assert.Equal("1/3", FoundParty("Rival").partyMemberCntLabel.text);
		Assert.Equal("UI_ICON_GROUP_KING", FoundParty("Rival").Icon[0].spriteName);
		mHost.Press(FoundParty("Host"), "OnClickPartyEnter");
		PlayerActor host = Actor("Host");
		float hurt = (float)host.AvatarInfo.mLifeInfo[1] / host.AvatarInfo.mLifeInfo[0];
		mHost.Until(() => PartyName == "Host" && Row("Host") != null && Math.Abs(Row("Host").hpProgressBar.value - hurt) < 0.001f, "leader's row and life bar");
		Assert.True(Shown("동행 가입 성공"));
	}

	// Quick join takes the first open party with room.
	[Fact]
	public void Party_QuickJoin()
	{
		mHost.EnterWorld("party93", "Quick");
		Peer peer = Meet("Open");
		peer.Send(39, Peer.I(3), Peer.I(1), Peer.I(1));
		mHost.Until(() => peer.Got("R_PARTY_CREATE_OK", 0, 0), "the other party");
		mHost.Press<UINonePartyState>("OnClickPartyQuickJoin");
		mHost.Until(() => PartyName == "Open", "joined");
	}

	// A picked player is invited; once it takes the invitation, it has a row in the party,
	// and the leader can call it to its zone (no screen offers the call).
	[Fact]
	public void Party_Invite_Accepted()
	{
		mHost.EnterWorld("party94", "Inviter");
		Peer peer = Meet("Guest");
		CreateParty();
		UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor(Actor("Guest"), 0);
		mHost.Press<UIInGameActorInfo>("OnClickParty");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => peer.Got("R_COMMUNITY_OK", 0, 5), "invitation at the other player");
		peer.Send(38, Peer.I(17), Peer.I(1), Peer.I(0));
		mHost.Until(() => Row("Guest") != null, "guest's row");
		Assert.True(S02_NETWORK_OBJECT.Instance.T_PARTY_SUMMON("Guest"));
		mHost.Until(() => peer.Got("R_PARTY_SUMMON_ASK", 0, 1), "summons at the guest");
	}

	// Another player invites the character (T_COMMUNITY kind 15 party, 10 friend); the character takes
	// it, and its response popup closes with the character free again.
	void TakeInvitation(Peer peer, int kind)
	{
		PlayerActor me = InGameManager.Instance.Players[0];
		peer.Send(38, Peer.I(kind), Peer.I(me.ObjectIndex), Peer.I(me.UniqueNumber));
		mHost.Until(() => UIController.Instance.IsActiveCommunityResponsePopup(), "the invitation's popup");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => !UIController.Instance.IsActiveCommunityResponsePopup() && !S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork, "popup closed");
	}

	// Invited by another player to its party, the character takes it and is in that party.
	[Fact]
	public void Party_Invitation_Taken()
	{
		mHost.EnterWorld("party94b", "Invitee");
		Peer peer = Meet("Asker");
		peer.Send(39, Peer.I(5), Peer.I(1), Peer.I(1));
		TakeInvitation(peer, 15);
		mHost.Until(() => PartyName == "Asker", "in the party");
	}

	// Recruiting starts the gather time; a second call while it runs gives its message.
	[Fact]
	public void Party_Gather()
	{
		mHost.EnterWorld("party95", "Gatherer");
		CreateParty();
		mHost.Press<UIExistPartyState>("OnClickRecuruitPartyMember");
		mHost.Until(() => S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mPartyGatherTime > 0, "gather time");
		mHost.Press<UIExistPartyState>("OnClickRecuruitPartyMember");
		Assert.True(Shown("동행원 모집 중"));
	}

	// A party row's leave asks first; its confirm takes the character out; the panel offers a new party.
	[Fact]
	public void Party_Leave()
	{
		mHost.EnterWorld("party97", "Leaver");
		CreateParty();
		mHost.Press<UIPartyUserItem>("OnClickPartyLeave");
		Assert.True(Shown("Leaver 동행에서 탈퇴 하시겠습니까?"));
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => TestHost.Active<UINonePartyState>() != null, "no-party panel");
		Assert.Equal(string.Empty, PartyName);
		Assert.False(Shown("Leaver 동행에서 탈퇴 하시겠습니까?"));
	}

	// A member's party chat shows on the party tab; the leader kicks it off and its row goes.
	[Fact]
	public void Party_Kick()
	{
		mHost.EnterWorld("party98", "Boss");
		Peer peer = Meet("Member");
		CreateParty();
		peer.Send(43, Peer.S("Boss", 21));
		mHost.Until(() => Row("Member") != null, "member's row");
		peer.Send(36, Peer.I(4), Peer.S("ready", 101), Peer.S("", 21));
		mHost.Until(() => UIInGame.Instance.UIIngameChat.SmallChatTextList[2].textLabel.text.Contains("Member[/url]>  ready"), "party chat line");
		mHost.Press(Row("Member"), "OnClickPartyMemeberKickOFF");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => peer.Got("R_OBJECT_PARTY_INFO", 8, 10), "member kicked");
		mHost.Until(() => Row("Member") == null, "row gone");
	}

	// A friend request to a picked player; once it is taken, the friend list from the main
	// menu shows the friend in the world (its zone's name in yellow); back in the world after the friend
	// has left, the list shows it offline (grey).
	[Fact]
	public void Friends_Request_ThenList()
	{
		mHost.EnterWorld("friend100", "Asker");
		Peer peer = Meet("Buddy");
		UIInGame.Instance.UIActorInfo.SetActive_PICK_PlayerActor(Actor("Buddy"), 0);
		mHost.Press<UIInGameActorInfo>("OnClickFriend");
		mHost.Press<UIPopUpCommon>("OnClickOK");
		mHost.Until(() => peer.Got("R_COMMUNITY_OK", 0, 4), "request at the other player");
		peer.Send(38, Peer.I(12), Peer.I(1), Peer.I(0));
		mHost.Until(() => !S01_GLOBAL_OBJECT.Instance.IsPlayerOccupiedByNetwork && Array.IndexOf(mHost.Server.Friends["Asker"], "Buddy") >= 0, "request taken");
		UIInGame.Instance.OpenMainMenu();
		mHost.Press<UIMainMenu>("OpenFriendListPage");
		mHost.Until(() => TestHost.Active<UIParty_Friends_Item>() != null && TestHost.Active<UIParty_Friends_Item>().LBName.text == "Buddy", "friend row");
		Assert.Equal(TestHost.Message(265), TestHost.Active<UIParty_Friends_Item>().LBConectionArea.text);
		Assert.Equal(Color.yellow, TestHost.Active<UIParty_Friends_Item>().LBConectionArea.color);
		peer.Dispose();
		mHost.Press<UIInGame>("OnClickLogOut");
		mHost.Connect();
		mHost.Press<CHARSELECTPanelUI>("OnClickPLAYGAME");
		mHost.Until(() => TestHost.Active<UIInGame>() != null, "back in the world");
		UIInGame.Instance.OpenMainMenu();
		mHost.Press<UIMainMenu>("OpenFriendListPage");
		mHost.Until(() => TestHost.Active<UIParty_Friends_Item>() != null && TestHost.Active<UIParty_Friends_Item>().LBName.text == "Buddy" && !UIController.Instance.IsActiveSetActiveServerLoadingSequence(), "friend row again, list synced");
		Assert.Equal(TestHost.Message(161), TestHost.Active<UIParty_Friends_Item>().LBConectionArea.text);
	}

	// Asked by another player, the character takes it; the panel's delete with no row
	// picked removes nobody; the new friend's row removes it from both lists.
	[Fact]
	public void Friends_Delete()
	{
		mHost.EnterWorld("friend102", "Parter");
		Peer peer = Meet("Gone");
		TakeInvitation(peer, 10);
		UIInGame.Instance.OpenMainMenu();
		mHost.Press<UIMainMenu>("OpenFriendListPage");
		Func<bool> row = () => Array.Exists(UnityEngine.Object.FindObjectsOfType<UIParty_Friends_Item>(), r => r.LBName.text == "Gone");
		mHost.Until(() => row() && !UIController.Instance.IsActiveSetActiveServerLoadingSequence(), "friend row, list synced");
		mHost.Press<UIFriends>("OnClickRemoveFriends");
		mHost.Until(() => !UIController.Instance.IsActiveSetActiveServerLoadingSequence(), "no request waits");
		Assert.Equal("Gone", mHost.Server.Friends["Parter"][0]);
		mHost.Press<UIParty_Friends_Item>("OnClickRemoveFriend");
		mHost.Until(() => !row(), "row removed");
		Assert.Null(mHost.Server.Friends["Parter"][0]);
		mHost.Until(() => peer.Got("R_FRIEND_INFO", 0, 3), "removed from the other list");
	}
}

// Another player in the same zone: a raw socket client that logs in, makes a character and enters the
// world with the layouts of T_LOAD, T_CREATE_AVATAR, T_ZONE_1 and T_ZONE_2, then sends what the test
// asks and keeps every reply.
sealed class Peer : IDisposable
{
	readonly Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
	readonly List<byte[]> mReplies = new List<byte[]>();
	public readonly string Name;

	public Peer(int port, string name, int tribe)
	{
		Name = name;
		mSocket.Connect("127.0.0.1", port);
		new Thread(Read) { IsBackground = true }.Start();
		Send(1, I(1), I(0), S(name, 101), S("", 101), S("pw", 101));
		Send(2, I(1), S(name, 21), I(tribe), I(1), I(1), I(1), I(1));
		Send(4, I(1), I(0));
		Send(5, S(name, 101));
	}

	public void Dispose() { mSocket.Close(); }

	public static byte[] I(int v) { return BitConverter.GetBytes(v); }

	public static byte[] S(string v, int width)
	{
		byte[] b = new byte[width];
		Encoding.UTF8.GetBytes(v).CopyTo(b, 0);
		return b;
	}

	// A request: its id, then its fields.
	public void Send(int id, params byte[][] fields)
	{
		List<byte> data = new List<byte>(I(id));
		foreach (byte[] f in fields) data.AddRange(f);
		mSocket.Send(data.ToArray());
	}

	// A reply id from the shared table (internal to both assemblies).
	public static int Id(string name)
	{
		return (int)typeof(S02_NETWORK_OBJECT).Assembly.GetType("PACKET_REPLY_ID").GetField(name).GetValue(null);
	}

	// Whether a reply of that id came whose int at the body offset has the value.
	public bool Got(string reply, int offset = -1, int value = 0)
	{
		lock (mReplies)
			return mReplies.Exists(r => BitConverter.ToInt32(r, 0) == Id(reply) && (offset < 0 || BitConverter.ToInt32(r, 8 + offset) == value));
	}

	// Whether a reply of that id came whose text at the body offset holds the given text.
	public bool GotText(string reply, int offset, string text)
	{
		lock (mReplies)
			return mReplies.Exists(r => BitConverter.ToInt32(r, 0) == Id(reply) && Encoding.GetEncoding(949).GetString(r, 8 + offset, Math.Min(101, r.Length - 8 - offset)).Contains(text));
	}

	void Read()
	{
		try
		{
			while (true)
			{
				byte[] head = Take(8);
				byte[] packet = new byte[BitConverter.ToInt32(head, 4)];
				head.CopyTo(packet, 0);
				Take(packet.Length - 8).CopyTo(packet, 8);
				lock (mReplies) mReplies.Add(packet);
			}
		}
		catch (Exception) { }
	}

	byte[] Take(int n)
	{
		byte[] b = new byte[n];
		for (int got = 0; got < n; )
		{
			int k = mSocket.Receive(b, got, n - got, SocketFlags.None);
			if (k == 0) throw new SocketException();
			got += k;
		}
		return b;
	}
}
