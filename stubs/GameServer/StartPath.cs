// Stand-in for the game's servers: the start path. The server list (locate), login, character
// create and delete, the zone address (T_ZONE_1), entering the zone (T_ZONE_2) and the objects in
// view. Each reply follows the field order of the R_ function that reads it.
using System;

namespace GameServer
{
	public partial class Server
	{
		void AddStartHandlers()
		{
			Handlers[(int)E_PACKET.CL_LOCATE] = Locate;
			Handlers[(int)E_PACKET.CG_LOGIN] = Login;
			Handlers[(int)E_PACKET.CG_CREATE_AVATAR] = CreateAvatar;
			Handlers[(int)E_PACKET.CG_REMOVE_AVATAR] = DeleteAvatar;
			Handlers[(int)E_PACKET.CG_ZONE_LOAD_1] = ZoneLoad1;
			Handlers[(int)E_PACKET.CG_ZONE_LOAD_2] = ZoneLoad2;
		}

		static int Now()
		{
			return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		int PlayersInWorld()
		{
			return Sessions.FindAll(s => s.Object != null).Count;
		}

		/// <summary>[version] -> [result][count] and one server: itself. A version other than Version gets 4.</summary>
		void Locate(Session session, Request request)
		{
			Reply reply = new Reply((int)E_PACKET.CL_LOCATE);
			if (request.Int() != Version)
			{
				session.Send(reply.Int(4).Int(0));
				return;
			}
			reply.Int(0).Int(1);
			reply.Int(2).Int(1).Str(IP, 16).Int(Port).Int(PlayerLimit).Int(PlayersInWorld());
			session.Send(reply);
		}

		/// <summary>T_LOAD: [version][login type][id 101][google id 101][password 101]. The account is made at
		/// its first login; a wrong password gets result 1. Characters whose deletion time has passed are gone.</summary>
		void Login(Session session, Request request)
		{
			request.Int();
			int loginType = request.Int();
			string id = request.Str(101);
			string googleId = request.Str(101);
			string password = request.Str(101);

			Account account;
			if (!Accounts.TryGetValue(id, out account))
			{
				account = new Account { Id = id, Password = password, LoginType = loginType, GoogleId = googleId };
				Accounts[id] = account;
			}
			int result = account.Password == password ? 0 : 1;
			if (result == 0)
			{
				session.Account = account;
				for (int i = 0; i < 3; i++)
				{
					if (account.Avatars[i] != null && account.Avatars[i].DeleteTime != 0 && account.Avatars[i].DeleteTime <= Now())
					{
						account.Avatars[i] = null;
					}
				}
			}
			else
			{
				account = null;
			}

			// R_LOAD_OK: result, player limit, players, channel, member info, the game id (read into the
			// nickname field), three characters, then the four creation limit flags (0 = no limit).
			Reply reply = new Reply(PACKET_REPLY_ID.R_LOAD_OK).Int(result).Int(PlayerLimit).Int(PlayersInWorld()).Int(1);
			WriteMemberInfo(reply, account);
			reply.Str(account == null ? string.Empty : account.Id, 101);
			for (int i = 0; i < 3; i++)
			{
				WriteAvatarInfo(reply, account, account == null ? null : account.Avatars[i]);
			}
			session.Send(reply.Int(0).Int(0).Int(0).Int(0));
		}

		/// <summary>T_CREATE_AVATAR: [slot 1..3][name 21][tribe][gender][head][face][weapon] ->
		/// [result][slot][character]. Result 1 = the name is taken, 2 = the slot is not free.</summary>
		void CreateAvatar(Session session, Request request)
		{
			int slot = request.Int();
			Avatar avatar = new Avatar { Name = request.Str(21), Tribe = request.Int(), Gender = request.Int(), Head = request.Int(), Face = request.Int(), Weapon = request.Int() };

			int result = 0;
			foreach (Account account in Accounts.Values)
			{
				if (Array.Exists(account.Avatars, a => a != null && a.Name == avatar.Name))
				{
					result = 1;
				}
			}
			if (session.Account == null || slot < 1 || slot > 3 || session.Account.Avatars[slot - 1] != null)
			{
				result = 2;
			}
			if (result == 0)
			{
				avatar.GiveStartKit();
				avatar.GiveCommonSkills();
				session.Account.Avatars[slot - 1] = avatar;
			}

			Reply reply = new Reply(PACKET_REPLY_ID.R_CREATE_AVATAR_OK).Int(result).Int(slot);
			WriteAvatarInfo(reply, session.Account, result == 0 ? avatar : null);
			session.Send(reply);
		}

		/// <summary>T_DELETE_AVATAR: [slot 1..3] -> [slot][deletion time]. The first request sets the
		/// deletion a day ahead, the next one cancels it (time 0).</summary>
		void DeleteAvatar(Session session, Request request)
		{
			int slot = request.Int();
			Avatar avatar = session.Account == null || slot < 1 || slot > 3 ? null : session.Account.Avatars[slot - 1];
			if (avatar != null)
			{
				avatar.DeleteTime = avatar.DeleteTime == 0 ? Now() + 24 * 60 * 60 : 0;
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_DELETE_AVATAR_OK).Int(slot).Int(avatar == null ? 0 : avatar.DeleteTime));
		}

