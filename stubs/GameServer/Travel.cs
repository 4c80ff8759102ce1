// Stand-in for the game's servers: travel. The moves of T_ZONE_1 in the world (a channel, the paid
// world-map move, the premium dungeon), the teleport scroll, the revive charms and the outlaw state.
// Each reply follows the field order of the R_ function that reads it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
	public partial class Avatar
	{
		/// <summary>The channel the character is on (1..6); each channel is its own copy of a zone.</summary>
		public int Channel = 1;
		public int OutlawState;
		/// <summary>Experience the last death took.</summary>
		public int ExperiencePenalty;
		/// <summary>Premium dungeon minutes left, and the Unix time until which the dungeons are open
		/// without counting them (0 = none), as the avatar info carries them.</summary>
		public int PremiumDungeonTime, PremiumDungeonDate;
	}

	public partial class Server
	{
		/// <summary>T_ZONE_1 kinds in the world: a channel (1), the paid world-map move (3).</summary>
		const int MOVE_CHANNEL = 1, MOVE_PAID = 3;
		/// <summary>The scroll that takes its reader to its tribe's town (zone 1, 2 or 3 by tribe).</summary>
		const int TELEPORT_SCROLL = 1041;
		/// <summary>Charms the charm (expert) and the perfect revive take, as the dead popup checks them.</summary>
		static readonly int[][] ReviveCharms = { new int[0], new[] { 1036, 1106, 1045 }, new[] { 1107, 1037, 1043 } };
		/// <summary>Silver per zone crossed on the world map.</summary>
		const int MOVE_COST_PER_ZONE = 1500;
		/// <summary>The roads between the field zones 1..40, as the world map counts its cost.</summary>
		static readonly int[,] Roads =
		{
			{ 1, 4 }, { 2, 7 }, { 3, 10 }, { 4, 5 }, { 4, 13 }, { 5, 6 }, { 5, 14 }, { 6, 15 }, { 6, 22 }, { 7, 8 }, { 7, 16 },
			{ 8, 9 }, { 8, 17 }, { 9, 18 }, { 9, 22 }, { 10, 11 }, { 10, 19 }, { 11, 12 }, { 11, 20 }, { 12, 21 }, { 12, 22 },
			{ 22, 23 }, { 22, 29 }, { 22, 35 }, { 23, 24 }, { 23, 26 }, { 24, 25 }, { 24, 27 }, { 25, 28 }, { 29, 30 }, { 29, 32 },
			{ 30, 31 }, { 30, 33 }, { 31, 34 }, { 35, 36 }, { 35, 38 }, { 36, 37 }, { 36, 39 }, { 37, 40 },
		};

		/// <summary>Milliseconds per minute of premium dungeon time; Timeout.Infinite stops the clock
		/// (tests tick it).</summary>
		public int PremiumTickMs = 60000;
		Timer mPremiumClock;

		void AddTravelHandlers()
		{
			Handlers[(int)E_PACKET.CG_OUTLAW_STATE] = Outlaw;
		}

		/// <summary>A T_ZONE_1 move from the world: the zone to go to, or -1 when refused. A channel
		/// keeps the zone; the paid move takes its silver (from a dungeon 50..64 free, from 86..99 a
		/// flat 10000, else per zone crossed; a premium dungeon 50..64 only with premium time or date
		/// left); other kinds go where they ask.</summary>
		int ZoneMove(Session session, Avatar avatar, int kind, int zone)
		{
			if (kind == MOVE_CHANNEL)
			{
				avatar.Channel = zone;
				return avatar.Zone;
			}
			if (kind == MOVE_PAID && zone >= 50 && zone <= 64)
			{
				if (avatar.PremiumDungeonDate <= Now() && avatar.PremiumDungeonTime <= 0)
				{
					return -1;
				}
				if (mPremiumClock == null && PremiumTickMs != Timeout.Infinite)
				{
					mPremiumClock = new Timer(_ => { lock (this) { PremiumClock(); } }, null, PremiumTickMs, PremiumTickMs);
				}
			}
			else if (kind == MOVE_PAID)
			{
				int cost = zone > 40 || (avatar.Zone >= 50 && avatar.Zone <= 64) ? 0 : avatar.Zone >= 86 && avatar.Zone <= 99 ? 10000 : Crossings(avatar.Zone, zone) * MOVE_COST_PER_ZONE;
				if (cost > avatar.Silver)
				{
					return -1;
				}
				avatar.Silver -= cost;
				SendSilver(session);
			}
			return zone;
		}

		/// <summary>A minute in the premium dungeons: each player in one, with no date left, loses a
		/// minute of premium time and learns what is left (R_PREMIUM_DUNGEON_TIME [minutes]).</summary>
		public void PremiumClock()
		{
			foreach (Session session in Sessions)
			{
				Avatar avatar = session.Object == null ? null : session.Object.Avatar;
				if (avatar != null && avatar.Zone >= 50 && avatar.Zone <= 64 && avatar.PremiumDungeonDate <= Now() && avatar.PremiumDungeonTime > 0)
				{
					avatar.PremiumDungeonTime--;
					session.Send(new Reply(PACKET_REPLY_ID.R_PREMIUM_DUNGEON_TIME).Int(avatar.PremiumDungeonTime));
				}
			}
		}

		/// <summary>The fewest roads from one field zone to another; 0 when none joins them.</summary>
		static int Crossings(int from, int to)
		{
			Dictionary<int, int> steps = new Dictionary<int, int> { { from, 0 } };
			Queue<int> queue = new Queue<int>();
			queue.Enqueue(from);
			while (queue.Count > 0)
			{
				int zone = queue.Dequeue();
				if (zone == to)
				{
					return steps[zone];
				}
				for (int i = 0; i < Roads.GetLength(0); i++)
				{
					for (int end = 0; end < 2; end++)
					{
						int next = Roads[i, 1 - end];
						if (Roads[i, end] == zone && !steps.ContainsKey(next))
						{
							steps[next] = steps[zone] + 1;
							queue.Enqueue(next);
						}
					}
				}
			}
			return 0;
		}

		/// <summary>The teleport scroll in a bag slot: it is used up (R_USE_INVENTORY_ITEM_OK), everyone
		/// in the zone sees its light (R_OBJECT_USE_TELEPORT [object][unique]), and the reader goes to
		/// the start of its tribe's town (R_ZONE_1_OK, unasked). False for any other item.</summary>
		bool UseScroll(Session session, int slot)
		{
			WorldObject me = session.Object;
			if (me.Avatar.Inventory[slot].Index != TELEPORT_SCROLL)
			{
				return false;
			}
			Take(session, slot, 1);
			session.Send(new Reply(PACKET_REPLY_ID.R_USE_INVENTORY_ITEM_OK).Int(0).Int(0).Int(slot));
			SendZone(session.ZoneNumber, new Reply(PACKET_REPLY_ID.R_OBJECT_USE_TELEPORT).Int(me.ObjectIndex).Int(me.UniqueNumber));
			me.X = me.Y = me.Z = 0f;
			me.Avatar.Zone = me.Avatar.Tribe;
			session.Send(new Reply(PACKET_REPLY_ID.R_ZONE_1_OK).Int(0).Int(me.Avatar.Zone).Str(IP, 16).Int(Port));
			return true;
		}

		/// <summary>Death takes a tenth of the experience the level needs (no more than the character
		/// has): R_EXPERIENCE_INFO [experience][pet experience][penalty].</summary>
		void LoseExperience(WorldObject obj)
		{
			Avatar avatar = obj.Avatar;
			avatar.ExperiencePenalty = Math.Min(avatar.Experience, LevelTable.Value(avatar.Level, "LEVELUP_EXP") / 10);
			avatar.Experience -= avatar.ExperiencePenalty;
			obj.Session.Send(new Reply(PACKET_REPLY_ID.R_EXPERIENCE_INFO).Int(avatar.Experience).Int(0).Int(avatar.ExperiencePenalty));
		}

		/// <summary>The charm (1) and perfect (2) revives take one of their charms, and the perfect one
		/// gives back the experience the death took; false when the bag holds no such charm. The
		/// normal revive (0) takes nothing.</summary>
		bool ReviveCharm(Session session, int kind)
		{
			Avatar avatar = Me(session);
			int slot = kind < 0 || kind > 2 ? -1 : Array.FindIndex(avatar.Inventory, 0, avatar.InventorySize, i => i != null && Array.IndexOf(ReviveCharms[kind], i.Index) >= 0);
			if (slot >= 0)
			{
				Take(session, slot, 1);
			}
			if (slot >= 0 && kind == 2)
			{
				avatar.Experience += avatar.ExperiencePenalty;
				avatar.ExperiencePenalty = 0;
				session.Send(new Reply(PACKET_REPLY_ID.R_EXPERIENCE_INFO).Int(avatar.Experience).Int(0).Int(0));
			}
			return kind == 0 || slot >= 0;
		}

		/// <summary>T_OUTLAW_STATE: [0 = peace, 1 = outlaw]. Everyone in the zone learns the state
		/// (R_OBJECT_OUTLAW_INFO [sort][object][unique][kill points x2][state][point][ready state, time]),
		/// then the player gets R_OUTLAW_STATE_OK [result][state].</summary>
		void Outlaw(Session session, Request request)
		{
			WorldObject me = session.Object;
			int state = request.Int();
			if (me == null || state < 0 || state > 1)
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_OUTLAW_STATE_OK).Int(1).Int(0));
				return;
			}
			me.Avatar.OutlawState = state;
			SendZone(session.ZoneNumber, new Reply(PACKET_REPLY_ID.R_OBJECT_OUTLAW_INFO).Int(me.Sort).Int(me.ObjectIndex).Int(me.UniqueNumber).Int(0).Int(0).Int(state).Int(0).Int(0).Int(0));
			session.Send(new Reply(PACKET_REPLY_ID.R_OUTLAW_STATE_OK).Int(0).Int(state));
		}
	}
}
