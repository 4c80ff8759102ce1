// Stand-in for the game's servers: the zone's actions beside fighting. A monster that dies drops
// what its MONSTER_INFO DROP_EXTRA names ((item)(chance in 1000) pairs) where it fell; the pick-up
// action (39) on an item takes it from the zone into the picker's bag; a buff action (61 the
// charging skill, 62 skills 83 and 105, 63-65 the tribe's common buff and its weapon's buff) puts
// the learned skills' SKILL_INFO raises on the avatar for their BUFF_TIME (R_OBJECT_SKILL_BUFF_INFO).
// A skill or buff takes its SKILL_INFO MANA. A new character knows its tribe's common skills.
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
		const int ACTION_APPROACH = 7, ACTION_CHARGING = 61, ACTION_HIGH_BUFF = 62, ACTION_WEAPON_BUFF = 63;
		/// <summary>Each tribe's common buff skill, and its weapon buff skill by weapon, as the client's
		/// S03_DATA_OBJECT names them.</summary>
		static readonly int[] TribeBuffSkill = { 7, 26, 45 };
		static readonly int[,] WeaponBuffSkill = { { 11, 15, 19 }, { 34, 30, 38 }, { 49, 53, 57 } };
		/// <summary>The SKILL_INFO raises in buff-row order (R_OBJECT_SKILL_BUFF_INFO's buff index).</summary>
		static readonly string[] BuffColumns = { "CHARGING_DMG_UP", "ATK_UP", "DEF_UP", "ATK_SUCC_UP", "ATK_BLOCK_UP", "ELEM_ATK_UP", "ELEM_DEF_UP", "CRIT_UP", "MOVE_SPEED_UP", "SHIELD_LIFE_UP", "DESTROY_SHIELD_UP" };
		/// <summary>Milliseconds per second of a buff's time (tests shorten it).</summary>
		public int BuffSecondMs = 1000;
		/// <summary>A lying item's actions: waiting (none may pick it up), free to all.</summary>
		const int ITEM_WAIT = 1, ITEM_FREE = 3;
		/// <summary>Milliseconds a laid down item waits (tests shorten it).</summary>
		public int DropWaitMs = 3000;

		/// <summary>What an action taken (T_G_ACTION_INFO_1) does beside being seen: a pick-up aimed at
		/// an item picks it up; a buff action buffs.</summary>
		void Act(Session session, int skill, int targetSort, int targetIndex, int targetUnique)
		{
			int action = session.Object.Action;
			if (action == ACTION_PICKUP && targetSort == WorldObject.ITEM)
			{
				PickUp(session, targetIndex, targetUnique);
			}
			else if (action >= ACTION_CHARGING && action < ACTION_WEAPON_BUFF + 3)
			{
				foreach (int buff in ActionSkills(session.Object.Avatar, action, skill))
				{
					Buff(session, buff);
				}
			}
		}

		/// <summary>The skills an action uses: the high buff 83 and 105; the weapon buff the tribe's
		/// common buff and its weapon's buff; any other action the skill it names.</summary>
		static int[] ActionSkills(Avatar avatar, int action, int skill)
		{
			if (action == ACTION_HIGH_BUFF)
			{
				return new[] { 83, 105 };
			}
			if (action >= ACTION_WEAPON_BUFF && action < ACTION_WEAPON_BUFF + 3)
			{
				return new[] { TribeBuffSkill[Math.Clamp(avatar.Tribe, 1, 3) - 1], WeaponBuffSkill[Math.Clamp(avatar.Tribe, 1, 3) - 1, Math.Clamp(avatar.Weapon, 1, 3) - 1] };
			}
			return new[] { skill };
		}

		/// <summary>The mana an action takes: the SKILL_INFO MANA of each learned skill it uses, at its
		/// grade. An approach (7..9 by weapon) carries the skill it goes to use and takes none.</summary>
		static int ManaCost(Avatar avatar, int action, int skill)
		{
			if (action >= ACTION_APPROACH && action < ACTION_APPROACH + 3)
			{
				return 0;
			}
			int mana = 0;
			foreach (int used in ActionSkills(avatar, action, skill))
			{
				int grade = SkillGrade(avatar, used);
				mana += grade == 0 ? 0 : SkillValue(used, "MANA", grade);
			}
			return mana;
		}

		/// <summary>R_OBJECT_MANA_INFO [1][object index, unique][max][mana], as the client keeps it
		/// (mManaInfo 0 the max, 1 the mana).</summary>
		static void SendMana(Session session)
		{
			WorldObject me = session.Object;
			session.Send(new Reply(PACKET_REPLY_ID.R_OBJECT_MANA_INFO).Int(1).Int(me.ObjectIndex).Int(me.UniqueNumber).Int(me.Avatar.ManaMax).Int(me.Avatar.Mana));
		}

		/// <summary>A learned skill's grade; 0 = not learned.</summary>
		static int SkillGrade(Avatar avatar, int skill)
		{
			int grade = 0;
			for (int i = 0; i < 100 && skill != 0; i++)
			{
				if (avatar.Skills[i, 0] == skill)
				{
					grade = avatar.Skills[i, 1];
				}
			}
			return grade;
		}

		/// <summary>A learned skill's raises at its grade, each told to the zone [1][object index, unique]
		/// [buff index][raise][seconds]; when its time is over, the raise goes back to 0.</summary>
		void Buff(Session session, int skill)
		{
			WorldObject me = session.Object;
			int grade = SkillGrade(me.Avatar, skill);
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

		/// <summary>The item, if it is still there, waits no more and fits the bag, goes into it whole
		/// (R_INVENTORY_INFO position 3) and leaves the zone (R_DELETE_ITEM_OBJECT to all).</summary>
		void PickUp(Session session, int index, int unique)
		{
			Zone zone = GetZone(session.ZoneNumber);
			WorldObject item = zone.Objects.Find(o => o.Sort == WorldObject.ITEM && o.ObjectIndex == index && o.UniqueNumber == unique);
			if (item == null || item.Action == ITEM_WAIT || !Give(session, item.Item, POSITION_PICKUP))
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
					int index = MonsterTable.Value(monster.Index, "DROP_EXTRA", i);
					SendZone(zone, Insert(Place(zone, new WorldObject { Sort = WorldObject.ITEM, Index = index, Item = new Item { Index = index }, Front = monster.Front, X = monster.X, Y = monster.Y, Z = monster.Z })));
				}
			}
		}

		/// <summary>An item a player lays down (T_INVENTORY_TO_WORLD) lies waiting (action 1: the client
		/// picks up no waiting item, so its own pick-up does not take it straight back); after
		/// DropWaitMs it lies free to all (action 3, R_G_ACTION_INFO_OK to the zone).</summary>
		void LayDown(int zone, WorldObject item)
		{
			item.Action = ITEM_WAIT;
			SendZone(zone, Insert(Place(zone, item)));
			Timer timer = null;
			timer = new Timer(_ =>
			{
				lock (this)
				{
					if (GetZone(zone).Objects.Contains(item))
					{
						item.Action = ITEM_FREE;
						SendZone(zone, ActionReply(item, ITEM_FREE, item.Front, item.X, item.Y, item.Z, item.X, item.Y, item.Z, 0f, 0, 0, 0, 0));
					}
				}
				timer.Dispose();
			}, null, DropWaitMs, Timeout.Infinite);
		}
	}
}
