// Stand-in for the game's servers: battles. The duel (T_COMMUNITY kinds 1..3); the pet's growth by kills;
// the raid's loot auction (T_AUCTION); the world's battle state
// (G_WORLD_INFO) that R_ZONE_2_OK and R_WORLD_INFO carry: the level battles (zones 80..85), the raids
// (entrance zones 26/32/38, raid maps 70..72) and the dragon occupation battle (zone 22), opened by
// the operator (the Open* methods) and run by the battle clock, one tick a second of battle time.
// Each reply follows the field order of the R_ function that reads it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		// T_COMMUNITY duel kinds (S03_DATA_OBJECT.eCommunity): ask, the asker withdraws, the answer (1 yes, 2 no).
		const int PVP = 1, PVP_REJECT = 2, PVP_OK = 3, PVP_ACCEPT = 1;
		// R_COMMUNITY_OK PVP_OK results: started (5 the asker, 6 the asked), count-down 5..1 (7..11), fight (12), end (13).
		const int DUEL_STARTED = 5, DUEL_COUNT_FIRST = 7, DUEL_FIGHT = 12, DUEL_END = 13;
		/// <summary>The community kind the client reads as duelling (only the opponent may be struck).</summary>
		const int CO_DUEL = 3;

		/// <summary>Open duel requests: the asked session -> the asker.</summary>
		readonly Dictionary<Session, Session> mDuelAsk = new Dictionary<Session, Session>();
		/// <summary>Duels under way: each side -> the other.</summary>
		readonly Dictionary<Session, Session> mDuels = new Dictionary<Session, Session>();
		/// <summary>Milliseconds between the duel's count-down steps (tests shorten it).</summary>
		public int DuelTickMs = 1000;

		/// <summary>T_COMMUNITY duel kinds: [kind][object index or answer][unique number].</summary>
		void Duel(Session session, int kind, int first, int second)
		{
			if (kind == PVP)
			{
				DuelAsk(session, FindObject(session.ZoneNumber, first, second));
			}
			else if (kind == PVP_REJECT)
			{
				Session target = null;
				foreach (KeyValuePair<Session, Session> ask in mDuelAsk)
				{
					if (ask.Value == session)
					{
						target = ask.Key;
					}
				}
				SendCommunity(session, target == null ? -1 : 0, PVP_REJECT, target);
				if (target != null)
				{
					mDuelAsk.Remove(target);
					SendCommunity(target, 2, PVP_REJECT, session);
				}
			}
			else
			{
				Session asker = TakeAsk(mDuelAsk, session);
				if (asker == null)
				{
					SendCommunity(session, -1, PVP_OK, null);
				}
				else if (first != PVP_ACCEPT)
				{
					SendCommunity(asker, 1, PVP_OK, session);
					SendCommunity(session, 2, PVP_OK, asker);
				}
				else
				{
					mDuels[asker] = session;
					mDuels[session] = asker;
					SendCommunity(asker, DUEL_STARTED, PVP_OK, session);
					SendCommunity(session, DUEL_STARTED + 1, PVP_OK, asker);
					SendDuelState(asker, session, true);
					DuelCount(asker, session, DUEL_COUNT_FIRST);
				}
			}
		}

		/// <summary>A duel request: 3 = not here, 2 = either side busy. The asked player gets result 4.</summary>
		void DuelAsk(Session session, Session target)
		{
			int result = 0;
			if (target == null || target == session)
			{
				result = 3;
			}
			else if (mDuelAsk.ContainsKey(target) || mDuelAsk.ContainsValue(session) || mDuels.ContainsKey(session) || mDuels.ContainsKey(target))
			{
				result = 2;
			}
			SendCommunity(session, result, PVP, target);
			if (result == 0)
			{
				mDuelAsk[target] = session;
				SendCommunity(target, 4, PVP, session);
			}
		}

		/// <summary>The count-down 5..1 and the fight's start, one step a DuelTickMs, to both sides.</summary>
		void DuelCount(Session a, Session b, int step)
		{
			Timer timer = null;
			timer = new Timer(_ =>
			{
				lock (this)
				{
					if (mDuels.ContainsKey(a) && mDuels[a] == b)
					{
						SendCommunity(a, step, PVP_OK, b);
						SendCommunity(b, step, PVP_OK, a);
						if (step < DUEL_FIGHT)
						{
							DuelCount(a, b, step + 1);
						}
					}
				}
				timer.Dispose();
			}, null, DuelTickMs, Timeout.Infinite);
		}

		/// <summary>A duellist fell: the duel ends, both get result 13 with the winner.</summary>
		void EndDuel(Session loser)
		{
			Session winner;
			if (loser == null || !mDuels.TryGetValue(loser, out winner))
			{
				return;
			}
			mDuels.Remove(loser);
			mDuels.Remove(winner);
			SendCommunity(winner, DUEL_END, PVP_OK, winner);
			SendCommunity(loser, DUEL_END, PVP_OK, winner);
			SendDuelState(winner, loser, false);
		}

		/// <summary>R_OBJECT_COMMUNITY_INFO of both duellists to both: kind 3 with the opponent while
		/// the duel runs, kind 0 once it is over (to those still in the world).</summary>
		void SendDuelState(Session a, Session b, bool on)
		{
			if (a.Object == null || b.Object == null)
			{
				return;
			}
			foreach (Reply reply in new[] { CommunityInfo(a.Object, CO_DUEL, 0, on ? b.Object : null), CommunityInfo(b.Object, CO_DUEL, 0, on ? a.Object : null) })
			{
				a.Send(reply);
				b.Send(reply);
			}
		}

		// ---------------------------------------------------------------- the world's battle state

		/// <summary>R_WORLD_INFO kinds (E_WORLD_INFO_TYPE).</summary>
		const int WI_PRE_COMBAT = 2, WI_START_DEFFENSE_LEVELCOMBAT = 4, WI_QUIT_LEVELCOMBAT = 5, WI_UPDATE_PERSONNEL_LEVELCOMBAT = 6,
			WI_COMPLETE_LEVELCOMBAT = 7, WI_KTH_MF_ACTIVE = 10, WI_KTH_MF_COMPLETE_ZONE_MOVE = 12, WI_KTH_MF_COMPLETE_TIMEOVER = 13,
			WI_KTH_MF_PLAY_SIEGE = 14, WI_KTH_MF_QUIT_SIEGE = 15, WI_KTH_MF_UPDATE_PERSONNEL = 16, WI_KTH_MF_RESULT_SUCCESS_COUNT = 17,
			DR_RAID_STATE_START = 20, DR_RAID_INFO_ACTIVE = 23, DR_RAID_INFO_ACTIVE_COUNT = 24, DR_RAID_INFO_FAIL = 25, DR_RAID_INFO_COMPLETE = 27,
			DR_RAID_INFO_REWARD_AUCTION_START = 28, DR_RAID_INFO_REWARD_AUCTION_END = 29;
		/// <summary>T_ZONE_1 kinds (E_ZONE_KEY) and the raid states (GUNGWAR_CONST.RAIDSTATE).</summary>
		const int ZONE_LEVEL_BATTLE = 5, ZONE_RAID = 6, RAID_ING = 1, RAID_DOING = 2;
		/// <summary>Battle lengths in seconds: the level battle's entry time before it starts, the battle,
		/// a raid's fight, the dragon battle's active time and an occupation's hold.</summary>
		public int LevelEntrySeconds = 300, LevelBattleSeconds = 600, RaidSeconds = 600, DragonSeconds = 1200, OccupationSeconds = 180;
		/// <summary>Players a raid and each tribe of the dragon battle take.</summary>
		const int RAID_PERSONS = 30, DRAGON_PERSONS = 100;
		/// <summary>The raid boss, a MONSTER_INFO index.</summary>
		const int RAID_BOSS = 3;

		public readonly WorldInfo World = new WorldInfo();
		/// <summary>Milliseconds per second of battle time; Timeout.Infinite stops the clock (tests tick it).</summary>
		public int BattleTickMs = 1000;
		Timer mBattleClock;

		/// <summary>G_WORLD_INFO, 1508 bytes, in PACKET_TO_G_WORLD_INFO's order; what the server keeps no
		/// state for (event ratios, head counts but the dragon battle's, win and reward times) is zero.</summary>
		void WriteWorldInfo(Reply reply)
		{
			WorldInfo w = World;
			reply.Int(1).Zero(48);
			foreach (int[] row in new[] { w.LevelState, w.LevelTime })
				foreach (int v in row) reply.Int(v);
			reply.Zero(2 * 6 * 4 * 4);
			foreach (int v in w.LevelRemainTime) reply.Int(v);
			foreach (int v in w.LevelPoint) reply.Int(v);
			reply.Zero(6 * 4);
			foreach (int v in w.LevelWinTribe) reply.Int(v);
			reply.Int(w.DragonState).Int(0);
			foreach (int[] row in new[] { w.DragonMaxPerson, w.DragonNowPerson })
				foreach (int v in row) reply.Int(v);
			reply.Int(w.DragonRemainTime).Int(w.OccupationTribe).Str(w.OccupationGuild, 21).Str(w.OccupationAvatar, 21).Int(w.OccupationTime);
			reply.Int(0).Int(w.WinTribe).Str(w.WinGuild, 21).Str(w.WinAvatar, 21).Int(0);
			foreach (int v in w.RaidState) reply.Int(v);
			reply.Zero(45 * 4);
			foreach (int v in w.RaidMaxPerson) reply.Int(v);
			reply.Zero(45 * 4);
			foreach (int v in w.RaidRemainTime) reply.Int(v);
		}

		/// <summary>R_WORLD_INFO to everyone in the world: [kind][channel][time][G_WORLD_INFO][raid tribe, channel, step].</summary>
		void SendWorldInfo(int kind, int channel, int time, int raidTribe = 0)
		{
			Reply reply = new Reply(PACKET_REPLY_ID.R_WORLD_INFO).Int(kind).Int(channel).Int(time);
			WriteWorldInfo(reply);
			reply.Int(raidTribe).Int(0).Int(0);
			foreach (Session session in Sessions)
			{
				if (session.Object != null)
				{
					session.Send(reply);
				}
			}
		}

		/// <summary>The level battle a level takes part in (0..5), -1 for none, as the client counts it.</summary>
		static int LevelBattleIndex(int level)
		{
			int[] top = { 50, 80, 112, 123, 134, 145 };
			return level < 20 ? -1 : Array.FindIndex(top, t => level <= t);
		}

		/// <summary>T_ZONE_1's battle kinds: the zone it goes to, or -1 when the battle is not open (level
		/// battle: while its entry is open; raid: the tribe's entrance while its raid is open).</summary>
		int BattleZone(Avatar avatar, int kind, int zone)
		{
			if (kind == ZONE_LEVEL_BATTLE)
			{
				int index = LevelBattleIndex(avatar.Level);
				return index >= 0 && World.LevelState[index] == 1 ? 80 + index : -1;
			}
			int state = World.RaidState[avatar.Tribe - 1, 0, 0];
			return (state == RAID_ING || state == RAID_DOING) && zone == 20 + 6 * avatar.Tribe ? zone : -1;
		}

		/// <summary>Starts the clock if it is not running.</summary>
		void RunBattleClock()
		{
			if (mBattleClock == null && BattleTickMs != Timeout.Infinite)
			{
				mBattleClock = new Timer(_ => { lock (this) { BattleClock(1); } }, null, BattleTickMs, BattleTickMs);
			}
		}

		/// <summary>The operator opens a level battle's entry: it starts LevelEntrySeconds later.</summary>
		public void OpenLevelBattle(int index)
		{
			lock (this)
			{
				World.LevelState[index] = 1;
				World.LevelRemainTime[index] = LevelEntrySeconds;
				World.LevelTime[index] = LevelEntrySeconds / 60;
				for (int t = 0; t < 4; t++) World.LevelPoint[index, t] = 0;
				SendWorldInfo(WI_PRE_COMBAT, index, World.LevelTime[index]);
				RunBattleClock();
			}
		}

		/// <summary>The operator opens a tribe's raid: its entrance opens and its boss waits on the raid map.</summary>
		public void OpenRaid(int tribe)
		{
			lock (this)
			{
				World.RaidState[tribe - 1, 0, 0] = RAID_DOING;
				World.RaidMaxPerson[tribe - 1, 0, 0] = RAID_PERSONS;
				if (!GetZone(69 + tribe).Objects.Exists(o => o.Sort == WorldObject.MONSTER && o.Index == RAID_BOSS))
				{
					PlaceMonster(69 + tribe, RAID_BOSS, 3f, 0f, 3f);
				}
				SendWorldInfo(DR_RAID_STATE_START, 0, 0, tribe - 1);
				RunBattleClock();
			}
		}

		/// <summary>The operator opens the dragon battle at the altar (zone 22) for DragonSeconds; each tribe
		/// may bring DRAGON_PERSONS.</summary>
		public void OpenDragon()
		{
			lock (this)
			{
				World.DragonState = 2;
				World.DragonRemainTime = DragonSeconds;
				World.OccupationTribe = World.WinTribe = 0;
				for (int t = 1; t <= 3; t++) World.DragonMaxPerson[t] = DRAGON_PERSONS;
				SendWorldInfo(WI_KTH_MF_ACTIVE, 0, 0);
				RunBattleClock();
			}
		}

		/// <summary>Advances the battles by some seconds.</summary>
		public void BattleClock(int seconds)
		{
			lock (this)
			{
				for (int s = 0; s < seconds; s++)
				{
					for (int i = 0; i < 6; i++)
					{
						LevelBattleSecond(i);
					}
					for (int t = 1; t <= 3; t++)
					{
						RaidSecond(t);
					}
					AuctionSecond();
					DragonSecond();
				}
			}
		}

		/// <summary>Entry: each minute the time to the start; then the battle: each minute the time
		/// left; at its end the tribe with the most kills wins.</summary>
		void LevelBattleSecond(int i)
		{
			WorldInfo w = World;
			if (w.LevelState[i] == 0 || --w.LevelRemainTime[i] % 60 != 0)
			{
				return;
			}
			if (w.LevelState[i] == 1 && w.LevelRemainTime[i] > 0)
			{
				w.LevelTime[i] = w.LevelRemainTime[i] / 60;
				SendWorldInfo(WI_PRE_COMBAT, i, w.LevelTime[i]);
			}
			else if (w.LevelState[i] == 1)
			{
				w.LevelState[i] = 2;
				w.LevelTime[i] = 0;
				w.LevelRemainTime[i] = LevelBattleSeconds;
				SendWorldInfo(WI_START_DEFFENSE_LEVELCOMBAT, i, 0);
				SendWorldInfo(WI_QUIT_LEVELCOMBAT, i, LevelBattleSeconds);
			}
			else if (w.LevelRemainTime[i] > 0)
			{
				SendWorldInfo(WI_QUIT_LEVELCOMBAT, i, w.LevelRemainTime[i]);
			}
			else
			{
				int win = 0;
				for (int t = 1; t < 3; t++)
				{
					if (w.LevelPoint[i, t] > w.LevelPoint[i, win]) win = t;
				}
				w.LevelState[i] = 0;
				w.LevelWinTribe[i] = win + 1;
				SendWorldInfo(WI_COMPLETE_LEVELCOMBAT, i, win + 1);
			}
		}

		/// <summary>An open raid starts once someone stands on its map; then each second its time left,
		/// until it fails at 0.</summary>
		void RaidSecond(int tribe)
		{
			WorldInfo w = World;
			int map = 69 + tribe;
			if (w.RaidState[tribe - 1, 0, 0] == RAID_DOING && Sessions.Exists(x => x.Object != null && x.ZoneNumber == map))
			{
				w.RaidState[tribe - 1, 0, 0] = RAID_ING;
				w.RaidRemainTime[tribe - 1, 0, 0] = RaidSeconds;
				SendWorldInfo(DR_RAID_INFO_ACTIVE, 0, 0, tribe - 1);
			}
			else if (w.RaidState[tribe - 1, 0, 0] == RAID_ING)
			{
				bool fail = --w.RaidRemainTime[tribe - 1, 0, 0] <= 0;
				if (fail)
				{
					w.RaidState[tribe - 1, 0, 0] = 0;
				}
				SendWorldInfo(fail ? DR_RAID_INFO_FAIL : DR_RAID_INFO_ACTIVE_COUNT, 0, 0, tribe - 1);
			}
		}

		/// <summary>The dragon battle's second: a tribe alone at the altar starts to occupy it (its first player
		/// there the occupier); another tribe coming ends that; held OccupationSeconds, the tribe wins. Each
		/// minute the battle's time left; at its end, with no winner, it is over.</summary>
		void DragonSecond()
		{
			WorldInfo w = World;
			if (w.DragonState != 2)
			{
				return;
			}
			List<Session> there = Sessions.FindAll(x => x.Object != null && x.ZoneNumber == 22);
			int holder = 0;
			for (int t = 1; t <= 3; t++)
			{
				w.DragonNowPerson[t] = there.FindAll(x => x.Object.Avatar.Tribe == t).Count;
				if (w.DragonNowPerson[t] > 0) holder = holder == 0 ? t : -1;
			}
			if (w.OccupationTribe != 0 && holder != w.OccupationTribe)
			{
				w.OccupationTribe = 0;
				SendWorldInfo(WI_KTH_MF_QUIT_SIEGE, 0, 0);
			}
			else if (w.OccupationTribe == 0 && holder > 0)
			{
				Session first = there.Find(x => x.Object.Avatar.Tribe == holder);
				w.OccupationTribe = holder;
				w.OccupationAvatar = NameOf(first);
				w.OccupationGuild = GuildOf(NameOf(first)) == null ? string.Empty : GuildOf(NameOf(first)).Name;
				w.OccupationTime = OccupationSeconds;
				SendWorldInfo(WI_KTH_MF_PLAY_SIEGE, 0, 0);
			}
			else if (w.OccupationTribe != 0 && --w.OccupationTime > 0)
			{
				SendWorldInfo(WI_KTH_MF_UPDATE_PERSONNEL, 0, w.OccupationTime);
			}
			else if (w.OccupationTribe != 0)
			{
				w.DragonState = 0;
				w.WinTribe = w.OccupationTribe;
				w.WinAvatar = w.OccupationAvatar;
				w.WinGuild = w.OccupationGuild;
				w.OccupationTribe = 0;
				SendWorldInfo(WI_KTH_MF_RESULT_SUCCESS_COUNT, 0, 0);
				return;
			}
			if (--w.DragonRemainTime <= 0)
			{
				w.DragonState = 0;
				SendWorldInfo(WI_KTH_MF_COMPLETE_TIMEOVER, 0, 0);
			}
			else if (w.DragonRemainTime % 60 == 0)
			{
				SendWorldInfo(WI_KTH_MF_COMPLETE_ZONE_MOVE, 0, w.DragonRemainTime);
			}
		}

		// ---------------------------------------------------------------- the pet

		/// <summary>A kill grows the killer's pet (equipment slot 0) by the monster's PET_EXP:
		/// R_OBJECT_PET_EXPERIENCE_INFO [1 = an avatar][object index][unique number][pet experience] to the zone.</summary>
		void PetGrows(int zone, WorldObject obj, int experience)
		{
			Item pet = obj.Avatar.Equip[0];
			if (pet == null || experience <= 0)
			{
				return;
			}
			pet.Experience += experience;
			SendZone(zone, new Reply(PACKET_REPLY_ID.R_OBJECT_PET_EXPERIENCE_INFO).Int(1).Int(obj.ObjectIndex).Int(obj.UniqueNumber).Int(pet.Experience));
		}

		/// <summary>An avatar fell: a duel it fought ends; in a level battle under way the killer's tribe scores.</summary>
		void AvatarFell(int zone, WorldObject attacker, WorldObject target)
		{
			EndDuel(target.Session);
			int i = zone - 80;
			if (i >= 0 && i < 6 && World.LevelState[i] == 2 && attacker.Sort == WorldObject.AVATAR)
			{
				World.LevelPoint[i, attacker.Avatar.Tribe - 1]++;
				SendWorldInfo(WI_UPDATE_PERSONNEL_LEVELCOMBAT, i, 0);
			}
		}

		/// <summary>A monster died: the raid boss on its map ends the raid won.</summary>
		void MonsterFell(int zone, WorldObject monster)
		{
			int tribe = zone - 69;
			if (monster.Index == RAID_BOSS && tribe >= 1 && tribe <= 3 && World.RaidState[tribe - 1, 0, 0] == RAID_ING)
			{
				World.RaidState[tribe - 1, 0, 0] = 0;
				World.RaidRemainTime[tribe - 1, 0, 0] = 0;
				SendWorldInfo(DR_RAID_INFO_COMPLETE, 0, 0, tribe - 1);
				StartAuction(tribe, monster.Index);
			}
		}

		// ---------------------------------------------------------------- the raid's loot auction

		/// <summary>R_NEWS_INFO kinds (E_NEWS_CODE) of the auction: the lots, their end; a lot's start,
		/// no bidder, sold, a bid, its time left.</summary>
		const int NEWS_LOT = 17, NEWS_LOTS_END = 18, NEWS_LOT_START = 19, NEWS_LOT_CANCEL = 20, NEWS_LOT_SOLD = 21, NEWS_BID = 22, NEWS_LOT_TIME = 24;
		/// <summary>A lot's opening price (gold) and its seconds, as the auction window counts them.</summary>
		const int LOT_PRICE = 100, LOT_SECONDS = 30;

		/// <summary>The auction under way: the raid's map, its lots (the boss's DROP_EQUIP), the lot on sale, its best bid.</summary>
		class Auction
		{
			public int Map, Tribe, Lot, Price = LOT_PRICE, Seconds = LOT_SECONDS;
			public List<Item> Lots = new List<Item>();
			public Session Bidder;
		}

		Auction mAuction;

		void AddBattleHandlers()
		{
			Handlers[82] = Bid;
		}

		/// <summary>R_NEWS_INFO of a lot: [kind][item 44][name 21][price][seconds].</summary>
		static Reply LotNews(int kind, Item item, string name, int price, int seconds)
		{
			return WriteItem(new Reply(PACKET_REPLY_ID.R_NEWS_INFO).Int(kind), item).Str(name, 21).Int(price).Int(seconds);
		}

		/// <summary>The won raid's loot goes to auction among those on its map: the lots, then the first lot's sale.</summary>
		void StartAuction(int tribe, int boss)
		{
			mAuction = new Auction { Map = 69 + tribe, Tribe = tribe };
			for (int g = 0; g < 12; g++)
			{
				int index = MonsterTable.Value(boss, "DROP_EQUIP", g);
				if (index > 0) mAuction.Lots.Add(new Item { Index = index });
			}
			SendWorldInfo(DR_RAID_INFO_REWARD_AUCTION_START, 0, 0, tribe - 1);
			foreach (Item lot in mAuction.Lots)
			{
				SendZone(mAuction.Map, WriteItem(new Reply(PACKET_REPLY_ID.R_NEWS_INFO).Int(NEWS_LOT), lot));
			}
			SendZone(mAuction.Map, new Reply(PACKET_REPLY_ID.R_NEWS_INFO).Int(NEWS_LOTS_END));
			NextLot();
		}

		/// <summary>The next lot's sale, or the auction's end.</summary>
		void NextLot()
		{
			Auction a = mAuction;
			if (a.Lot >= a.Lots.Count)
			{
				mAuction = null;
				SendWorldInfo(DR_RAID_INFO_REWARD_AUCTION_END, 0, 0, a.Tribe - 1);
				return;
			}
			a.Price = LOT_PRICE;
			a.Seconds = LOT_SECONDS;
			a.Bidder = null;
			SendZone(a.Map, LotNews(NEWS_LOT_START, a.Lots[a.Lot], string.Empty, a.Price, a.Seconds));
		}

		/// <summary>A second of the lot's sale; at its end the best bidder pays and gets it, or it is lost.</summary>
		void AuctionSecond()
		{
			Auction a = mAuction;
			if (a == null)
			{
				return;
			}
			Item lot = a.Lots[a.Lot];
			if (--a.Seconds > 0)
			{
				SendZone(a.Map, LotNews(NEWS_LOT_TIME, lot, a.Bidder == null ? string.Empty : NameOf(a.Bidder), a.Price, a.Seconds));
				return;
			}
			if (a.Bidder != null && NameOf(a.Bidder) != null && a.Bidder.Account.GoldMoney >= a.Price && Put(a.Bidder, FreeSlot(Me(a.Bidder)), lot))
			{
				a.Bidder.Account.GoldMoney -= a.Price;
				SendMoney(a.Bidder, POSITION_GOLD, a.Bidder.Account.GoldMoney);
				SendZone(a.Map, LotNews(NEWS_LOT_SOLD, lot, NameOf(a.Bidder), a.Price, 0));
			}
			else
			{
				SendZone(a.Map, LotNews(NEWS_LOT_CANCEL, lot, string.Empty, 0, 0));
			}
			a.Lot++;
			NextLot();
		}

		/// <summary>T_AUCTION: [gold]. A bid on the lot on sale by one on the raid's map: above the best bid
		/// (the opening price may be bid once) and within the bidder's gold. R_AUCTION_OK [result]: 1 = no
		/// sale for the bidder, 2 = not enough gold, 3 = not above the best bid; a bid taken goes to all there.</summary>
		void Bid(Session session, Request request)
		{
			int price = request.Int();
			Auction a = mAuction;
			int result = a == null || session.Object == null || session.ZoneNumber != a.Map ? 1
				: price > session.Account.GoldMoney ? 2
				: price < a.Price || (price == a.Price && a.Bidder != null) ? 3 : 0;
			session.Send(new Reply(PACKET_REPLY_ID.R_AUCTION_OK).Int(result));
			if (result == 0)
			{
				a.Price = price;
				a.Bidder = session;
				SendZone(a.Map, LotNews(NEWS_BID, a.Lots[a.Lot], NameOf(session), price, a.Seconds));
			}
		}
	}

	/// <summary>The world's battle state, the G_WORLD_INFO fields the server keeps: level battles [6] (points
	/// by tribe [6,4]), the dragon battle (head counts by tribe [4]), raids [tribe, channel, step].</summary>
	public class WorldInfo
	{
		public int[] LevelState = new int[6], LevelTime = new int[6], LevelRemainTime = new int[6], LevelWinTribe = new int[6];
		public int[,] LevelPoint = new int[6, 4];
		public int DragonState, DragonRemainTime, OccupationTribe, OccupationTime, WinTribe;
		public int[] DragonMaxPerson = new int[4], DragonNowPerson = new int[4];
		public string OccupationGuild, OccupationAvatar, WinGuild, WinAvatar;
		public int[,,] RaidState = new int[3, 5, 3], RaidMaxPerson = new int[3, 5, 3], RaidRemainTime = new int[3, 5, 3];
	}
}
