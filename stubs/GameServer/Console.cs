// Stand-in for the game's servers: the operator's console, typed lines on the stand-in's standard
// input (the tests type them through Command). It gives what the live world gives over weeks, to a
// character in the world, and runs the operator's events:
//   level NAME N           the character levels up to level N (its points with each level)
//   silver NAME N          gold NAME N          contribution NAME N     (adds N)
//   item NAME INDEX [N [EXP]]  N (default 1) of the item into the bag, its experience field EXP
//                          (a costume's options)
//   pet NAME INDEX EXP     the pet along (equipment slot 0), grown to EXP
//   premium NAME MINUTES   premium dungeon time
//   battle N               opens level battle N (0..5)       dragon     opens the dragon battle
//   raid TRIBE             opens the tribe's raid (1..3)
//   step battle|premium|war N  advances the battle clock N seconds, the premium clock N minutes,
//                          the guilds' wars and declarations N days
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Server
	{
		const string USAGE = "? level|silver|gold|contribution|premium NAME N | item NAME INDEX [N [EXP]] | pet NAME INDEX EXP | battle N | dragon | raid TRIBE | step battle|premium|war N";

		/// <summary>Carries out one console line; returns what the operator is told.</summary>
		public string Command(string line)
		{
			string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int n;
			if (p.Length == 0 || !int.TryParse(p[p.Length - 1], out n) && p[0] != "dragon")
			{
				return USAGE;
			}
			lock (this)
			{
				switch (p[0])
				{
					case "battle": if (n < 0 || n > 5) return "battle 0..5"; OpenLevelBattle(n); return "ok";
					case "dragon": OpenDragon(); return "ok";
					case "raid": if (n < 1 || n > 3) return "raid 1..3"; OpenRaid(n); return "ok";
					case "step":
						if (p[1] == "war")
						{
							// The days pass for the wars: their times go back (the client counts the days
							// from them to its own clock), and the members are told.
							foreach (Guild guild in Guilds)
							{
								foreach (List<GuildLink> links in new[] { guild.Wars.Sent, guild.Wars.Received, guild.Wars.Agreed })
								{
									links.ForEach(l => l.Time -= n * 24 * 60 * 60);
								}
								TellGuild(guild, GUILD_REFRESH);
							}
							return "ok";
						}
						for (int i = 0; i < n; i++)
						{
							if (p[1] == "battle") BattleClock(1); else PremiumClock();
						}
						return "ok";
				}
				if (p.Length < 3)
				{
					return USAGE;
				}
				Session session = InWorld(p[1]);
				if (session == null)
				{
					return "no character " + p[1] + " in the world";
				}
				Avatar avatar = Me(session);
				switch (p[0])
				{
					case "level":
						int from = avatar.Level;
						while (avatar.Level < n && LevelUp(session.ZoneNumber, session.Object))
						{
						}
						if (avatar.Level != from)
						{
							avatar.Experience = 0;
							SendExperience(session);
						}
						return avatar.Level == n ? "ok" : p[1] + " is at level " + avatar.Level;
					case "silver":
						avatar.Silver += n;
						SendSilver(session);
						return "ok";
					case "gold":
						session.Account.GoldMoney += n;
						SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
						return "ok";
					case "contribution":
						avatar.Contribution += n;
						session.Send(new Reply(PACKET_REPLY_ID.R_CONTRIBUTION_INFO).Int(avatar.Contribution));
						return "ok";
					case "premium":
						avatar.PremiumDungeonTime = n;
						session.Send(new Reply(PACKET_REPLY_ID.R_PREMIUM_DUNGEON_TIME).Int(avatar.PremiumDungeonTime));
						return "ok";
					case "pet":
						int pet;
						if (p.Length < 4 || !int.TryParse(p[2], out pet) || !ItemTable.Rows.ContainsKey(pet))
						{
							return "no such item";
						}
						avatar.Equip[0] = new Item { Index = pet, Experience = n };
						SendEquip(session, 0);
						return "ok";
					case "item":
						int index, count = p.Length > 3 ? n : 1, experience = p.Length > 4 ? n : 0;
						if (!int.TryParse(p[2], out index) || !ItemTable.Rows.ContainsKey(index) || p.Length > 4 && !int.TryParse(p[3], out count))
						{
							return "no such item";
						}
						// A stack at once; pieces that do not stack one by one.
						for (int i = 0; i < (Stacks(index) ? 1 : count); i++)
						{
							if (!Give(session, new Item { Index = index, Duplication = Stacks(index) ? count : 1, Experience = experience }))
							{
								return "no room in the bag";
							}
						}
						return "ok";
				}
				return USAGE;
			}
		}
	}
}
