// Stand-in for the game's servers: the world's actions. Moves and actions (T_G_ACTION_INFO_1/2,
// T_COORD) go to everyone in the zone; hits (T_HIT) take life by the level and monster tables, a kill
// gives the monster's experience and levels; a dead avatar gets its revive time and revives (T_REVIVE).
// Zone 1 has monsters from MONSTER_INFO at its start. Each reply follows its R_ function's field order.
using System;
using System.Threading;

namespace GameServer
{
	public partial class Avatar
	{
		public int Experience;
		/// <summary>Seconds left before this dead character may revive.</summary>
		public int ReviveWait;
	}

	public partial class Server
	{
		static readonly DataTable MonsterTable = new DataTable("MONSTER_INFO");
		static readonly DataTable LevelTable = new DataTable("LEVEL_INFO");
		static readonly DataTable NpcTable = new DataTable("NPC_INFO");

		/// <summary>Action indices: an avatar appears (1), its death (33); a monster stands (2),
		/// strikes (5), dies (7). Hit kinds: 1 an avatar hits, 2 a monster hits the sender.</summary>
		const int ACTION_APPEAR = 1, ACTION_AVATAR_DEAD = 33, ACTION_MONSTER_STAND = 2, ACTION_MONSTER_ATTACK = 5, ACTION_MONSTER_DEAD = 7;
		const int HIT_BY_AVATAR = 1, HIT_BY_MONSTER = 2;
		/// <summary>Seconds before a dead avatar may revive.</summary>
		const int REVIVE_WAIT = 5;
		/// <summary>Stat points each level gives, as a new character has at level 1.</summary>
		const int STAT_POINTS_PER_LEVEL = 5;
		/// <summary>Milliseconds per second of the revive count-down (tests shorten it).</summary>
		public int ReviveTickMs = 1000;
		/// <summary>Milliseconds a dead monster lies before it comes back (tests shorten it).</summary>
		public int MonsterRespawnMs = 5000;

		void AddCombatHandlers()
		{
			Handlers[(int)E_PACKET.CG_ZONE_G_ACTION_INFO_1] = Action1;
			Handlers[(int)E_PACKET.CG_ZONE_G_ACTION_INFO_2] = Action2;
			Handlers[(int)E_PACKET.CG_ZONE_COORD] = Coord;
			Handlers[(int)E_PACKET.CG_ZONE_HIT] = Hit;
			Handlers[(int)E_PACKET.CG_ZONE_REVIVE] = Revive;

			// Zone 1's start: a field rat and a wild boar a few steps off.
			PlaceMonster(1, 1, 3f, 0f, 3f);
			PlaceMonster(1, 2, -4f, 0f, 4f);
			PlaceNpcs();
		}

		/// <summary>The NPCs of NPC_INFO, which holds no place for them: each in the zone a quest row
		/// names for it (QUEST_INFO), else in zone 1, where every character starts; in a row behind
		/// the start, two steps apart, near enough to tap from it.</summary>
		void PlaceNpcs()
		{
			float x = -10f;
			foreach (int npc in NpcTable.Rows.Keys)
			{
				int zone = 1;
				foreach (int quest in QuestTable.Rows.Keys)
				{
					foreach (string part in new[] { "START", "PROC", "END" })
					{
						if (QuestTable.Value(quest, part + "_NPC") == npc)
						{
							zone = QuestTable.Value(quest, part + "_ZONE");
						}
					}
				}
				Place(zone, new WorldObject { Sort = WorldObject.NPC, Index = npc, Action = 1, X = x, Z = -6f });
				x += 2f;
			}
		}

		WorldObject PlaceMonster(int zone, int index, float x, float y, float z)
		{
			int life = MonsterTable.Value(index, "LIFE");
			return Place(zone, new WorldObject { Sort = WorldObject.MONSTER, Index = index, Action = ACTION_MONSTER_STAND, X = x, Y = y, Z = z, Life = life, LifeMax = life });
		}

		void SendZone(int zone, Reply reply)
		{
			foreach (WorldObject obj in GetZone(zone).Objects)
			{
				if (obj.Session != null)
				{
					obj.Session.Send(reply);
				}
			}
		}