		/// <summary>T_ZONE_1: [slot or move kind][zone] -> [result][zone][zone server IP 16][port].
		/// At character select the first int is the slot (1..3) and the character's zone is kept;
		/// in the world it is the kind of move (ZoneMove) and a non-zero zone moves the character there.
		/// Result 1 = no character to place, 2 = the move is refused.</summary>
		void ZoneLoad1(Session session, Request request)
		{
			int first = request.Int();
			int zone = request.Int();
			Account account = session.Account;
			Avatar avatar = null;
			if (account != null && session.Object == null && first >= 1 && first <= 3)
			{
				account.Slot = first - 1;
			}
			if (account != null && account.Slot >= 0)
			{
				avatar = account.Avatars[account.Slot];
			}
			if (avatar != null && session.Object != null)
			{
				zone = first == ZONE_LEVEL_BATTLE || first == ZONE_RAID ? BattleZone(avatar, first, zone) : ZoneMove(session, avatar, first, zone);
			}
			if (avatar != null && session.Object != null && zone > 0)
			{
				// In another zone it arrives at the start; its object, about to leave, carries that.
				if (zone != avatar.Zone)
				{
					session.Object.X = session.Object.Y = session.Object.Z = 0f;
				}
				avatar.Zone = zone;
			}

			Reply reply = new Reply(PACKET_REPLY_ID.R_ZONE_1_OK).Int(avatar == null ? 1 : zone < 0 ? 2 : 0).Int(avatar == null ? 0 : avatar.Zone);
			session.Send(reply.Str(IP, 16).Int(Port));
		}

		/// <summary>T_ZONE_2: [game id 101]. The chosen character enters its zone: R_ZONE_2_OK, then
		/// everything already there, and the newcomer to everyone else there.</summary>
		void ZoneLoad2(Session session, Request request)
		{
			Account account;
			if (!Accounts.TryGetValue(request.Str(101), out account) || account.Slot < 0 || account.Avatars[account.Slot] == null)
			{
				return;
			}
			Avatar avatar = account.Avatars[account.Slot];
			session.Account = account;
			session.ZoneNumber = avatar.Zone + 100 * (avatar.Channel - 1);
			session.Object = Place(session.ZoneNumber, new WorldObject { Sort = WorldObject.AVATAR, Action = 1, Session = session, Avatar = avatar, Front = avatar.Front, X = avatar.X, Y = avatar.Y, Z = avatar.Z, Life = avatar.Life, LifeMax = avatar.LifeMax });

			// R_ZONE_2_OK: player limit, players, world info (world number 1), channel, the character,
			// party (none yet), guild, its object index and unique number, and its object.
			Reply reply = new Reply(PACKET_REPLY_ID.R_ZONE_2_OK).Int(PlayerLimit).Int(PlayersInWorld());
			WriteWorldInfo(reply);
			reply.Int(avatar.Channel);
			WriteAvatarInfo(reply, account, avatar);
			reply.Zero(159);
			WriteGuild(reply, avatar.Guild);
			reply.Int(session.Object.ObjectIndex).Int(session.Object.UniqueNumber);
			WriteObject(reply, session.Object);
			session.Send(reply);

			foreach (WorldObject other in GetZone(session.ZoneNumber).Objects)
			{
				if (other == session.Object)
				{
					continue;
				}
				session.Send(Insert(other));
				if (other.Session != null)
				{
					other.Session.Send(Insert(session.Object));
				}
			}
		}

		/// <summary>A player leaves the world: its object goes, and the others in the zone are told.</summary>
		void Leave(Session session)
		{
			WorldObject obj = session.Object;
			if (obj == null)
			{
				return;
			}
			session.Object = null;
			obj.Avatar.Front = obj.Front;
			obj.Avatar.X = obj.X;
			obj.Avatar.Y = obj.Y;
			obj.Avatar.Z = obj.Z;
			Zone zone = GetZone(session.ZoneNumber);
			zone.Objects.Remove(obj);
			foreach (WorldObject other in zone.Objects)
			{
				if (other.Session != null)
				{
					other.Session.Send(new Reply(PACKET_REPLY_ID.R_DELETE_AVATAR_OBJECT).Int(obj.ObjectIndex).Int(obj.UniqueNumber));
				}
			}
		}

