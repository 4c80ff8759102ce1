// Stand-in for the game's servers: the community. Chat on each channel, parties, friends (and the
// invitations of T_COMMUNITY), guilds, quests, daily attendance, ranking, mail and coupons, and the
// option requests. Each reply follows the field order of the R_ function that reads it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
	/// <summary>A party: its name is its leader's name, and the leader is Members[0].</summary>
	public class Party
	{
		public string Name;
		public readonly List<string> Members = new List<string>();
		public int MemberNum, ItemRule, SearchRule;
	}

	/// <summary>A guild: its master, members and the players asking to join (at most 10).</summary>
	public class Guild
	{
		public string Name, Master, Notice = string.Empty;
		public int MarkSort, MarkColor, Tribe, Foundation, Grade = 1;
		/// <summary>The guild shop's step (0..4): its members buy the rows of that SHOP_TYPE.</summary>
		public int ShopStep;
		/// <summary>The members' donated contribution: the guild's score, and what is in its safe.</summary>
		public int Score, Safe;
		public readonly List<GuildMember> Members = new List<GuildMember>();
		public readonly List<GuildMember> Permits = new List<GuildMember>();
		/// <summary>Wars and alliances with other guilds: asked by this guild, asked of it, agreed;
		/// and the alliances broken.</summary>
		public readonly GuildLinks Wars = new GuildLinks(), Alliances = new GuildLinks();
		public readonly List<GuildLink> BrokenAlliances = new List<GuildLink>();
	}

	/// <summary>A war or an alliance with the guild of that name, since when; a war's kills and deaths.</summary>
	public class GuildLink
	{
		public string Name;
		public int Time, Kill, Death;
	}

	public class GuildLinks
	{
		public readonly List<GuildLink> Sent = new List<GuildLink>(), Received = new List<GuildLink>(), Agreed = new List<GuildLink>();
	}

	/// <summary>What a character keeps of the community: option switches, quest state, attendance.</summary>
	public partial class Avatar
	{
		/// <summary>Community refusals (slot 1 duel, 2 trade, 3 friend ...); 1 = requests come through.</summary>
		public int[] CommunityOption = { 1, 1, 1, 1, 1, 1, 1 };
		/// <summary>Auto-hunt options as the client reads its defaults: no skills in the six skill slots,
		/// fight in place (1), the fewest targets (1), loot switches on (1) but the third off (2).</summary>
		public int[] AutoHunt = { 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 1 };
		/// <summary>Last day (yyyyMMdd) of the bought 20-day gold attendance; 0 = none bought.</summary>
		public int DayGoldBuyDate;
		/// <summary>Per day of the 20, the time its gold was taken (0 = not taken).</summary>
		public int[] DayGoldAddDate = new int[20];
		/// <summary>Quests: the last step taken (the running one's while one runs), 1 while one runs,
		/// its type, (unused), its count so far.</summary>
		public int[] QuestInfo = new int[5];
		/// <summary>Contribution points, which the player may donate to its guild.</summary>
		public int Contribution;
		/// <summary>The guild the character belongs to; null = none.</summary>
		public Guild Guild;
	}

	/// <summary>A mail with an item attached.</summary>
	public class Mail
	{
		public string Sender, Title, Receiver;
		public int SendTime, LimitTime;
		public Item Item;
	}

	public class GuildMember
	{
		public string Name;
		public int Level, Time;
		/// <summary>Role (2 = vice master; the master is 1), call name and ten power switches.</summary>
		public int Role;
		public string CallName = string.Empty;
		public int[] Power = new int[10];
	}

	public partial class Server
	{
		// R_CHAT_INFO types, as the chat window sorts them.
		const int CHAT_SYSTEM = 0, CHAT_NORMAL = 1, CHAT_ALL = 2, CHAT_WHISPER = 3, CHAT_PARTY = 4, CHAT_GUILD = 5, CHAT_WHISPER_REFUSED = 9, CHAT_TRADE = 10, CHAT_TRIBE = 11;

		// T_COMMUNITY kinds (S03_DATA_OBJECT.eCommunity) and R_OBJECT_PARTY_INFO kinds (E_CHAR_CHANGE_TYPE).
		const int FRIEND_REQUEST = 10, FRIEND_REQUEST_REJECT = 11, FRIEND_REQUEST_OK = 12, FRIEND_RELEASE = 13, FRIEND_JOIN_LIST_DISPLAY = 14;
		const int PARTY_REQUEST = 15, PARTY_REQUEST_REJECT = 16, PARTY_REQUEST_OK = 17;
		const int TRADE = 4, TRADE_OK = 6, TRADE_CANCEL = 9;
		const int JOIN_PARTY = 1, JOIN_PARTY_REFRESH = 2, JOIN_PARTY_GATHER = 3, JOIN_PARTY_GATHER_INFO = 4, JOIN_PARTY_NEW_MEMBER = 5,
			PARTY_MEMBER_EXIT = 7, PARTY_MEMBER_QUIT = 8, PARTY_KICK_OUT = 9, PARTY_MEMBER_KICK_OUT = 10;
		const int FRIEND_SLOTS = 30, PARTY_SLOTS = 5, GATHER_SECONDS = 60;

		public readonly List<Party> Parties = new List<Party>();
		/// <summary>Friends by character name, in their slots (null = free).</summary>
		public readonly Dictionary<string, string[]> Friends = new Dictionary<string, string[]>();
		/// <summary>Open invitations: the invited session -> the inviting session, for friends and parties.</summary>
		readonly Dictionary<Session, Session> mFriendAsk = new Dictionary<Session, Session>();
		readonly Dictionary<Session, Session> mPartyAsk = new Dictionary<Session, Session>();
		readonly Dictionary<Session, Session> mTradeAsk = new Dictionary<Session, Session>();

		void AddCommunityHandlers()
		{
			Handlers[36] = Chat;
			Handlers[38] = Community;
			Handlers[39] = (s, r) => PartySetting(s, r, true);
			Handlers[40] = (s, r) => PartySetting(s, r, false);
			Handlers[41] = PartyGather;
			Handlers[42] = PartySearch;
			Handlers[43] = (s, r) => PartyJoin(s, PACKET_REPLY_ID.R_PARTY_ENTER_OK, Parties.Find(p => p.Name == r.Str(21)));
			Handlers[44] = (s, r) => PartyJoin(s, PACKET_REPLY_ID.R_PARTY_INSERT_OK, Parties.Find(p => p.SearchRule == 1 && p.Members.Count < p.MemberNum));
			Handlers[45] = PartyMembers;
			Handlers[46] = PartyLeave;
			Handlers[47] = PartyBanish;
			Handlers[48] = PartySummon;
			Handlers[TPACKET_CS.T_GUILD_CREATE] = GuildCreate;
			Handlers[TPACKET_CS.T_GUILD_SEARCH] = GuildSearch;
			Handlers[TPACKET_CS.T_GUILD_PERMIT] = GuildPermit;
			Handlers[TPACKET_CS.T_GUILD_PERMIT_CANCEL] = GuildPermitCancel;
			Handlers[TPACKET_CS.T_GUILD_PERMIT_ANSWER] = GuildPermitAnswer;
			Handlers[TPACKET_CS.T_GUILD_LEAVE] = (s, r) => GuildRemove(s, NameOf(s), PACKET_REPLY_ID.R_GUILD_LEAVE_OK);
			Handlers[TPACKET_CS.T_GUILD_BANISH] = (s, r) => GuildRemove(s, r.Str(21), PACKET_REPLY_ID.R_GUILD_BANISH_OK);
			Handlers[TPACKET_CS.T_GUILD_EXPAND] = GuildExpand;
			Handlers[TPACKET_CS.T_GUILD_MEMBER] = GuildMembers;
			Handlers[TPACKET_CS.T_GUILD_NOTICE] = GuildNotice;
			Handlers[TPACKET_CS.T_GUILD_SAFE_MONEY] = GuildDonate;
			Handlers[TPACKET_CS.T_GUILD_MEMBER_ROLE] = (s, r) => GuildMemberChange(s, r.Str(21), PACKET_REPLY_ID.R_GUILD_MEMBER_ROLE_OK, r);
			Handlers[TPACKET_CS.T_GUILD_MEMBER_POWER] = (s, r) => GuildMemberChange(s, r.Str(21), PACKET_REPLY_ID.R_GUILD_MEMBER_POWER_OK, r);
			Handlers[TPACKET_CS.T_GUILD_MEMBER_CALLNAME] = (s, r) => GuildMemberChange(s, r.Str(21), PACKET_REPLY_ID.R_GUILD_MEMBER_CALLNAME_OK, r);
			Handlers[TPACKET_CS.T_GUILD_DELEGATION] = (s, r) => GuildMemberChange(s, r.Str(21), PACKET_REPLY_ID.R_GUILD_DELEGATION_OK, r);
			Handlers[TPACKET_CS.T_GUILD_WAR_ASK] = (s, r) => GuildLinkChange(s, LINK_ASK, r.Str(21), 1, g => g.Wars, 3, PACKET_REPLY_ID.R_GUILD_WAR_ASK_OK);
			Handlers[TPACKET_CS.T_GUILD_WAR_CANCEL] = (s, r) => GuildLinkChange(s, LINK_CANCEL, r.Str(21), 1, g => g.Wars, 3, PACKET_REPLY_ID.R_GUILD_WAR_CANCEL_OK);
			Handlers[TPACKET_CS.T_GUILD_WAR_ANSWER] = (s, r) => GuildLinkChange(s, LINK_ANSWER, r.Str(21), 1, g => g.Wars, 3, PACKET_REPLY_ID.R_GUILD_WAR_ANSWER_OK);
			Handlers[TPACKET_CS.T_GUILD_WAR_YIELD] = (s, r) => GuildLinkChange(s, LINK_END, r.Str(21), 1, g => g.Wars, 3, PACKET_REPLY_ID.R_GUILD_WAR_YIELD_OK);
			Handlers[TPACKET_CS.T_GUILD_ALLIANCE_ASK] = (s, r) => GuildLinkChange(s, LINK_ASK, r.Str(21), 1, g => g.Alliances, 2, PACKET_REPLY_ID.R_GUILD_ALLIANCE_ASK_OK);
			Handlers[TPACKET_CS.T_GUILD_ALLIANCE_CANCEL] = (s, r) => GuildLinkChange(s, LINK_CANCEL, r.Str(21), 1, g => g.Alliances, 2, PACKET_REPLY_ID.R_GUILD_ALLIANCE_CANCEL_OK);
			Handlers[TPACKET_CS.T_GUILD_ALLIANCE_ANSWER] = (s, r) => GuildLinkChange(s, LINK_ANSWER, r.Str(21), r.Int(), g => g.Alliances, 2, PACKET_REPLY_ID.R_GUILD_ALLIANCE_ANSWER_OK);
			Handlers[TPACKET_CS.T_GUILD_ALLIANCE_BREAK] = (s, r) => GuildLinkChange(s, LINK_END, r.Str(21), 1, g => g.Alliances, 2, PACKET_REPLY_ID.R_GUILD_ALLIANCE_BREAK_OK);
			Handlers[19] = (s, r) => SetOption(s, r, PACKET_REPLY_ID.R_SET_COMMUNITY_OPTION_INFO_OK);
			Handlers[20] = (s, r) => SetOption(s, r, PACKET_REPLY_ID.R_SET_AUTO_HUNT_INFO_OK);
			Handlers[31] = RankInfo;
			Handlers[78] = Coupon;
			Handlers[80] = (s, r) => { s.Send(WriteMailbox(s)); };
			Handlers[81] = MailboxToInventory;
			Handlers[83] = DayGold;
			Handlers[37] = Quest;
		}

		static string NameOf(Session session)
		{
			return session.Object == null ? null : session.Object.Avatar.Name;
		}

		/// <summary>The session playing a character, if it is in the world.</summary>
		Session InWorld(string name)
		{
			return string.IsNullOrEmpty(name) ? null : Sessions.Find(s => NameOf(s) == name);
		}

		static Reply Chat(int type, string name, string message)
		{
			return new Reply(PACKET_REPLY_ID.R_CHAT_INFO).Int(type).Str(name, 21).Str(message, 101);
		}

		/// <summary>R_COMMUNITY_OK: [result][kind][object index][unique number] of the other player.</summary>
		static void SendCommunity(Session to, int result, int kind, Session other)
		{
			WorldObject obj = other == null ? null : other.Object;
			to.Send(new Reply(PACKET_REPLY_ID.R_COMMUNITY_OK).Int(result).Int(kind).Int(obj == null ? 0 : obj.ObjectIndex).Int(obj == null ? 0 : obj.UniqueNumber));
		}

		// ---------------------------------------------------------------- chat

		/// <summary>T_CHAT: [type][message 101][name 21]. Normal chat reaches the zone; all and trade
		/// reach the world; tribe the same tribe; party and guild their members; a whisper (and the
		/// refusal a client sends back, type 9) the named player. A whisper to nobody gets a system line.</summary>
		void Chat(Session session, Request request)
		{
			int type = request.Int();
			string message = request.Str(101);
			string target = request.Str(21);
			string name = NameOf(session);
			if (name == null)
			{
				return;
			}
			List<Session> to;
			if (type == CHAT_WHISPER || type == CHAT_WHISPER_REFUSED)
			{
				Session other = InWorld(target);
				if (other == null)
				{
					session.Send(Chat(CHAT_SYSTEM, target, " 대상이 존재 하지 않습니다. "));
					return;
				}
				to = new List<Session> { other };
			}
			else if (type == CHAT_PARTY)
			{
				Party party = PartyOf(name);
				to = party == null ? new List<Session>() : party.Members.ConvertAll(InWorld).FindAll(s => s != null);
			}
			else if (type == CHAT_GUILD)
			{
				Guild guild = GuildOf(name);
				to = guild == null ? new List<Session>() : guild.Members.ConvertAll(m => InWorld(m.Name)).FindAll(s => s != null);
			}
			else if (type == CHAT_NORMAL)
			{
				to = Sessions.FindAll(s => s.Object != null && s.ZoneNumber == session.ZoneNumber);
			}
			else if (type == CHAT_TRIBE)
			{
				to = Sessions.FindAll(s => s.Object != null && s.Object.Avatar.Tribe == session.Object.Avatar.Tribe);
			}
			else if (type == CHAT_ALL || type == CHAT_TRADE)
			{
				to = Sessions.FindAll(s => s.Object != null);
			}
			else
			{
				return;
			}
			foreach (Session other in to)
			{
				other.Send(Chat(type, name, message));
			}
		}

		// ---------------------------------------------------------------- T_COMMUNITY

		/// <summary>T_COMMUNITY: [kind][object index or answer or slot][unique number]. Friend and party
		/// invitations (request, withdraw, answer), friend removal and the friend list.</summary>
		void Community(Session session, Request request)
		{
			int kind = request.Int();
			int first = request.Int();
			int second = request.Int();
			if (NameOf(session) == null)
			{
				SendCommunity(session, -1, kind, null);
				return;
			}
			switch (kind)
			{
				case FRIEND_REQUEST:
				case PARTY_REQUEST:
					Invite(session, kind, FindObject(session.ZoneNumber, first, second));
					break;
				case FRIEND_REQUEST_REJECT:
				case PARTY_REQUEST_REJECT:
					Withdraw(session, kind);
					break;
				case FRIEND_REQUEST_OK:
					FriendAnswer(session, first == 1);
					break;
				case PARTY_REQUEST_OK:
					PartyAnswer(session, first == 1);
					break;
				case FRIEND_RELEASE:
					FriendRelease(session, first);
					break;
				case FRIEND_JOIN_LIST_DISPLAY:
					FriendList(session);
					break;
				case TRADE:
					TradeAsk(session, FindObject(session.ZoneNumber, first, second));
					break;
				case TRADE_OK:
					TradeAnswer(session, first == 1);
					break;
				case TRADE_CANCEL:
					TradeCancel(session);
					break;
				case TRADE_REGISTER:
					TradeRegister(session);
					break;
				case TRADE_EXCHANGE:
					TradeApprove(session);
					break;
				case PVP:
				case PVP_REJECT:
				case PVP_OK:
					Duel(session, kind, first, second);
					break;
				default:
					SendCommunity(session, -1, kind, null);
					break;
			}
		}

		Session FindObject(int zone, int objectIndex, int uniqueNumber)
		{
			WorldObject obj = GetZone(zone).Objects.Find(o => o.Sort == WorldObject.AVATAR && o.ObjectIndex == objectIndex && o.UniqueNumber == uniqueNumber);
			return obj == null ? null : obj.Session;
		}

		/// <summary>An invitation to a player in the same zone. Friend: 2 = busy, 3 = not here, 7 = the
		/// other refuses friend requests (option slot 3), 6 = own list full, 8 = the other's list full.
		/// Party: 2 = busy or already in a party, 3 = not here, 4 = the other refuses (slot 4), 1 = own
		/// party full. The invited player gets result 4 (friend) or 5 (party).</summary>
		void Invite(Session session, int kind, Session target)
		{
			Dictionary<Session, Session> asks = kind == FRIEND_REQUEST ? mFriendAsk : mPartyAsk;
			int result = 0;
			if (target == null || target == session)
			{
				result = 3;
			}
			else if (asks.ContainsKey(target) || asks.ContainsValue(session))
			{
				result = 2;
			}
			else if (target.Object.Avatar.CommunityOption[kind == FRIEND_REQUEST ? 3 : 4] != 1)
			{
				result = kind == FRIEND_REQUEST ? 7 : 4;
			}
			else if (kind == FRIEND_REQUEST && FreeSlot(NameOf(session)) < 0)
			{
				result = 6;
			}
			else if (kind == FRIEND_REQUEST && FreeSlot(NameOf(target)) < 0)
			{
				result = 8;
			}
			else if (kind == PARTY_REQUEST && PartyOf(NameOf(target)) != null)
			{
				result = 2;
			}
			else if (kind == PARTY_REQUEST && PartyOf(NameOf(session)) != null && PartyOf(NameOf(session)).Members.Count >= PartyOf(NameOf(session)).MemberNum)
			{
				result = 1;
			}
			SendCommunity(session, result, kind, target);
			if (result == 0)
			{
				asks[target] = session;
				SendCommunity(target, kind == FRIEND_REQUEST ? 4 : 5, kind, session);
			}
		}

		/// <summary>The inviter withdraws: 0 to the inviter, 2 to the invited (its popup closes).</summary>
		void Withdraw(Session session, int kind)
		{
			Dictionary<Session, Session> asks = kind == FRIEND_REQUEST_REJECT ? mFriendAsk : mPartyAsk;
			Session target = null;
			foreach (KeyValuePair<Session, Session> ask in asks)
			{
				if (ask.Value == session)
				{
					target = ask.Key;
				}
			}
			SendCommunity(session, target == null ? -1 : 0, kind, target);
			if (target != null)
			{
				asks.Remove(target);
				SendCommunity(target, 2, kind, session);
			}
		}

		/// <summary>A trade request: 3 = not here, 2 = either side busy, 1 = the other refuses trades
		/// (option slot 2). The asked player gets result 4.</summary>
		void TradeAsk(Session session, Session target)
		{
			int result = 0;
			if (target == null || target == session)
			{
				result = 3;
			}
			else if (mTradeAsk.ContainsKey(target) || mTradeAsk.ContainsValue(session) || Me(session).TradePartner != null || Me(target).TradePartner != null)
			{
				result = 2;
			}
			else if (target.Object.Avatar.CommunityOption[2] != 1)
			{
				result = 1;
			}
			SendCommunity(session, result, TRADE, target);
			if (result == 0)
			{
				mTradeAsk[target] = session;
				SendCommunity(target, 4, TRADE, session);
			}
		}

		/// <summary>The asked player's answer: taken, both windows open (5 to the asker, 6 to the
		/// asked); refused, 1 to the asker and 2 to the asked.</summary>
		void TradeAnswer(Session session, bool accept)
		{
			Session asker = TakeAsk(mTradeAsk, session);
			if (asker == null)
			{
				SendCommunity(session, -1, TRADE_OK, null);
				return;
			}
			if (accept)
			{
				StartTrade(asker, session);
			}
			SendCommunity(asker, accept ? 5 : 1, TRADE_OK, session);
			SendCommunity(session, accept ? 6 : 2, TRADE_OK, asker);
		}

		/// <summary>Either side cancels an open trade: the offers go back, both get result 3.</summary>
		void TradeCancel(Session session)
		{
			Session partner = Me(session).TradePartner == null ? null : TradeSession(Me(session));
			if (partner == null || !EndTrade(session, false))
			{
				SendCommunity(session, -1, TRADE_CANCEL, null);
				return;
			}
			SendCommunity(session, 3, TRADE_CANCEL, partner);
			SendCommunity(partner, 3, TRADE_CANCEL, session);
		}

		Session TakeAsk(Dictionary<Session, Session> asks, Session session)
		{
			Session inviter;
			if (!asks.TryGetValue(session, out inviter))
			{
				return null;
			}
			asks.Remove(session);
			return NameOf(inviter) == null ? null : inviter;
		}

		// ---------------------------------------------------------------- friends

		int FreeSlot(string name)
		{
			return Array.IndexOf(FriendsOf(name), null);
		}

		string[] FriendsOf(string name)
		{
			string[] friends;
			if (!Friends.TryGetValue(name, out friends))
			{
				friends = new string[FRIEND_SLOTS];
				Friends[name] = friends;
			}
			return friends;
		}

		/// <summary>R_FRIEND_INFO: [state][slot][name 21][zone][tribe][tribe 2][level][sort][guild 21][mark][mark colour].</summary>
		Reply FriendInfo(int state, int slot, string name)
		{
			Session friend = InWorld(name);
			Avatar avatar = friend == null ? null : friend.Object.Avatar;
			Guild guild = GuildOf(name);
			Reply reply = new Reply(PACKET_REPLY_ID.R_FRIEND_INFO).Int(state).Int(slot).Str(name, 21);
			reply.Int(friend == null ? 0 : friend.ZoneNumber).Int(avatar == null ? 0 : avatar.Tribe).Int(0).Int(avatar == null ? 0 : avatar.Level).Int(0);
			return reply.Str(guild == null ? string.Empty : guild.Name, 21).Int(guild == null ? 0 : guild.MarkSort).Int(guild == null ? 0 : guild.MarkColor);
		}

		/// <summary>The invited player answers (T_COMMUNITY 12, 1 = yes). Yes: 6 to the answerer (its
		/// response popup closes), 1 to the inviter (now friends), each gets the other in a free slot
		/// (state 1 names the slot, state 5 the details); already friends: 6 to the answerer, 5 to the
		/// inviter; a list filled meanwhile: 4 and 3. No: 2 to the answerer, 5 of the request (refused)
		/// to the inviter.</summary>
		void FriendAnswer(Session session, bool yes)
		{
			Session inviter = TakeAsk(mFriendAsk, session);
			if (inviter == null)
			{
				SendCommunity(session, 2, FRIEND_REQUEST_OK, null);
				return;
			}
			string name = NameOf(session), other = NameOf(inviter);
			if (!yes)
			{
				SendCommunity(session, 2, FRIEND_REQUEST_OK, inviter);
				SendCommunity(inviter, 5, FRIEND_REQUEST, session);
				return;
			}
			if (Array.IndexOf(FriendsOf(name), other) >= 0)
			{
				SendCommunity(session, 6, FRIEND_REQUEST_OK, inviter);
				SendCommunity(inviter, 5, FRIEND_REQUEST_OK, session);
				return;
			}
			if (FreeSlot(name) < 0 || FreeSlot(other) < 0)
			{
				SendCommunity(session, 4, FRIEND_REQUEST_OK, inviter);
				SendCommunity(inviter, 3, FRIEND_REQUEST_OK, session);
				return;
			}
			int slot = FreeSlot(name), otherSlot = FreeSlot(other);
			FriendsOf(name)[slot] = other;
			FriendsOf(other)[otherSlot] = name;
			SendCommunity(session, 6, FRIEND_REQUEST_OK, inviter);
			SendCommunity(inviter, 1, FRIEND_REQUEST_OK, session);
			session.Send(FriendInfo(1, slot, other));
			session.Send(FriendInfo(5, slot, other));
			inviter.Send(FriendInfo(1, otherSlot, name));
			inviter.Send(FriendInfo(5, otherSlot, name));
		}

		/// <summary>T_COMMUNITY(13, slot): the friend in the slot goes from both lists; 2 = an empty slot.</summary>
		void FriendRelease(Session session, int slot)
		{
			string name = NameOf(session);
			string[] friends = FriendsOf(name);
			if (slot < 0 || slot >= FRIEND_SLOTS || friends[slot] == null)
			{
				SendCommunity(session, 2, FRIEND_RELEASE, null);
				return;
			}
			string other = friends[slot];
			friends[slot] = null;
			SendCommunity(session, 0, FRIEND_RELEASE, null);
			session.Send(FriendInfo(3, slot, other));
			int otherSlot = Array.IndexOf(FriendsOf(other), name);
			if (otherSlot >= 0)
			{
				FriendsOf(other)[otherSlot] = null;
				Session friend = InWorld(other);
				if (friend != null)
				{
					friend.Send(FriendInfo(3, otherSlot, name));
				}
			}
		}

		/// <summary>T_COMMUNITY(14): each friend in the world in its slot (state 1) and with its zone, level
		/// and guild (state 5); the client lists the others, offline, from the names it got at login.</summary>
		void FriendList(Session session)
		{
			string[] friends = FriendsOf(NameOf(session));
			SendCommunity(session, 0, FRIEND_JOIN_LIST_DISPLAY, null);
			for (int i = 0; i < FRIEND_SLOTS; i++)
			{
				if (friends[i] != null && InWorld(friends[i]) != null)
				{
					session.Send(FriendInfo(1, i, friends[i]));
					session.Send(FriendInfo(5, i, friends[i]));
				}
			}
		}

		// ---------------------------------------------------------------- party

		Party PartyOf(string name)
		{
			return name == null ? null : Parties.Find(p => p.Members.Contains(name));
		}

		/// <summary>R_OBJECT_PARTY_INFO: [object index][unique number][kind][G_PARTY_INFO: name 21, unite
		/// name 21, member number, item rule, search rule, 5 member names 21]. No party = zeros.</summary>
		static Reply PartyInfo(WorldObject obj, int kind, Party party)
		{
			Reply reply = new Reply(PACKET_REPLY_ID.R_OBJECT_PARTY_INFO).Int(obj == null ? 0 : obj.ObjectIndex).Int(obj == null ? 0 : obj.UniqueNumber).Int(kind);
			if (party == null)
			{
				return reply.Zero(159);
			}
			reply.Str(party.Name, 21).Str(string.Empty, 21).Int(party.MemberNum).Int(party.ItemRule).Int(party.SearchRule);
			for (int i = 0; i < PARTY_SLOTS; i++)
			{
				reply.Str(i < party.Members.Count ? party.Members[i] : string.Empty, 21);
			}
			return reply;
		}

		/// <summary>The players in a zone who see a player's party name change on its figure.</summary>
		void TellZone(Session session, int kind, Party party, Party skip)
		{
			foreach (WorldObject other in GetZone(session.ZoneNumber).Objects)
			{
				if (other.Session != null && (skip == null || !skip.Members.Contains(NameOf(other.Session))))
				{
					other.Session.Send(PartyInfo(session.Object, kind, party));
				}
			}
		}

		/// <summary>Every member in the world gets its own object with the kind and the party.</summary>
		void TellMembers(Party party, int kind, string skip)
		{
			foreach (string member in party.Members)
			{
				Session s = InWorld(member);
				if (s != null && member != skip)
				{
					s.Send(PartyInfo(s.Object, kind, party));
				}
			}
		}

		/// <summary>T_PARTY_CREATE / T_PARTY_OPTION: [member number][item rule][search rule]. Create: 1 =
		/// already in a party or a size outside 2..5. Option: only the leader, and no fewer places than
		/// members (1).</summary>
		void PartySetting(Session session, Request request, bool create)
		{
			int memberNum = request.Int(), itemRule = request.Int(), searchRule = request.Int();
			string name = NameOf(session);
			Party party = PartyOf(name);
			bool ok = name != null && memberNum >= 2 && memberNum <= PARTY_SLOTS
				&& (create ? party == null : party != null && party.Name == name && memberNum >= party.Members.Count);
			session.Send(new Reply(create ? PACKET_REPLY_ID.R_PARTY_CREATE_OK : PACKET_REPLY_ID.R_PARTY_OPTION_OK).Int(ok ? 0 : 1));
			if (!ok)
			{
				return;
			}
			if (create)
			{
				party = new Party { Name = name };
				party.Members.Add(name);
				Parties.Add(party);
			}
			party.MemberNum = memberNum;
			party.ItemRule = itemRule;
			party.SearchRule = searchRule;
			if (create)
			{
				TellZone(session, JOIN_PARTY, party, null);
			}
			else
			{
				TellMembers(party, JOIN_PARTY_REFRESH, null);
			}
		}

		/// <summary>R_PARTY_MEMBER_INFO: [party name 21][member name 21][tribe][tribe 2][level][zone]
		/// [x][y][z][life max][life] (as UIPartyMatching.UpdatePartyMemberInfo takes them).</summary>
		Reply MemberInfo(Party party, string member)
		{
			Session s = InWorld(member);
			Reply reply = new Reply(PACKET_REPLY_ID.R_PARTY_MEMBER_INFO).Str(party.Name, 21).Str(member, 21);
			if (s == null)
			{
				return reply.Zero(36);
			}
			WorldObject obj = s.Object;
			return reply.Int(obj.Avatar.Tribe).Int(0).Int(obj.Avatar.Level).Int(s.ZoneNumber).Float(obj.X).Float(obj.Y).Float(obj.Z).Int(obj.LifeMax).Int(obj.Life);
		}

		/// <summary>T_PARTY_SEARCH: each open party with room (kind 4, then its members); 1 = in a party
		/// already or none found.</summary>
		void PartySearch(Session session, Request request)
		{
			List<Party> found = Parties.FindAll(p => p.SearchRule == 1 && p.Members.Count < p.MemberNum);
			bool ok = NameOf(session) != null && PartyOf(NameOf(session)) == null && found.Count > 0;
			if (ok)
			{
				foreach (Party party in found)
				{
					Session leader = InWorld(party.Name);
					session.Send(PartyInfo(leader == null ? null : leader.Object, JOIN_PARTY_GATHER_INFO, party));
					foreach (string member in party.Members)
					{
						session.Send(MemberInfo(party, member));
					}
				}
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_PARTY_SEARCH_OK).Int(ok ? 0 : 1));
		}

		/// <summary>T_PARTY_ENTER [party name 21] / T_PARTY_INSERT (the first open party with room):
		/// 1 = no such party, 2 = full, 3 = already in a party.</summary>
		void PartyJoin(Session session, int replyId, Party party)
		{
			string name = NameOf(session);
			int result = name == null || PartyOf(name) != null ? 3 : party == null ? 1 : party.Members.Count >= party.MemberNum ? 2 : 0;
			session.Send(new Reply(replyId).Int(result));
			if (result == 0)
			{
				Join(session, party);
			}
		}

		/// <summary>A player joins: the members hear of the newcomer (kind 5), the newcomer and its zone
		/// get kind 1.</summary>
		void Join(Session session, Party party)
		{
			party.Members.Add(NameOf(session));
			TellMembers(party, JOIN_PARTY_NEW_MEMBER, NameOf(session));
			TellZone(session, JOIN_PARTY, party, party);
			session.Send(PartyInfo(session.Object, JOIN_PARTY, party));
		}

		/// <summary>T_PARTY_MEMBER: each member's state; 1 = not in a party.</summary>
		void PartyMembers(Session session, Request request)
		{
			Party party = PartyOf(NameOf(session));
			session.Send(new Reply(PACKET_REPLY_ID.R_PARTY_MEMBER_OK).Int(party == null ? 1 : 0));
			if (party != null)
			{
				foreach (string member in party.Members)
				{
					session.Send(MemberInfo(party, member));
				}
			}
		}

		/// <summary>The party loses a member; a leader who goes hands the party (and its name) to the next.</summary>
		void RemoveMember(Party party, string name)
		{
			party.Members.Remove(name);
			if (party.Members.Count == 0)
			{
				Parties.Remove(party);
			}
			else
			{
				party.Name = party.Members[0];
			}
		}

		/// <summary>T_PARTY_LEAVE: 1 = not in a party. The leaver and its zone get kind 8, the others kind 7.</summary>
		void PartyLeave(Session session, Request request)
		{
			string name = NameOf(session);
			Party party = PartyOf(name);
			session.Send(new Reply(PACKET_REPLY_ID.R_PARTY_LEAVE_OK).Int(party == null ? 1 : 0));
			if (party == null)
			{
				return;
			}
			RemoveMember(party, name);
			TellZone(session, PARTY_MEMBER_QUIT, null, party);
			TellMembers(party, PARTY_MEMBER_EXIT, null);
		}

		/// <summary>T_PARTY_BANISH [name 21]: only the leader, a member other than itself (else 1). The
		/// member and its zone get kind 10, the rest kind 9.</summary>
		void PartyBanish(Session session, Request request)
		{
			string target = request.Str(21);
			string name = NameOf(session);
			Party party = PartyOf(name);
			bool ok = party != null && party.Name == name && target != name && party.Members.Contains(target);
			session.Send(new Reply(PACKET_REPLY_ID.R_PARTY_BANISH_OK).Int(ok ? 0 : 1));
			if (!ok)
			{
				return;
			}
			RemoveMember(party, target);
			Session kicked = InWorld(target);
			if (kicked != null)
			{
				TellZone(kicked, PARTY_MEMBER_KICK_OUT, null, party);
			}
			TellMembers(party, PARTY_KICK_OUT, null);
		}

		/// <summary>T_PARTY_GATHER: a party member calls for members for GATHER_SECONDS; 1 = not in a party
		/// or a call running. The zone sees the call (kind 3), the members the time (R_GATHER_TIME_INFO),
		/// and 0 when it ends.</summary>
		void PartyGather(Session session, Request request)
		{
			Party party = PartyOf(NameOf(session));
			bool ok = party != null && !mGathering.Contains(party);
			session.Send(new Reply(PACKET_REPLY_ID.R_PARTY_GATHER_OK).Int(ok ? 0 : 1));
			if (!ok)
			{
				return;
			}
			mGathering.Add(party);
			foreach (WorldObject other in GetZone(session.ZoneNumber).Objects)
			{
				if (other.Session != null)
				{
					other.Session.Send(PartyInfo(session.Object, JOIN_PARTY_GATHER, party));
				}
			}
			GatherTime(party, GATHER_SECONDS);
			Timer timer = null;
			timer = new Timer(_ =>
			{
				lock (this)
				{
					mGathering.Remove(party);
					GatherTime(party, 0);
				}
				timer.Dispose();
			}, null, GATHER_SECONDS * 1000, Timeout.Infinite);
		}

		readonly List<Party> mGathering = new List<Party>();

		void GatherTime(Party party, int seconds)
		{
			foreach (string member in party.Members)
			{
				Session s = InWorld(member);
				if (s != null)
				{
					s.Send(new Reply(PACKET_REPLY_ID.R_GATHER_TIME_INFO).Int(seconds));
				}
			}
		}

		/// <summary>T_PARTY_SUMMON [name 21]: the leader calls a member to its zone; 1 = not the leader,
		/// not a member or not in the world. The member gets R_PARTY_SUMMON_ASK with the zone.</summary>
		void PartySummon(Session session, Request request)
		{
			string target = request.Str(21);
			string name = NameOf(session);
			Party party = PartyOf(name);
			Session member = party != null && party.Name == name && target != name && party.Members.Contains(target) ? InWorld(target) : null;
			session.Send(new Reply(PACKET_REPLY_ID.R_PARTY_SUMMON_OK).Int(member == null ? 1 : 0));
			if (member != null)
			{
				member.Send(new Reply(PACKET_REPLY_ID.R_PARTY_SUMMON_ASK).Int(session.ZoneNumber));
			}
		}

		/// <summary>The invited player answers a party invitation (T_COMMUNITY 17, 1 = yes). Yes: 4 to the
		/// answerer (its response popup closes) and the join; an inviter without a party makes one of
		/// five. 1 to the inviter / 2 to the answerer when the party is full or the answerer already in
		/// one. No: 7 to the answerer, 4 of the request to the inviter (refused).</summary>
		void PartyAnswer(Session session, bool yes)
		{
			Session inviter = TakeAsk(mPartyAsk, session);
			if (inviter == null)
			{
				SendCommunity(session, 7, PARTY_REQUEST_OK, null);
				return;
			}
			if (!yes)
			{
				SendCommunity(session, 7, PARTY_REQUEST_OK, inviter);
				SendCommunity(inviter, 4, PARTY_REQUEST, session);
				return;
			}
			Party party = PartyOf(NameOf(inviter));
			if (PartyOf(NameOf(session)) != null || (party != null && party.Members.Count >= party.MemberNum))
			{
				SendCommunity(session, 2, PARTY_REQUEST_OK, inviter);
				SendCommunity(inviter, 1, PARTY_REQUEST_OK, session);
				return;
			}
			SendCommunity(session, 4, PARTY_REQUEST_OK, inviter);
			if (party == null)
			{
				party = new Party { Name = NameOf(inviter), MemberNum = PARTY_SLOTS, ItemRule = 1, SearchRule = 1 };
				party.Members.Add(party.Name);
				Parties.Add(party);
				TellZone(inviter, JOIN_PARTY, party, null);
			}
			Join(session, party);
		}

		// ---------------------------------------------------------------- guild

		// R_OBJECT_GUILD_INFO kinds: joined, another guild's details, the joining times, left,
		// expelled, the members or applicants changed, the guild's figures changed.
		const int GUILD_JOIN = 1, GUILD_OTHER = 2, GUILD_TIMES = 4, GUILD_LEAVE = 12, GUILD_EXPELLED = 14, GUILD_LIST = 18, GUILD_REFRESH = 23;
		const int GUILD_PERMIT_SLOTS = 10, GUILD_SEARCH_PAGE = 5, GUILD_CREATE_SILVER = 100000;

		public readonly List<Guild> Guilds = new List<Guild>();
		/// <summary>The guild each player has asked to join.</summary>
		readonly Dictionary<string, Guild> mGuildAsk = new Dictionary<string, Guild>();

		Guild GuildOf(string name)
		{
			return name == null ? null : Guilds.Find(g => g.Members.Exists(m => m.Name == name));
		}

		Avatar AvatarNamed(string name)
		{
			foreach (Account account in Accounts.Values)
			{
				Avatar avatar = Array.Find(account.Avatars, a => a != null && a.Name == name);
				if (avatar != null)
				{
					return avatar;
				}
			}
			return null;
		}

		/// <summary>The guild part of G_AVATAR_INFO, 95 bytes: create time, apply time, guild applied to
		/// 21, enter and leave time, guild name 21, mark, mark colour, role (1 = master), call name 21,
		/// flag state.</summary>
		public static void WriteAvatarGuild(Reply reply, Avatar avatar)
		{
			Guild guild = avatar.Guild;
			GuildMember member = guild == null ? null : guild.Members.Find(m => m.Name == avatar.Name);
			if (member == null)
			{
				reply.Zero(95);
				return;
			}
			reply.Int(guild.Master == avatar.Name ? guild.Foundation : 0).Int(0).Str(string.Empty, 21).Int(member.Time).Int(0);
			WriteGuildBadge(reply, avatar);
		}

		/// <summary>Guild name 21, mark, mark colour, role (1 = master), call name 21, flag state: 58
		/// bytes, the end of the guild part of G_AVATAR_INFO and its place in G_OBJECT_FOR_AVATAR.</summary>
		public static void WriteGuildBadge(Reply reply, Avatar avatar)
		{
			Guild guild = avatar.Guild;
			GuildMember member = guild == null ? null : guild.Members.Find(m => m.Name == avatar.Name);
			if (member == null)
			{
				reply.Zero(58);
				return;
			}
			reply.Str(guild.Name, 21).Int(guild.MarkSort).Int(guild.MarkColor).Int(guild.Master == avatar.Name ? 1 : member.Role).Str(member.CallName, 21).Int(0);
		}

		static int MaxMembers(Guild guild)
		{
			return guild.Grade == 1 ? 10 : guild.Grade == 2 ? 30 : 50;
		}

		/// <summary>G_GUILD_INFO, 6885 bytes: name, mark, tribe, foundation, master, grade, members,
		/// score, safe, shop, notice 241, donations (none), 10 applicants, 50 members (name, level,
		/// role 1 = master), powers, call names, login times; delegation, alliances and wars follow as zeros.</summary>
		static void WriteGuild(Reply reply, Guild guild)
		{
			if (guild == null)
			{
				reply.Zero(6885);
				return;
			}
			reply.Str(guild.Name, 21).Int(guild.MarkSort).Int(guild.MarkColor).Int(guild.Tribe).Int(guild.Foundation).Str(guild.Master, 21);
			reply.Int(guild.Grade).Int(guild.Members.Count).Int(0).Int(guild.Score).Int(guild.Safe).Zero(4 + 8).Int(guild.ShopStep).Str(guild.Notice, 241).Zero(870);
			for (int i = 0; i < GUILD_PERMIT_SLOTS; i++) reply.Int(i < guild.Permits.Count ? guild.Permits[i].Time : 0);
			for (int i = 0; i < GUILD_PERMIT_SLOTS; i++) reply.Str(i < guild.Permits.Count ? guild.Permits[i].Name : string.Empty, 21);
			for (int i = 0; i < GUILD_PERMIT_SLOTS; i++) reply.Int(i < guild.Permits.Count ? guild.Permits[i].Level : 0);
			for (int i = 0; i < 50; i++) reply.Str(i < guild.Members.Count ? guild.Members[i].Name : string.Empty, 21);
			for (int i = 0; i < 50; i++) reply.Int(i < guild.Members.Count ? guild.Members[i].Level : 0);
			for (int i = 0; i < 50; i++) reply.Int(i >= guild.Members.Count ? 0 : guild.Members[i].Name == guild.Master ? 1 : guild.Members[i].Role);
			for (int i = 0; i < 50; i++) for (int j = 0; j < 10; j++) reply.Int(i < guild.Members.Count ? guild.Members[i].Power[j] : 0);
			for (int i = 0; i < 50; i++) reply.Str(i < guild.Members.Count ? guild.Members[i].CallName : string.Empty, 21);
			for (int i = 0; i < 50; i++) reply.Int(i < guild.Members.Count ? guild.Members[i].Time : 0);
			reply.Zero(25);
			Links(reply, guild.Alliances.Sent, 2, true, true);
			Links(reply, guild.Alliances.Received, 2, true, true);
			Links(reply, guild.Alliances.Agreed, 2, false, true);
			Links(reply, guild.BrokenAlliances, 10, true, true);
			Links(reply, guild.Wars.Sent, 3, true, false).Zero(12);
			Links(reply, guild.Wars.Sent, 3, false, true);
			Links(reply, guild.Wars.Received, 3, true, false).Zero(12);
			Links(reply, guild.Wars.Received, 3, false, true);
			Links(reply, guild.Wars.Agreed, 3, true, true);
			for (int i = 0; i < 3; i++) reply.Int(i < guild.Wars.Agreed.Count ? guild.Wars.Agreed[i].Kill : 0).Int(i < guild.Wars.Agreed.Count ? guild.Wars.Agreed[i].Death : 0);
		}

		/// <summary>The slots of a link list: their times, then their names.</summary>
		static Reply Links(Reply reply, List<GuildLink> links, int slots, bool times, bool names)
		{
			for (int i = 0; times && i < slots; i++) reply.Int(i < links.Count ? links[i].Time : 0);
			for (int i = 0; names && i < slots; i++) reply.Str(i < links.Count ? links[i].Name : string.Empty, 21);
			return reply;
		}

		/// <summary>R_OBJECT_GUILD_INFO: [object index][unique number][kind][member slot][G_GUILD_INFO]
		/// [create time][apply time][guild applied to 21][enter time][leave time], for a player.</summary>
		Reply GuildInfo(WorldObject obj, int kind, Guild guild, string name)
		{
			Guild asked;
			mGuildAsk.TryGetValue(name ?? string.Empty, out asked);
			GuildMember member = guild == null ? null : guild.Members.Find(m => m.Name == name);
			Reply reply = new Reply(PACKET_REPLY_ID.R_OBJECT_GUILD_INFO).Int(obj == null ? 0 : obj.ObjectIndex).Int(obj == null ? 0 : obj.UniqueNumber).Int(kind);
			reply.Int(member == null ? 0 : guild.Members.IndexOf(member));
			WriteGuild(reply, guild);
			GuildMember permit = asked == null ? null : asked.Permits.Find(m => m.Name == name);
			reply.Int(guild != null && guild.Master == name ? guild.Foundation : 0).Int(permit == null ? 0 : permit.Time).Str(asked == null ? string.Empty : asked.Name, 21);
			return reply.Int(member == null ? 0 : member.Time).Int(0);
		}

		/// <summary>A player's guild change, told to it and to everyone in its zone.</summary>
		void TellZoneGuild(Session session, int kind, Guild guild)
		{
			foreach (WorldObject other in GetZone(session.ZoneNumber).Objects)
			{
				if (other.Session != null)
				{
					other.Session.Send(GuildInfo(session.Object, kind, guild, NameOf(session)));
				}
			}
		}

		void TellGuild(Guild guild, int kind)
		{
			foreach (GuildMember member in guild.Members)
			{
				Session s = InWorld(member.Name);
				if (s != null)
				{
					s.Send(GuildInfo(s.Object, kind, guild, member.Name));
				}
			}
		}

		/// <summary>T_GUILD_CREATE: [name 21][mark][mark colour]. 1 = no name or not the fee in silver,
		/// 2 = the name is taken, 3 = already in a guild. The founder pays the fee and is its master.</summary>
		void GuildCreate(Session session, Request request)
		{
			string guildName = request.Str(21);
			int markSort = request.Int(), markColor = request.Int();
			string name = NameOf(session);
			int result = name == null || GuildOf(name) != null ? 3 : string.IsNullOrWhiteSpace(guildName) || session.Object.Avatar.Silver < GUILD_CREATE_SILVER ? 1 : Guilds.Exists(g => g.Name == guildName) ? 2 : 0;
			if (result != 0)
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_CREATE_OK).Int(result));
				return;
			}
			session.Object.Avatar.Silver -= GUILD_CREATE_SILVER;
			SendSilver(session);
			Guild guild = new Guild { Name = guildName, Master = name, MarkSort = markSort, MarkColor = markColor, Tribe = session.Object.Avatar.Tribe, Foundation = Now() };
			guild.Members.Add(new GuildMember { Name = name, Level = session.Object.Avatar.Level, Time = Now() });
			Guilds.Add(guild);
			session.Object.Avatar.Guild = guild;
			if (mGuildAsk.ContainsKey(name))
			{
				mGuildAsk[name].Permits.RemoveAll(m => m.Name == name);
				mGuildAsk.Remove(name);
			}
			// The guild first: the client's success reloads the guild page from it.
			TellZoneGuild(session, GUILD_JOIN, guild);
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_CREATE_OK).Int(0));
		}

		/// <summary>T_GUILD_SEARCH: [name 21][sort][first, from 1]. The guilds of that name (all when
		/// empty): [result][count], then the page of five from the first (kind 2). 1 = none.</summary>
		void GuildSearch(Session session, Request request)
		{
			string guildName = request.Str(21);
			request.Int();
			int first = Math.Max(request.Int(), 1);
			List<Guild> found = Guilds.FindAll(g => guildName == string.Empty || g.Name == guildName);
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_SEARCH_OK).Int(found.Count == 0 ? 1 : 0).Int(found.Count));
			for (int i = first - 1; i < found.Count && i < first - 1 + GUILD_SEARCH_PAGE; i++)
			{
				session.Send(GuildInfo(session.Object, GUILD_OTHER, found[i], null));
			}
		}

		/// <summary>T_GUILD_PERMIT: [guild 21]. 1 = no such guild, 2 = in a guild or asking one
		/// already, 3 = no room for members or applicants. The applicant gets its times (kind 4), the
		/// members the list (kind 18).</summary>
		void GuildPermit(Session session, Request request)
		{
			string guildName = request.Str(21);
			string name = NameOf(session);
			Guild guild = Guilds.Find(g => g.Name == guildName);
			int result = name == null || GuildOf(name) != null || mGuildAsk.ContainsKey(name) ? 2 : guild == null ? 1
				: guild.Members.Count >= MaxMembers(guild) || guild.Permits.Count >= GUILD_PERMIT_SLOTS ? 3 : 0;
			if (result == 0)
			{
				guild.Permits.Add(new GuildMember { Name = name, Level = session.Object.Avatar.Level, Time = Now() });
				mGuildAsk[name] = guild;
				session.Send(GuildInfo(session.Object, GUILD_TIMES, null, name));
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_PERMIT_OK).Int(result));
			if (result == 0)
			{
				TellGuild(guild, GUILD_LIST);
			}
		}

		/// <summary>T_GUILD_PERMIT_CANCEL: 1 = no application.</summary>
		void GuildPermitCancel(Session session, Request request)
		{
			string name = NameOf(session);
			Guild guild;
			if (name == null || !mGuildAsk.TryGetValue(name, out guild))
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_PERMIT_CANCEL_OK).Int(1));
				return;
			}
			guild.Permits.RemoveAll(m => m.Name == name);
			mGuildAsk.Remove(name);
			session.Send(GuildInfo(session.Object, GUILD_TIMES, null, name));
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_PERMIT_CANCEL_OK).Int(0));
			TellGuild(guild, GUILD_LIST);
		}

		/// <summary>T_GUILD_PERMIT_ANSWER: [player 21][1 = take, 2 = refuse]. Only the master (1); 2 = no
		/// such applicant; 3 = the guild is full. Taken: the player joins (kind 1 to its zone).</summary>
		void GuildPermitAnswer(Session session, Request request)
		{
			string target = request.Str(21);
			int answer = request.Int();
			Guild guild = GuildOf(NameOf(session));
			GuildMember permit = guild == null ? null : guild.Permits.Find(m => m.Name == target);
			int result = guild == null || guild.Master != NameOf(session) ? 1 : permit == null ? 2 : answer == 1 && guild.Members.Count >= MaxMembers(guild) ? 3 : 0;
			if (result == 0)
			{
				guild.Permits.Remove(permit);
				mGuildAsk.Remove(target);
				Session applicant = InWorld(target);
				if (answer == 1)
				{
					guild.Members.Add(new GuildMember { Name = target, Level = permit.Level, Time = Now() });
					AvatarNamed(target).Guild = guild;
					if (applicant != null)
					{
						TellZoneGuild(applicant, GUILD_JOIN, guild);
					}
				}
				else if (applicant != null)
				{
					applicant.Send(GuildInfo(applicant.Object, GUILD_TIMES, null, target));
				}
			}
			if (result == 0)
			{
				TellGuild(guild, GUILD_LIST);
			}
			// The guild first: the client's success redraws the applicants' list from it.
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_PERMIT_ANSWER_OK).Int(result));
		}

		/// <summary>T_GUILD_LEAVE (the player itself) or T_GUILD_BANISH [player 21] (by the master).
		/// 1 = not in a guild, not the master or no such member; 2 = the master leaves members behind.
		/// A master alone closes the guild. The player and its zone get kind 12 (left) or 14 (expelled).</summary>
		void GuildRemove(Session session, string target, int replyId)
		{
			string name = NameOf(session);
			Guild guild = GuildOf(name);
			bool leave = replyId == PACKET_REPLY_ID.R_GUILD_LEAVE_OK;
			GuildMember member = guild == null ? null : guild.Members.Find(m => m.Name == target);
			int result = member == null || (!leave && (guild.Master != name || target == name)) ? 1 : leave && target == guild.Master && guild.Members.Count > 1 ? 2 : 0;
			if (result != 0)
			{
				session.Send(new Reply(replyId).Int(result));
				return;
			}
			guild.Members.Remove(member);
			AvatarNamed(target).Guild = null;
			if (guild.Members.Count == 0)
			{
				Guilds.Remove(guild);
			}
			Session gone = InWorld(target);
			if (gone != null)
			{
				TellZoneGuild(gone, leave ? GUILD_LEAVE : GUILD_EXPELLED, guild);
			}
			TellGuild(guild, GUILD_LIST);
			// The guild first: the client's success redraws the member list from it.
			session.Send(new Reply(replyId).Int(0));
		}

		/// <summary>T_GUILD_EXPAND: [1 = members, 2 = shop]. Only the master. Members up to grade 3, with
		/// the guild's score and the master's silver for the next grade (100 and 1,000,000, then 500
		/// and 3,000,000); the silver is paid. The shop up to step 4, with the guild's score for the
		/// next step (500 a step, as the client reckons it). Else 1.</summary>
		void GuildExpand(Session session, Request request)
		{
			int sort = request.Int();
			Guild guild = GuildOf(NameOf(session));
			int score = guild == null || guild.Grade == 1 ? 100 : 500, silver = guild == null || guild.Grade == 1 ? 1000000 : 3000000;
			if (sort == 2)
			{
				score = guild == null ? 0 : (guild.ShopStep + 1) * 500;
				silver = 0;
			}
			bool ok = guild != null && guild.Master == NameOf(session) && (sort == 1 && guild.Grade < 3 || sort == 2 && guild.ShopStep < 4) && guild.Score >= score && session.Object.Avatar.Silver >= silver;
			if (!ok)
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_EXPAND_OK).Int(1));
				return;
			}
			if (sort == 1)
			{
				guild.Grade++;
			}
			else
			{
				guild.ShopStep++;
			}
			session.Object.Avatar.Silver -= silver;
			SendSilver(session);
			// The guild first: the client's success redraws the info tab from it.
			TellGuild(guild, GUILD_LIST);
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_EXPAND_OK).Int(0));
		}

		/// <summary>The master changes a member: T_GUILD_MEMBER_ROLE [player 21][role: 0 member, 2 vice],
		/// T_GUILD_MEMBER_POWER [player 21][switch 0..9][value], T_GUILD_MEMBER_CALLNAME [player 21]
		/// [call name 21], T_GUILD_DELEGATION [player 21] (the player becomes master). 1 = not the
		/// master, no such other member or a wrong value. The members get the guild (kind 18).</summary>
		void GuildMemberChange(Session session, string target, int replyId, Request request)
		{
			Guild guild = GuildOf(NameOf(session));
			GuildMember member = guild == null || guild.Master != NameOf(session) || target == NameOf(session) ? null : guild.Members.Find(m => m.Name == target);
			bool ok = member != null;
			if (ok && replyId == PACKET_REPLY_ID.R_GUILD_MEMBER_ROLE_OK)
			{
				int role = request.Int();
				ok = role == 0 || role == 2;
				member.Role = ok ? role : member.Role;
			}
			else if (ok && replyId == PACKET_REPLY_ID.R_GUILD_MEMBER_POWER_OK)
			{
				int index = request.Int(), value = request.Int();
				ok = index >= 0 && index < member.Power.Length;
				if (ok)
				{
					member.Power[index] = value;
				}
			}
			else if (ok && replyId == PACKET_REPLY_ID.R_GUILD_MEMBER_CALLNAME_OK)
			{
				member.CallName = request.Str(21);
			}
			else if (ok)
			{
				guild.Members.Find(m => m.Name == guild.Master).Role = member.Role;
				member.Role = 0;
				guild.Master = target;
			}
			session.Send(new Reply(replyId).Int(ok ? 0 : 1));
			if (ok)
			{
				TellGuild(guild, GUILD_LIST);
			}
		}

		/// <summary>T_GUILD_SAFE_MONEY: [2 = contribution][points]. A member gives its contribution points
		/// to the guild's score and safe (1 = not a member or not that many points): its points
		/// (R_CONTRIBUTION_INFO), the members the guild (kind 23), then the result.</summary>
		void GuildDonate(Session session, Request request)
		{
			int sort = request.Int(), value = request.Int();
			Guild guild = GuildOf(NameOf(session));
			Avatar avatar = guild == null ? null : session.Object.Avatar;
			if (avatar == null || sort != 2 || value <= 0 || value > avatar.Contribution)
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_SAFE_MONEY_OK).Int(1));
				return;
			}
			avatar.Contribution -= value;
			guild.Score += value;
			guild.Safe += value;
			session.Send(new Reply(PACKET_REPLY_ID.R_CONTRIBUTION_INFO).Int(avatar.Contribution));
			TellGuild(guild, GUILD_REFRESH);
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_SAFE_MONEY_OK).Int(0));
		}

		/// <summary>T_GUILD_MEMBER: R_GUILD_MEMBER_INFO per member ([name 21][call name 21][tribe][level]
		/// [role][power][login time][x][z][zone][room]), then [result] (1 = not in a guild).</summary>
		void GuildMembers(Session session, Request request)
		{
			Guild guild = GuildOf(NameOf(session));
			if (guild != null)
			{
				foreach (GuildMember member in guild.Members)
				{
					Session s = InWorld(member.Name);
					Reply reply = new Reply(PACKET_REPLY_ID.R_GUILD_MEMBER_INFO).Str(member.Name, 21).Str(member.CallName, 21);
					reply.Int(s == null ? guild.Tribe : s.Object.Avatar.Tribe).Int(s == null ? member.Level : s.Object.Avatar.Level).Int(member.Name == guild.Master ? 1 : member.Role).Int(0);
					reply.Float(member.Time).Float(s == null ? 0f : s.Object.X).Float(s == null ? 0f : s.Object.Z).Int(s == null ? 0 : s.ZoneNumber).Int(0);
					session.Send(reply);
				}
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_MEMBER_OK).Int(guild == null ? 1 : 0));
		}

		/// <summary>T_GUILD_NOTICE: [notice 241]. Only the master (else 1); the members get R_GUILD_NOTICE_INFO.</summary>
		void GuildNotice(Session session, Request request)
		{
			string notice = request.Str(241);
			Guild guild = GuildOf(NameOf(session));
			bool ok = guild != null && guild.Master == NameOf(session);
			session.Send(new Reply(PACKET_REPLY_ID.R_GUILD_NOTICE_OK).Int(ok ? 0 : 1));
			if (!ok)
			{
				return;
			}
			guild.Notice = notice;
			foreach (GuildMember member in guild.Members)
			{
				Session s = InWorld(member.Name);
				if (s != null)
				{
					s.Send(new Reply(PACKET_REPLY_ID.R_GUILD_NOTICE_INFO).Str(notice, 241));
				}
			}
		}

		// Wars and alliances, which a guild's master asks of another guild: the ask (the other guild has
		// it as received), its cancel, the other's answer (1 = agree: both have it agreed, from now), and
		// the end of an agreed one (a war yielded, an alliance broken, which both keep as broken).
		const int LINK_ASK = 0, LINK_CANCEL = 1, LINK_ANSWER = 2, LINK_END = 3;

		/// <summary>T_GUILD_WAR_ASK/_CANCEL/_ANSWER/_YIELD [guild 21], T_GUILD_ALLIANCE_ASK/_CANCEL/_BREAK
		/// [guild 21], T_GUILD_ALLIANCE_ANSWER [guild 21][answer]. 1 = not a master, no such other guild, no
		/// such ask or link, already linked, or no free slot (3 wars, 2 alliances); the war answer says 2.
		/// Both guilds' members get their guild (kind 23), then the result.</summary>
		void GuildLinkChange(Session session, int step, string other, int answer, Func<Guild, GuildLinks> kind, int slots, int replyId)
		{
			Guild mine = GuildOf(NameOf(session)), theirs = Guilds.Find(g => g.Name == other);
			bool ok = mine != null && mine.Master == NameOf(session) && theirs != null && theirs != mine;
			GuildLinks my = ok ? kind(mine) : null, their = ok ? kind(theirs) : null;
			if (ok && step == LINK_ASK)
			{
				ok = !my.Sent.Exists(l => l.Name == other) && !my.Received.Exists(l => l.Name == other) && !my.Agreed.Exists(l => l.Name == other)
					&& my.Sent.Count < slots && their.Received.Count < slots;
				if (ok)
				{
					my.Sent.Add(new GuildLink { Name = other, Time = Now() });
					their.Received.Add(new GuildLink { Name = mine.Name, Time = Now() });
				}
			}
			else if (ok && step == LINK_CANCEL)
			{
				ok = my.Sent.RemoveAll(l => l.Name == other) + their.Received.RemoveAll(l => l.Name == mine.Name) > 0;
			}
			else if (ok && step == LINK_ANSWER)
			{
				ok = my.Received.Exists(l => l.Name == other) && my.Agreed.Count < slots && their.Agreed.Count < slots;
				if (ok)
				{
					my.Received.RemoveAll(l => l.Name == other);
					their.Sent.RemoveAll(l => l.Name == mine.Name);
				}
				if (ok && answer == 1)
				{
					my.Agreed.Add(new GuildLink { Name = other, Time = Now() });
					their.Agreed.Add(new GuildLink { Name = mine.Name, Time = Now() });
				}
			}
			else if (ok)
			{
				ok = my.Agreed.RemoveAll(l => l.Name == other) + their.Agreed.RemoveAll(l => l.Name == mine.Name) > 0;
				if (ok && my == mine.Alliances)
				{
					mine.BrokenAlliances.Add(new GuildLink { Name = other, Time = Now() });
					theirs.BrokenAlliances.Add(new GuildLink { Name = mine.Name, Time = Now() });
				}
			}
			if (ok)
			{
				TellGuild(mine, GUILD_REFRESH);
				TellGuild(theirs, GUILD_REFRESH);
			}
			// The world hears of a war declared, begun or yielded.
			int news = !ok || my != mine.Wars ? 0 : step == LINK_ASK ? NEWS_WAR_DECLARATION : step == LINK_ANSWER ? NEWS_WAR_BEGUN : step == LINK_END ? NEWS_WAR_YIELDED : 0;
			if (news != 0)
			{
				WorldNews(new Reply(PACKET_REPLY_ID.R_NEWS_INFO).Int(news).Str(step == LINK_ANSWER ? other : mine.Name, 21).Str(step == LINK_ANSWER ? mine.Name : other, 21));
			}
			session.Send(new Reply(replyId).Int(ok ? 0 : replyId == PACKET_REPLY_ID.R_GUILD_WAR_ANSWER_OK ? 2 : 1));
		}

		// R_NEWS_INFO kinds (E_NEWS_CODE) of guild wars: declared, begun (accepted), yielded, a kill.
		const int NEWS_WAR_DECLARATION = 4, NEWS_WAR_BEGUN = 6, NEWS_WAR_YIELDED = 7, NEWS_WAR_KILL = 9;

		void WorldNews(Reply news)
		{
			foreach (Session s in Sessions)
			{
				if (s.Object != null)
				{
					s.Send(news);
				}
			}
		}

		/// <summary>A player killed by a player of a guild at war with its own: the killer's guild counts
		/// a kill, the other a death (R_GUILD_WAR_POINT_INFO [war slot][0 kills, 1 deaths][points] to
		/// their members), and the world hears of it [killer's guild 21][killer 21][guild 21][killed 21].</summary>
		void GuildWarKill(WorldObject killer, WorldObject killed)
		{
			Guild won = killer.Sort == WorldObject.AVATAR ? GuildOf(killer.Avatar.Name) : null, lost = GuildOf(killed.Avatar.Name);
			GuildLink kill = won == null || lost == null ? null : won.Wars.Agreed.Find(l => l.Name == lost.Name);
			GuildLink death = kill == null ? null : lost.Wars.Agreed.Find(l => l.Name == won.Name);
			if (death == null)
			{
				return;
			}
			kill.Kill++;
			death.Death++;
			foreach (Guild guild in new[] { won, lost })
			{
				GuildLink link = guild == won ? kill : death;
				foreach (GuildMember member in guild.Members)
				{
					Session s = InWorld(member.Name);
					if (s != null)
					{
						s.Send(new Reply(PACKET_REPLY_ID.R_GUILD_WAR_POINT_INFO).Int(guild.Wars.Agreed.IndexOf(link)).Int(guild == won ? 0 : 1).Int(guild == won ? link.Kill : link.Death));
					}
				}
			}
			WorldNews(new Reply(PACKET_REPLY_ID.R_NEWS_INFO).Int(NEWS_WAR_KILL).Str(won.Name, 21).Str(killer.Avatar.Name, 21).Str(lost.Name, 21).Str(killed.Avatar.Name, 21));
		}

		// ---------------------------------------------------------------- options, ranking, mail, coupons, attendance

		/// <summary>T_SET_COMMUNITY_OPTION_INFO / T_SET_AUTO_HUNT_INFO: [slot][value] -> [result][slot][value],
		/// kept on the character; 1 = no such slot or no character.</summary>
		void SetOption(Session session, Request request, int replyId)
		{
			int slot = request.Int(), value = request.Int();
			int[] options = session.Object == null ? null : replyId == PACKET_REPLY_ID.R_SET_AUTO_HUNT_INFO_OK ? session.Object.Avatar.AutoHunt : session.Object.Avatar.CommunityOption;
			bool ok = options != null && slot >= 0 && slot < options.Length;
			if (ok)
			{
				options[slot] = value;
			}
			session.Send(new Reply(replyId).Int(ok ? 0 : 1).Int(slot).Int(value));
		}

		/// <summary>T_DEMAND_RANK_INFO -> [result][G_RANK_INFO]: world number, then for all and each of the
		/// four tribes the first 100 guilds (grade, then members) and the first 300 characters (level).</summary>
		void RankInfo(Session session, Request request)
		{
			List<Avatar> avatars = new List<Avatar>();
			foreach (Account account in Accounts.Values)
			{
				avatars.AddRange(Array.FindAll(account.Avatars, a => a != null));
			}
			avatars.Sort((x, y) => y.Level.CompareTo(x.Level));
			List<Guild> guilds = new List<Guild>(Guilds);
			guilds.Sort((x, y) => x.Grade != y.Grade ? y.Grade.CompareTo(x.Grade) : y.Members.Count.CompareTo(x.Members.Count));

			Reply reply = new Reply(PACKET_REPLY_ID.R_RANK_INFO_OK).Int(0).Int(1);
			for (int tribe = 0; tribe < 5; tribe++)
			{
				List<Guild> list = guilds.FindAll(g => tribe == 0 || g.Tribe == tribe);
				for (int i = 0; i < 100; i++)
				{
					Guild g = i < list.Count ? list[i] : null;
					if (g == null)
					{
						reply.Zero(62);
						continue;
					}
					reply.Str(g.Name, 21).Int(g.MarkSort).Int(g.MarkColor).Int(g.Tribe).Str(g.Master, 21).Int(g.Grade).Int(g.Members.Count);
				}
			}
			for (int tribe = 0; tribe < 5; tribe++)
			{
				List<Avatar> list = avatars.FindAll(a => tribe == 0 || a.Tribe == tribe);
				for (int i = 0; i < 300; i++)
				{
					Avatar a = i < list.Count ? list[i] : null;
					if (a == null)
					{
						reply.Zero(66);
						continue;
					}
					Guild g = GuildOf(a.Name);
					reply.Int(a.Tribe).Int(0).Str(g == null ? string.Empty : g.Name, 21).Int(g == null ? 0 : g.MarkSort).Int(g == null ? 0 : g.MarkColor);
					reply.Str(a.Name, 21).Int(a.Level).Int(FightingPower(a));
				}
			}
			session.Send(reply);
		}

		/// <summary>A character's fighting power as its own ranking panel reckons it from the same state
		/// (S03_DATA_OBJECT.GET_CHARACTER_FIGHTING_POWER): its stat points, then per group the worn items
		/// its level allows (ITEM_INFO), their steps and smelts on the slots that count them, the full
		/// set's bonus, the costume's options (slot 9) and the pet's growth (slot 0), each group cut to a
		/// whole number.</summary>
		static int FightingPower(Avatar a)
		{
			bool set = Array.TrueForAll(new[] { 2, 3, 4, 5, 6, 8 }, i => a.Equip[i] != null && ItemValue(a.Equip[i].Index, "TYPE") == 4 && a.Equip[i].Improve == 50);
			float rate = set ? 1.05f : 1f;
			int[] none = { };
			int power = a.StatPoint + a.Vitality + a.Ki + a.Strength + a.Wisdom;
			foreach (string column in new[] { "VIT", "KI", "STR", "WIS" })
			{
				power += (int)WornSum(a, column, none, 0f, 0f);
			}
			power += (int)(Costume(a, 6, 22f) + Pet(a, new[] { 1005, 1007, 1009, 1012, 1014, 1015, 1016 }, 2000f, 2200f));
			power += (int)(Costume(a, 5, 20f) + Pet(a, new[] { 1005, 1008, 1013, 1014, 1015, 1016 }, 1800f, 1980f));
			power += (int)(WornSum(a, "ATK", new[] { 5 }, 0.03f, 0.0042f) * rate + Costume(a, 8, 11f) + Pet(a, new[] { 1002, 1006, 1007, 1008, 1012, 1013, 1014, 1016 }, 1000f, 1100f));
			power += (int)(WornSum(a, "DEF", new[] { 1, 2, 4, 6 }, 0.025f, 0.0084f) * rate + Costume(a, 7, 22f) + Pet(a, new[] { 1006, 1009, 1012, 1013, 1015, 1016 }, 2000f, 2200f));
			power += (int)(WornSum(a, "ATK_SUCC", new[] { 4, 5 }, 0.025f, 0.0084f) + Costume(a, 4, 18.75f));
			power += (int)(WornSum(a, "ATK_BLOCK", new[] { 2, 6 }, 0.025f, 0.0084f) + Costume(a, 3, 18.75f));
			power += (int)(WornSum(a, "ELEM_ATK", new[] { 8 }, 0.025f, 0.0084f) + Costume(a, 2, 12.5f));
			power += (int)(WornSum(a, "ELEM_DEF", new[] { 1, 3 }, 0.025f, 0.0084f) + Costume(a, 1, 12.5f));
			return power + (int)(3 + WornSum(a, "CRIT", none, 0f, 0f) + (set ? 1 : 0));
		}

		/// <summary>A column summed over the worn items of the character's level (one below the item's
		/// will do); on the slots given, each step and smelt adds its rate of the value.</summary>
		static float WornSum(Avatar a, string column, int[] upgraded, float stepRate, float meltRate)
		{
			float sum = 0;
			for (int i = 0; i < a.Equip.Length; i++)
			{
				Item item = a.Equip[i];
				if (item == null || a.Level < ItemValue(item.Index, "LEVEL") - 1)
				{
					continue;
				}
				int value = ItemValue(item.Index, column);
				sum += value;
				if (Array.IndexOf(upgraded, i) >= 0)
				{
					sum += value * (item.Improve * stepRate);
					sum += value * (item.Melt * meltRate);
				}
			}
			return sum;
		}

		/// <summary>A costume's option (6181..6192): the decimal digit of its experience at that place,
		/// times the option's share per step, times its steps.</summary>
		static float Costume(Avatar a, int digit, float perStep)
		{
			Item costume = a.Equip[9];
			if (costume == null || costume.Index < 6181 || costume.Index > 6192)
			{
				return 0f;
			}
			return (float)(costume.Experience / (int)Math.Pow(10, digit) % 10) * perStep * costume.Improve;
		}

		/// <summary>A pet's growth toward its full value: experience over the pet's full experience times
		/// the group's value (1.2 times for 1016); the full value once grown.</summary>
		static float Pet(Avatar a, int[] pets, float value, float full)
		{
			Item pet = a.Equip[0];
			if (pet == null || Array.IndexOf(pets, pet.Index) < 0 || pet.Experience < 1)
			{
				return 0f;
			}
			int max = pet.Index == 1016 ? 320000000 : pet.Index >= 1012 ? 160000000 : pet.Index >= 1006 ? 80000000 : 40000000;
			float scale = pet.Index == 1016 ? 1.2f : 1f;
			return pet.Experience >= max ? full * scale : (float)pet.Experience / max * (value * scale);
		}

		/// <summary>Coupon numbers the server gives out (none unless set), and the ones each account used.</summary>
		public readonly HashSet<string> Coupons = new HashSet<string>();
		readonly HashSet<string> mUsedCoupons = new HashSet<string>();

		/// <summary>T_COUPON: [number 21]. 1 = no account, 2 = not a number given out, 3 = used already.</summary>
		void Coupon(Session session, Request request)
		{
			string number = request.Str(21);
			int result = session.Account == null ? 1 : !Coupons.Contains(number) ? 2 : mUsedCoupons.Contains(session.Account.Id + "/" + number) ? 3 : 0;
			if (result == 0)
			{
				mUsedCoupons.Add(session.Account.Id + "/" + number);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_COUPON_OK).Int(result));
		}

		/// <summary>Each account's 50 mail slots (null = empty), by account id; the game's own
		/// operators fill them (nothing in the client sends mail).</summary>
		public readonly Dictionary<string, Mail[]> Mailboxes = new Dictionary<string, Mail[]>();

		Mail[] MailboxOf(Account account)
		{
			Mail[] box;
			if (!Mailboxes.TryGetValue(account.Id, out box))
			{
				box = new Mail[50];
				Mailboxes[account.Id] = box;
			}
			return box;
		}

		/// <summary>T_GET_MAILBOX_INFO -> [object index][G_MEMBER_INFO]: the member fields, then the 50
		/// mail slots (sender 21, title 31, send and limit time, receiver 21, item 44).</summary>
		Reply WriteMailbox(Session session)
		{
			Reply reply = new Reply(PACKET_REPLY_ID.R_GET_MAILBOX_INFO_OK).Int(session.Object == null ? 0 : session.Object.ObjectIndex);
			Account account = session.Account;
			if (account == null)
			{
				return reply.Zero(6472);
			}
			reply.Int(account.LoginType).Str(account.Id, 101).Str(account.GoogleId, 101).Int(0).Int(0).Int(0).Int(account.GoldMoney);
			foreach (Mail mail in MailboxOf(account))
			{
				if (mail == null)
				{
					reply.Zero(125);
					continue;
				}
				reply.Str(mail.Sender, 21).Str(mail.Title, 31).Int(mail.SendTime).Int(mail.LimitTime).Str(mail.Receiver, 21);
				WriteItem(reply, mail.Item);
			}
			return reply;
		}

		/// <summary>T_MAILBOX_TO_INVENTORY: [mail slot][bag slot] -> [mail slot][item taken][left]: the
		/// mail's item goes into the bag slot (R_INVENTORY_INFO) and the mail goes; nothing is taken
		/// from an empty slot or into a slot it does not fit.</summary>
		void MailboxToInventory(Session session, Request request)
		{
			int slot = request.Int(), bag = request.Int();
			Mail[] box = session.Account == null || session.Object == null ? null : MailboxOf(session.Account);
			Mail mail = box == null || slot < 0 || slot >= box.Length ? null : box[slot];
			bool taken = mail != null && Put(session, bag, mail.Item);
			if (taken)
			{
				box[slot] = null;
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_MAILBOX_TO_INVENTORY_OK).Int(slot).Int(taken ? mail.Item.Index : 0).Int(Array.FindAll(box ?? new Mail[0], m => m != null).Length));
		}

		const int DAY_GOLD = 200;

		/// <summary>T_DAY_GOLD -> [result][day 0..19][time], and the day's 200 gold. Day 19 is the last day of the bought 20;
		/// 1 = none bought or today outside them, 2 = today's gold taken already. The time is written
		/// as a server on UTC+9 would for the player's clock.</summary>
		void DayGold(Session session, Request request)
		{
			Avatar avatar = session.Object == null ? null : session.Object.Avatar;
			int day = -1;
			if (avatar != null && avatar.DayGoldBuyDate != 0)
			{
				DateTime last = DateTime.ParseExact(avatar.DayGoldBuyDate.ToString(), "yyyyMMdd", null);
				day = 19 - (int)(last - DateTime.Today).TotalDays;
			}
			int result = day < 0 || day > 19 ? 1 : avatar.DayGoldAddDate[day] != 0 ? 2 : 0;
			int time = (int)(new DateTimeOffset(DateTime.Now.Ticks, TimeSpan.Zero).ToUnixTimeSeconds() - 32400);
			if (result == 0)
			{
				avatar.DayGoldAddDate[day] = time;
				session.Account.GoldMoney += DAY_GOLD;
				SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_DAY_GOLD_OK).Int(result).Int(result == 0 ? day : 0).Int(time));
		}

		// ---------------------------------------------------------------- quests

		/// <summary>The quest table the client reads too.</summary>
		static readonly DataTable QuestTable = new DataTable("QUEST_INFO");

		/// <summary>The character's running quest, else its next (its tribe's, one step on): its row
		/// key; 0 = none.</summary>
		static int QuestFor(Avatar avatar)
		{
			int step = avatar.QuestInfo[1] != 0 ? avatar.QuestInfo[0] : avatar.QuestInfo[0] + 1;
			foreach (int key in QuestTable.Rows.Keys)
			{
				if (QuestTable.Value(key, "TRIBE") == avatar.Tribe && QuestTable.Value(key, "STEP") == step)
				{
					return key;
				}
			}
			return 0;
		}

		static Reply QuestInfo(int update, Avatar avatar)
		{
			Reply reply = new Reply(PACKET_REPLY_ID.R_QUEST_INFO).Int(0).Int(update);
			foreach (int value in avatar.QuestInfo)
			{
				reply.Int(value);
			}
			return reply;
		}

		/// <summary>T_QUEST: [1 accept, 2 report, 3 complete] -> [result][what happened][the 5 values].
		/// Accept: 1, or 2 with no next quest for the tribe, too low a level or one running. Report: 7
		/// while one runs. Complete: 3, or 4 while the hunt count (type 1) is short or none runs.</summary>
		void Quest(Session session, Request request)
		{
			int sort = request.Int();
			if (session.Object == null)
			{
				return;
			}
			Avatar avatar = session.Object.Avatar;
			int quest = QuestFor(avatar);
			int[] info = avatar.QuestInfo;
			int update;
			if (sort == 1)
			{
				update = quest == 0 || info[1] != 0 || avatar.Level < QuestTable.Value(quest, "LEVEL") ? 2 : 1;
				if (update == 1)
				{
					info[0]++;
					info[1] = 1;
					info[2] = QuestTable.Value(quest, "TYPE");
					info[4] = 0;
				}
			}
			else if (sort == 3)
			{
				update = quest == 0 || info[1] == 0 || (info[2] == 1 && info[4] < QuestTable.Value(quest, "SOLUTION", 1)) ? 4 : 3;
				if (update == 3)
				{
					info[1] = info[2] = info[3] = info[4] = 0;
					QuestReward(session, quest);
				}
			}
			else
			{
				update = info[1] != 0 ? 7 : 0;
			}
			session.Send(QuestInfo(update, avatar));
		}

		/// <summary>The quest's five rewards, [kind][value][item] each, as the reward slots show them
		/// (QuestRewardType): experience (4), silver (3), or that many of the item into the bag (2).</summary>
		void QuestReward(Session session, int quest)
		{
			for (int r = 0; r < 5; r++)
			{
				int kind = QuestTable.Value(quest, "REWARD", r * 3), value = QuestTable.Value(quest, "REWARD", r * 3 + 1);
				if (kind == 4)
				{
					GainExperience(session.ZoneNumber, session.Object, value);
				}
				else if (kind == 3)
				{
					session.Object.Avatar.Silver += value;
					SendSilver(session);
				}
				else if (kind == 2)
				{
					Give(session, new Item { Index = QuestTable.Value(quest, "REWARD", r * 3 + 2), Duplication = value });
				}
			}
		}

		/// <summary>A monster of the given index falls to the player: a hunt quest for it counts one
		/// more, up to its number, and the client is told (7). For the combat part to call.</summary>
		public void QuestKill(Session session, int monsterIndex)
		{
			Avatar avatar = session.Object == null ? null : session.Object.Avatar;
			int quest = avatar == null ? 0 : QuestFor(avatar);
			if (quest == 0 || avatar.QuestInfo[1] == 0 || avatar.QuestInfo[2] != 1 || QuestTable.Value(quest, "SOLUTION") != monsterIndex
				|| avatar.QuestInfo[4] >= QuestTable.Value(quest, "SOLUTION", 1))
			{
				return;
			}
			avatar.QuestInfo[4]++;
			session.Send(QuestInfo(7, avatar));
		}
	}
}
