// Stand-in for the game's servers: the zone's actions beside fighting. A monster that dies drops
// what its MONSTER_INFO DROP_EXTRA names ((item)(chance in 1000) pairs) where it fell; the pick-up
// action (39) on an item takes it from the zone into the picker's bag; a buff action (61 the
// charging skill, 62 skills 83 and 105, 63-65 the tribe's common buff and its weapon's buff) puts
// the learned skills' SKILL_INFO raises on the avatar for their BUFF_TIME (R_OBJECT_SKILL_BUFF_INFO).
// A new character knows its tribe's common skills.
using System;
using System.Threading;

namespace GameServer
{
	public partial class Avatar
	{
		/// <summary>Each tribe's first common skill (recovery; run and jump follow), as the client's
		/// S03_DATA_OBJECT names them.</summary>
		static readonly int[] CommonSkill = { 1, 20, 39 };

		/// <summary>The three common skills at grade 1 in the first skill rows, where the common skill
		/// buttons (UICommonSkill) look for them.</summary>
		public void GiveCommonSkills()
		{
			for (int i = 0; i < 3; i++)
			{
				Skills[i, 0] = CommonSkill[Math.Clamp(Tribe, 1, 3) - 1] + i;
				Skills[i, 1] = 1;
			}
		}
	}

	public partial class Server
	{
		/// <summary>The pick-up action; R_INVENTORY_INFO position 3, an item picked up (the client shows it got it).</summary>
		const int ACTION_PICKUP = 39, POSITION_PICKUP = 3;
		const int ACTION_CHARGING = 61, ACTION_HIGH_BUFF = 62, ACTION_WEAPON_BUFF = 63;
		/// <summary>Each tribe's common buff skill, and its weapon buff skill by weapon, as the client's
		/// S03_DATA_OBJECT names them.</summary>
		static readonly int[] TribeBuffSkill = { 7, 26, 45 };
		static readonly int[,] WeaponBuffSkill = { { 11, 15, 19 }, { 34, 30, 38 }, { 49, 53, 57 } };
		/// <summary>The SKILL_INFO raises in buff-row order (R_OBJECT_SKILL_BUFF_INFO's buff index).</summary>
		static readonly string[] BuffColumns = { "CHARGING_DMG_UP", "ATK_UP", "DEF_UP", "ATK_SUCC_UP", "ATK_BLOCK_UP", "ELEM_ATK_UP", "ELEM_DEF_UP", "CRIT_UP", "MOVE_SPEED_UP", "SHIELD_LIFE_UP", "DESTROY_SHIELD_UP" };
		/// <summary>Milliseconds per second of a buff's time (tests shorten it).</summary>
		public int BuffSecondMs = 1000;

		/// <summary>What an action taken (T_G_ACTION_INFO_1) does beside being seen: a pick-up aimed at
		/// an item picks it up; a buff action buffs.</summary>
		void Act(Session session, int skill, int targetSort, int targetIndex, int targetUnique)
		{
			int action = session.Object.Action;
			Avatar avatar = session.Object.Avatar;
			if (action == ACTION_PICKUP && targetSort == WorldObject.ITEM)
			{
				PickUp(session, targetIndex, targetUnique);
			}
			else if (action == ACTION_CHARGING)
			{
				Buff(session, skill);
			}
			else if (action == ACTION_HIGH_BUFF)
			{
				Buff(session, 83);
				Buff(session, 105);
			}
			else if (action >= ACTION_WEAPON_BUFF && action < ACTION_WEAPON_BUFF + 3)
			{
				Buff(session, TribeBuffSkill[Math.Clamp(avatar.Tribe, 1, 3) - 1]);
				Buff(session, WeaponBuffSkill[Math.Clamp(avatar.Tribe, 1, 3) - 1, Math.Clamp(avatar.Weapon, 1, 3) - 1]);
			}
		}

		/// <summary>A learned skill's raises at its grade, each told to the zone [1][object index, unique]
		/// [buff index][raise][seconds]; when its time is over, the raise goes back to 0.</summary>
		void Buff(Session session, int skill)
		{
			WorldObject me = session.Object;
			int grade = 0;
			for (int i = 0; i < 100; i++)
			{
				if (me.Avatar.Skills[i, 0] == skill)
				{
					grade = me.Avatar.Skills[i, 1];
				}
			}
			if (grade == 0)
			{
				return;
			}
			int time = SkillValue(skill, "BUFF_TIME", grade), zone = session.ZoneNumber;
			for (int row = 0; row < BuffColumns.Length; row++)
			{
				int raise = SkillValue(skill, BuffColumns[row], grade), buff = row;
				if (raise == 0)
				{
					continue;
				}
				SendZone(zone, new Reply(PACKET_REPLY_ID.R_OBJECT_SKILL_BUFF_INFO).Int(1).Int(me.ObjectIndex).Int(me.UniqueNumber).Int(row).Int(raise).Int(time));
				Timer timer = null;
				timer = new Timer(_ =>
				{
					lock (this)
					{
						if (session.Object == me)
						{
							SendZone(zone, new Reply(PACKET_REPLY_ID.R_OBJECT_SKILL_BUFF_INFO).Int(1).Int(me.ObjectIndex).Int(me.UniqueNumber).Int(buff).Int(0).Int(0));
						}
					}
					timer.Dispose();
				}, null, time * BuffSecondMs, Timeout.Infinite);
			}
		}

		/// <summary>A SKILL_INFO (first)(last) value at a grade: the first up to NEED_LEARN_PT, then on a
		/// straight line to the last at MAX_UPGRADE_PT.</summary>
		static int SkillValue(int skill, string column, int grade)
		{
			int need = SkillTable.Value(skill, "NEED_LEARN_PT"), first = SkillTable.Value(skill, column), last = SkillTable.Value(skill, column, 1);
			return grade <= need ? first : first + (int)((grade - need) * ((float)(last - first) / (SkillTable.Value(skill, "MAX_UPGRADE_PT") - need)));
		}

		/// <summary>The item, if it is still there and fits the bag, goes into it (R_INVENTORY_INFO
		/// position 3) and leaves the zone (R_DELETE_ITEM_OBJECT to all).</summary>
		void PickUp(Session session, int index, int unique)
		{
			Zone zone = GetZone(session.ZoneNumber);
			WorldObject item = zone.Objects.Find(o => o.Sort == WorldObject.ITEM && o.ObjectIndex == index && o.UniqueNumber == unique);
			if (item == null || !Give(session, new Item { Index = item.Index }, POSITION_PICKUP))
			{
				return;
			}
			zone.Objects.Remove(item);
			SendZone(session.ZoneNumber, new Reply(PACKET_REPLY_ID.R_DELETE_ITEM_OBJECT).Int(item.ObjectIndex).Int(item.UniqueNumber));
		}

		/// <summary>Each DROP_EXTRA item that its chance gives lies where the monster fell, for all to see.</summary>
		void Drop(int zone, WorldObject monster)
		{
			for (int i = 0; MonsterTable.Value(monster.Index, "DROP_EXTRA", i) != 0; i += 2)
			{
				if (Dice.Next(1000) < MonsterTable.Value(monster.Index, "DROP_EXTRA", i + 1))
				{
					SendZone(zone, Insert(Place(zone, new WorldObject { Sort = WorldObject.ITEM, Index = MonsterTable.Value(monster.Index, "DROP_EXTRA", i), Front = monster.Front, X = monster.X, Y = monster.Y, Z = monster.Z })));
				}
			}
		}
	}
}