		/// <summary>R_INSERT_*_OBJECT: [object index][unique number][the object].</summary>
		public Reply Insert(WorldObject obj)
		{
			int id = obj.Sort == WorldObject.AVATAR ? PACKET_REPLY_ID.R_INSERT_AVATAR_OBJECT
				: obj.Sort == WorldObject.NPC ? PACKET_REPLY_ID.R_INSERT_NPC_OBJECT
				: obj.Sort == WorldObject.MONSTER ? PACKET_REPLY_ID.R_INSERT_MONSTER_OBJECT
				: PACKET_REPLY_ID.R_INSERT_ITEM_OBJECT;
			Reply reply = new Reply(id).Int(obj.ObjectIndex).Int(obj.UniqueNumber);
			WriteObject(reply, obj);
			return reply;
		}

		/// <summary>G_MEMBER_INFO, 6472 bytes: id type, id 101, google id 101, block type, block info,
		/// admin state, gold, then 50 mailbox slots of 125 bytes (empty).</summary>
		static void WriteMemberInfo(Reply reply, Account account)
		{
			if (account == null)
			{
				reply.Zero(6472);
				return;
			}
			reply.Int(account.LoginType).Str(account.Id, 101).Str(account.GoogleId, 101).Int(0).Int(0).Int(0).Int(account.GoldMoney);
			reply.Zero(50 * 125);
		}

		/// <summary>G_AVATAR_INFO, 16501 bytes; all zero for an empty slot. From the deletion time to
		/// the level the fields are the character's; skills, equipment, inventory and the rest follow
		/// as zeros (bytes 406..16501).</summary>
		void WriteAvatarInfo(Reply reply, Account account, Avatar avatar)
		{
			if (avatar == null)
			{
				reply.Zero(16501);
				return;
			}
			reply.Int(avatar.DeleteTime).Str(account.Id, 101).Str(avatar.Name, 21);
			// login time, admin state, gold, 7 logout floats, play time, kills, contribution .. the
			// day gold days, gacha boxes .. outlaw ready time
			reply.Int(0).Int(0).Int(account.GoldMoney).Zero(28 + 16).Int(avatar.Contribution).Zero(8).Int(avatar.PremiumDungeonDate).Int(avatar.PremiumDungeonTime).Int(avatar.DayGoldBuyDate);
			foreach (int time in avatar.DayGoldAddDate) reply.Int(time);
			reply.Zero(44);
			reply.Int(avatar.Tribe).Int(0).Int(avatar.Gender).Int(avatar.Head).Int(avatar.Face).Int(avatar.Weapon).Int(avatar.Level);
			WriteAvatarState(reply, avatar);
		}

		/// <summary>G_OBJECT_FOR_AVATAR (926), G_OBJECT_FOR_NPC (56), G_OBJECT_FOR_MONSTER (72) or
		/// G_OBJECT_FOR_ITEM (121), each with its 52-byte action info.</summary>
		void WriteObject(Reply reply, WorldObject obj)
		{
			if (obj.Sort == WorldObject.AVATAR)
			{
				Avatar avatar = obj.Avatar;
				reply.Str(avatar.Name, 21).Zero(28);
				reply.Int(avatar.Tribe).Int(0).Int(avatar.Gender).Int(avatar.Head).Int(avatar.Face).Int(avatar.Weapon).Int(avatar.Level);
				// equipment 12 x 44, party and unite names, the guild's badge, then invincibility ..
				// community coordinates
				WriteEquipment(reply, avatar);
				Party party = PartyOf(avatar.Name);
				reply.Str(party == null ? string.Empty : party.Name, 21).Str(string.Empty, 21);
				WriteGuildBadge(reply, avatar);
				reply.Zero(153);
				WriteAction(reply, obj);
				reply.Int(obj.LifeMax).Int(obj.Life).Int(avatar.ManaMax).Int(avatar.Mana);
			}
			else if (obj.Sort == WorldObject.NPC)
			{
				reply.Int(obj.Index);
				WriteAction(reply, obj);
			}
			else if (obj.Sort == WorldObject.MONSTER)
			{
				reply.Int(obj.Index).Int(0).Int(0);
				WriteAction(reply, obj);
				reply.Int(obj.LifeMax).Int(obj.Life);
			}
			else
			{
				// item factor; owner type and name
				WriteItem(reply, obj.Item).Int(0).Str(string.Empty, 21);
				WriteAction(reply, obj);
			}
		}

		/// <summary>G_ACTION_INFO: action, front, position, destination, speed, skill, target sort,
		/// target index, target unique number. An object at rest: destination = position.</summary>
		static void WriteAction(Reply reply, WorldObject obj)
		{
			reply.Int(obj.Action).Float(obj.Front).Float(obj.X).Float(obj.Y).Float(obj.Z).Float(obj.X).Float(obj.Y).Float(obj.Z).Float(0f);
			reply.Int(0).Int(0).Int(0).Int(0);
		}
	}
}