		/// <summary>R_G_ACTION_INFO_OK: [object sort][object index][unique number][G_ACTION_INFO].</summary>
		static Reply ActionReply(WorldObject obj, int action, float front, float x1, float y1, float z1, float x2, float y2, float z2, float speed, int skill, int targetSort, int targetIndex, int targetUnique)
		{
			return new Reply(PACKET_REPLY_ID.R_G_ACTION_INFO_OK).Int(obj.Sort).Int(obj.ObjectIndex).Int(obj.UniqueNumber)
				.Int(action).Float(front).Float(x1).Float(y1).Float(z1).Float(x2).Float(y2).Float(z2).Float(speed)
				.Int(skill).Int(targetSort).Int(targetIndex).Int(targetUnique);
		}

		/// <summary>T_G_ACTION_INFO_1: [action][front][position][destination][speed][skill][target sort,
		/// index, unique number]. The avatar takes the action, everyone in the zone sees it, then it pays
		/// the mana of the skills it uses (R_OBJECT_MANA_INFO); a dead one, or one short of that mana,
		/// takes none (R_INVALID_T_G_ACTION_INFO_1).</summary>
		void Action1(Session session, Request request)
		{
			WorldObject me = session.Object;
			int action = request.Int();
			float front = request.Float(), x = request.Float(), y = request.Float(), z = request.Float();
			float x2 = request.Float(), y2 = request.Float(), z2 = request.Float(), speed = request.Float();
			int skill = request.Int(), sort = request.Int(), index = request.Int(), unique = request.Int();
			int mana = me == null ? 0 : ManaCost(me.Avatar, action, skill);
			if (me == null || me.Life <= 0 || mana > me.Avatar.Mana)
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_INVALID_T_G_ACTION_INFO_1));
				return;
			}
			me.Action = action;
			me.Front = front;
			me.X = x; me.Y = y; me.Z = z;
			SendZone(session.ZoneNumber, ActionReply(me, me.Action, me.Front, me.X, me.Y, me.Z, x2, y2, z2, speed, skill, sort, index, unique));
			if (mana > 0)
			{
				me.Avatar.Mana -= mana;
				SendMana(session);
			}
			Act(session, skill, sort, index, unique);
		}

		/// <summary>T_G_ACTION_INFO_2: [action][front][position], a standing action the others see.</summary>
		void Action2(Session session, Request request)
		{
			WorldObject me = session.Object;
			if (me == null || me.Life <= 0)
			{
				return;
			}
			me.Action = request.Int();
			me.Front = request.Float();
			me.X = request.Float(); me.Y = request.Float(); me.Z = request.Float();
			Reply reply = ActionReply(me, me.Action, me.Front, me.X, me.Y, me.Z, me.X, me.Y, me.Z, 0f, 0, 0, 0, 0);
			foreach (WorldObject obj in GetZone(session.ZoneNumber).Objects)
			{
				if (obj.Session != null && obj != me)
				{
					obj.Session.Send(reply);
				}
			}
		}

		/// <summary>T_COORD: [position] on the way; kept, no reply.</summary>
		void Coord(Session session, Request request)
		{
			if (session.Object != null)
			{
				session.Object.X = request.Float(); session.Object.Y = request.Float(); session.Object.Z = request.Float();
			}
		}

		/// <summary>T_HIT: [kind][position][other sort, index, unique number][action][skill]. Kind 1: the
		/// sender hits the other; kind 2: the other (a monster) hits the sender. Damage is the attacker's
		/// attack less the defender's defence, at least 1.</summary>
		void Hit(Session session, Request request)
		{
			WorldObject me = session.Object;
			if (me == null)
			{
				return;
			}
			int kind = request.Int();
			request.Float(); request.Float(); request.Float();
			int sort = request.Int(), index = request.Int(), unique = request.Int(), action = request.Int();
			WorldObject other = GetZone(session.ZoneNumber).Objects.Find(o => o.Sort == sort && o.ObjectIndex == index && o.UniqueNumber == unique);
			if (other == null || other.Life <= 0 || (kind == HIT_BY_AVATAR && me.Life <= 0))
			{
				return;
			}
			if (kind == HIT_BY_AVATAR)
			{
				Strike(session.ZoneNumber, me, other, action, Math.Max(1, Attack(me) - Defence(other)));
			}
			else if (kind == HIT_BY_MONSTER && me.Life > 0)
			{
				Strike(session.ZoneNumber, other, me, action, Math.Max(1, Attack(other) - Defence(me)));
			}
		}

		int Attack(WorldObject obj)
		{
			return obj.Sort == WorldObject.AVATAR ? LevelTable.Value(obj.Avatar.Level, "ATK") : MonsterTable.Value(obj.Index, "ATK");
		}

		int Defence(WorldObject obj)
		{
			return obj.Sort == WorldObject.AVATAR ? LevelTable.Value(obj.Avatar.Level, "DEF") : MonsterTable.Value(obj.Index, "DEF");
		}

		/// <summary>R_HIT_INFO: [hit object sort, index, unique][hit kind 1][attacker sort, index, unique]
		/// [motion][damage], then the hit object's R_OBJECT_LIFE_INFO [sort, index, unique][max][life].
		/// A monster that lives strikes back (a melee one's blow lands at once); a dead one gives its experience and comes back later; a dead
		/// avatar falls and gets its revive time.</summary>
		void Strike(int zone, WorldObject attacker, WorldObject target, int motion, int damage)
		{
			if (target.Life <= 0)
			{
				return;
			}
			target.Life = Math.Max(0, target.Life - damage);
			SendZone(zone, new Reply(PACKET_REPLY_ID.R_HIT_INFO).Int(target.Sort).Int(target.ObjectIndex).Int(target.UniqueNumber).Int(1)
				.Int(attacker.Sort).Int(attacker.ObjectIndex).Int(attacker.UniqueNumber).Int(motion).Int(damage));
			SendZone(zone, new Reply(PACKET_REPLY_ID.R_OBJECT_LIFE_INFO).Int(target.Sort).Int(target.ObjectIndex).Int(target.UniqueNumber).Int(target.LifeMax).Int(target.Life));
			if (target.Sort == WorldObject.AVATAR)
			{
				target.Avatar.Life = target.Life;
			}

			if (target.Sort == WorldObject.MONSTER && target.Life > 0)
			{
				target.Action = ACTION_MONSTER_ATTACK;
				SendZone(zone, ActionReply(target, ACTION_MONSTER_ATTACK, target.Front, target.X, target.Y, target.Z, target.X, target.Y, target.Z, 0f, 0, attacker.Sort, attacker.ObjectIndex, attacker.UniqueNumber));
				// Melee monsters (attack type 1 or 2) hit on the server; the others' blows the client reports.
				int type = MonsterTable.Value(target.Index, "TYPE");
				if ((type == 1 || type == 2) && attacker.Life > 0)
				{
					Strike(zone, target, attacker, ACTION_MONSTER_ATTACK, Math.Max(1, Attack(target) - Defence(attacker)));
				}
			}
			else if (target.Sort == WorldObject.MONSTER)
			{
				target.Action = ACTION_MONSTER_DEAD;
				SendZone(zone, ActionReply(target, ACTION_MONSTER_DEAD, target.Front, target.X, target.Y, target.Z, target.X, target.Y, target.Z, 0f, 0, 0, 0, 0));
				MonsterFell(zone, target);
				if (attacker.Sort == WorldObject.AVATAR)
				{
					PetGrows(zone, attacker, MonsterTable.Value(target.Index, "PET_EXP"));
					GainExperience(zone, attacker, MonsterTable.Value(target.Index, "EXP"));
					QuestKill(attacker.Session, target.Index);
				}
				Drop(zone, target);
				Timer timer = null;
				timer = new Timer(_ =>
				{
					lock (this)
					{
						GetZone(zone).Objects.Remove(target);
						SendZone(zone, new Reply(PACKET_REPLY_ID.R_DELETE_MONSTER_OBJECT).Int(target.ObjectIndex).Int(target.UniqueNumber));
						SendZone(zone, Insert(PlaceMonster(zone, target.Index, target.X, target.Y, target.Z)));
					}
					timer.Dispose();
				}, null, MonsterRespawnMs, Timeout.Infinite);
			}
			else if (target.Life == 0)
			{
				target.Action = ACTION_AVATAR_DEAD;
				SendZone(zone, ActionReply(target, ACTION_AVATAR_DEAD, target.Front, target.X, target.Y, target.Z, target.X, target.Y, target.Z, 0f, 0, 0, 0, 0));
				LoseExperience(target);
				CountDownRevive(target.Session, REVIVE_WAIT);
				AvatarFell(zone, attacker, target);
				GuildWarKill(attacker, target);
			}
		}

		/// <summary>R_REVIVE_TIME [seconds left], once a tick down to 0, when the revive buttons open.</summary>
		void CountDownRevive(Session session, int seconds)
		{
			if (session.Object == null)
			{
				return;
			}
			session.Object.Avatar.ReviveWait = seconds;
			session.Send(new Reply(PACKET_REPLY_ID.R_REVIVE_TIME).Int(seconds));
			if (seconds > 0)
			{
				Timer timer = null;
				timer = new Timer(_ =>
				{
					lock (this)
					{
						if (session.Object != null && session.Object.Avatar.ReviveWait == seconds)
						{
							CountDownRevive(session, seconds - 1);
						}
					}
					timer.Dispose();
				}, null, ReviveTickMs, Timeout.Infinite);
			}
		}

		/// <summary>A level up at each level reached (LEVEL_INFO LEVELUP_EXP), then R_EXPERIENCE_INFO
		/// [experience][pet experience][penalty] to the player.</summary>
		void GainExperience(int zone, WorldObject obj, int experience)
		{
			Avatar avatar = obj.Avatar;
			avatar.Experience += experience;
			int need = LevelTable.Value(avatar.Level, "LEVELUP_EXP");
			while (need > 0 && avatar.Experience >= need && LevelUp(zone, obj))
			{
				avatar.Experience -= need;
				need = LevelTable.Value(avatar.Level, "LEVELUP_EXP");
			}
			SendExperience(obj.Session);
		}

		static void SendExperience(Session session)
		{
			Avatar avatar = session.Object.Avatar;
			session.Send(new Reply(PACKET_REPLY_ID.R_EXPERIENCE_INFO).Int(avatar.Experience).Int(avatar.Equip[0] == null ? 0 : avatar.Equip[0].Experience).Int(0));
		}

		/// <summary>One level up, while LEVEL_INFO has the next level: R_OBJECT_LEVEL_INFO [sort, index,
		/// unique][level] to the zone; STAT_POINTS_PER_LEVEL stat points and the left level's
		/// LEVELUP_SKILL_PT skill points, told to the player (R_STAT_POINT, R_SKILL_POINT).</summary>
		bool LevelUp(int zone, WorldObject obj)
		{
			Avatar avatar = obj.Avatar;
			if (!LevelTable.Rows.ContainsKey(avatar.Level + 1))
			{
				return false;
			}
			avatar.StatPoint += STAT_POINTS_PER_LEVEL;
			avatar.SkillPoint += LevelTable.Value(avatar.Level, "LEVELUP_SKILL_PT");
			avatar.Level++;
			SendZone(zone, new Reply(PACKET_REPLY_ID.R_OBJECT_LEVEL_INFO).Int(obj.Sort).Int(obj.ObjectIndex).Int(obj.UniqueNumber).Int(avatar.Level));
			SendStatPoint(obj.Session);
			obj.Session.Send(new Reply(PACKET_REPLY_ID.R_SKILL_POINT).Int(avatar.SkillPoint));
			return true;
		}

		/// <summary>T_REVIVE: [kind]. A dead avatar whose wait is over gets its full life and appears again: where it fell
		/// with a charm or the perfect revive (kinds 1, 2), at the zone's start with the normal one (0).</summary>
		void Revive(Session session, Request request)
		{
			WorldObject me = session.Object;
			int kind = request.Int();
			if (me == null || me.Life > 0 || me.Avatar.ReviveWait > 0 || !ReviveCharm(session, kind))
			{
				session.Send(new Reply(PACKET_REPLY_ID.R_INVALID_T_G_ACTION_INFO_1));
				return;
			}
			if (kind == 0)
			{
				me.X = me.Y = me.Z = 0f;
			}
			me.Life = me.Avatar.Life = me.LifeMax;
			me.Action = ACTION_APPEAR;
			SendZone(session.ZoneNumber, new Reply(PACKET_REPLY_ID.R_OBJECT_LIFE_INFO).Int(me.Sort).Int(me.ObjectIndex).Int(me.UniqueNumber).Int(me.LifeMax).Int(me.Life));
			SendZone(session.ZoneNumber, ActionReply(me, ACTION_APPEAR, me.Front, me.X, me.Y, me.Z, me.X, me.Y, me.Z, 0f, 0, 0, 0, 0));
		}
	}
}
