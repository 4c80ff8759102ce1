// Stand-in for the game's servers: a character's points, items and money. Stat and skill points,
// hotkeys, the bag and the equipment (equip, unequip, the secondary weapon), using, dropping and
// selling items, the NPC silver shop and the gold shop, improving items, the market and the trade
// window. Item rules (slot, class, level, prices, stacking) come from the game's own item table.
// Each reply follows the field order of the R_ function that reads it; the bag, equipment and
// money changes reach the client through R_INVENTORY_INFO / R_EQUIP_INFO / R_TRADE_INFO first.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	/// <summary>One item: the eleven ints of the client's ITEM_FACTOR.</summary>
	public class Item
	{
		public int Index, Duplication = 1, Improve, Melt, SocketNumber, Experience;
		public int[] Sockets = new int[5];

		public Item Copy(int duplication)
		{
			Item item = (Item)MemberwiseClone();
			item.Sockets = (int[])Sockets.Clone();
			item.Duplication = duplication;
			return item;
		}
	}

	/// <summary>A market listing.</summary>
	public class Listing
	{
		public int Number;
		/// <summary>0 = on sale, 3 = sold (the seller may collect the money), as the client reads it.</summary>
		public int State;
		public const int SOLD = 3;
		public string Seller, Buyer = string.Empty;
		public Item Item;
		public int Gold, Silver;
		/// <summary>Unix time the listing ends.</summary>
		public int Period;
	}

	public partial class Avatar
	{
		/// <summary>Bag slots in use (the client's record always has 300).</summary>
		public int InventorySize = 60;
		public int StatPoint = 5, Vitality, Ki, Strength, Wisdom;
		public int SkillPoint = 1;
		/// <summary>100 rows of [skill index, level].</summary>
		public int[,] Skills = new int[100, 2];
		/// <summary>12 equipment slots; slot 5 is the weapon. null = empty.</summary>
		public Item[] Equip = new Item[12];
		/// <summary>The secondary weapon, equip slot 12.</summary>
		public Item SecondWeapon;
		public int Silver = 1000;
		public Item[] Inventory = new Item[300];
		public int TradeSilver;
		public Item[] Trade = new Item[5];
		/// <summary>Item index on the life and the mana potion hotkey.</summary>
		public int[] ItemHotkeys = new int[2];
		public int LifeRatio, ManaRatio;
		public int[] SkillHotkeys = new int[12];
		/// <summary>The trade partner while a trade window is open.</summary>
		public Avatar TradePartner;

		/// <summary>A new character's kit, from the item table: the first-level weapon of its class and
		/// weapon kind in hand; ten of each life and mana potion, one first-level piece of each
		/// other gear slot its class may wear, and the first recipe with its materials, in the bag.</summary>
		public void GiveStartKit()
		{
			List<int> items = new List<int>(Server.ItemTable.Rows.Keys);
			items.Sort();
			List<int> kinds = new List<int>();
			int n = 0;
			foreach (int index in items)
			{
				int slot = Server.EquipSlotOf(index), potion = Server.ItemValue(index, "POTION");
				bool wearable = (Server.ClassOf(index) == 0 || Server.ClassOf(index) == Tribe) && Server.ItemValue(index, "LEVEL") <= 1;
				if (slot == 5 && wearable && Server.WeaponKindOf(index) == Weapon && Equip[5] == null)
				{
					Equip[5] = new Item { Index = index };
				}
				else if (potion == 2 || potion == 4)
				{
					Inventory[n++] = new Item { Index = index, Duplication = 10 };
				}
				else if (slot >= 0 && slot != 5 && wearable && !kinds.Contains(slot))
				{
					kinds.Add(slot);
					Inventory[n++] = new Item { Index = index };
				}
			}
			foreach (int recipe in Server.RecipeTable.Rows.Keys)
			{
				Inventory[n++] = new Item { Index = recipe };
				for (int i = 1; i <= 7 && Server.RecipeTable.Value(recipe, "RES" + i) != 0; i++)
				{
					Inventory[n++] = new Item { Index = Server.RecipeTable.Value(recipe, "RES" + i), Duplication = Server.RecipeTable.Value(recipe, "CNT" + i) };
				}
				break;
			}
		}
	}

	/// <summary>One of the game's data tables (data_csv/NAME.CSV): a header row, then rows keyed by
	/// their first cell. A cell of groups "(a)(b)" is read group by group.</summary>
	public class DataTable
	{
		public readonly Dictionary<int, string[]> Rows = new Dictionary<int, string[]>();
		readonly Dictionary<string, int> mColumns = new Dictionary<string, int>();

		public DataTable(string name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "data_csv", name + ".CSV");
			if (!File.Exists(path))
			{
				return;
			}
			string[] lines = File.ReadAllLines(path);
			string[] header = lines[0].Split(',');
			for (int i = 0; i < header.Length; i++)
			{
				mColumns[header[i]] = i;
			}
			for (int i = 1; i < lines.Length; i++)
			{
				string[] cells = lines[i].Split(',');
				int key;
				if (cells.Length == header.Length && int.TryParse(cells[0], out key))
				{
					Rows[key] = cells;
				}
			}
		}

		/// <summary>The value of a column (its group for "(a)(b)" cells); 0 when the row is missing.</summary>
		public int Value(int key, string column, int group = 0)
		{
			string[] cells;
			int col;
			if (!Rows.TryGetValue(key, out cells) || !mColumns.TryGetValue(column, out col))
			{
				return 0;
			}
			string[] groups = cells[col].Trim('(', ')').Split(new[] { ")(" }, StringSplitOptions.None);
			int value;
			return group < groups.Length && int.TryParse(groups[group], out value) ? value : 0;
		}
	}

	public partial class Server
	{
		/// <summary>R_INVENTORY_INFO positions this server uses: a plain update (the client refreshes
		/// the bag and the potion hotkeys), and a gold total.</summary>
		const int POSITION_UPDATE = 11, POSITION_GOLD = 37;
		/// <summary>R_INVENTORY_TO_WORLD_OK slot types: silver (the client refreshes the money) or an item.</summary>
		const int THROW_SILVER = 1, THROW_ITEM = 0;
		const int MAX_DUPLICATION = 999, WEAPON_SLOT = 5, SECONDARY_SLOT = 12, MAIN_WEAPON_SWAP = 300;
		const int SHOP_SILVER = 1, SHOP_GOLD = 2, SHOP_GUILD = 3, SHOP_ETC = 6, MARKET_DAYS = 7;

		public static readonly DataTable ItemTable = new DataTable("ITEM_INFO");
		static readonly DataTable GoldProductTable = new DataTable("SHOP_GOLD_INFO");
		static readonly DataTable GuildShopTable = new DataTable("SHOP_GUILD_INFO");
		static readonly DataTable SkillTable = new DataTable("SKILL_INFO");
		public static readonly DataTable RecipeTable = new DataTable("RECIPE_INFO");
		static readonly Random Dice = new Random();

		public readonly List<Listing> Listings = new List<Listing>();
		/// <summary>How many of each event shop row (types 3, 4) are sold; its stock is its DATE_COUNT.</summary>
		readonly Dictionary<int, int> mEventSold = new Dictionary<int, int>();
		int mNextListing;

		void AddItemHandlers()
		{
			Handlers[(int)E_PACKET.CG_USE_STAT_POINT] = UseStatPoint;
			Handlers[(int)E_PACKET.CG_USE_SKILL_POINT] = UseSkillPoint;
			Handlers[15] = AutoRecoveryRatio;
			Handlers[16] = UseItemHotkey;
			Handlers[17] = SetItemHotkey;
			Handlers[18] = SetSkillHotkey;
			Handlers[21] = UseInventoryItem;
			Handlers[22] = InventoryToWorld;
			Handlers[23] = InventoryToEquip;
			Handlers[24] = EquipToInventory;
			Handlers[25] = InventoryToTrade;
			Handlers[26] = TradeToInventory;
			Handlers[27] = InventoryToShop;
			Handlers[28] = ShopToInventory;
			Handlers[29] = ShopGoldInfo;
			Handlers[30] = ShopSilverInfo;
			Handlers[32] = ItemImprove;
			Handlers[33] = ItemLevelUp;
			Handlers[34] = ItemMelt;
			Handlers[35] = ItemSocket;
			Handlers[50] = MarketRegister;
			Handlers[51] = MarketSearch;
			Handlers[52] = MarketBuy;
			Handlers[53] = MarketCollect;
			Handlers[77] = BuyGoldMoney;
			Handlers[79] = News;
		}

		// ---- item table rules

		public static int ItemValue(int index, string column, int group = 0)
		{
			return ItemTable.Value(index, column, group);
		}

		/// <summary>Equipment slot by the item's second type, as the client's bag maps it; -1 = none.</summary>
		public static int EquipSlotOf(int index)
		{
			int type = ItemValue(index, "TYPE", 1);
			switch (type)
			{
				case 6: return 8;
				case 7: return 6;
				case 8: return 4;
				case 9: return 11;
				case 10: return 2;
				case 11: return 3;
				case 12: return 1;
				case 22: return 10;
				case 29: return 9;
			}
			return type >= 13 && type <= 21 ? WEAPON_SLOT : -1;
		}

		/// <summary>The class that may use the item (its first equip value less one); 0 = any.</summary>
		public static int ClassOf(int index)
		{
			return Math.Max(0, ItemValue(index, "EQUIP") - 1);
		}

		/// <summary>The weapon kind (1..3) a weapon gives the character, as the client reads it.</summary>
		public static int WeaponKindOf(int index)
		{
			int type = ItemValue(index, "TYPE", 1);
			return type == 13 || type == 17 || type == 19 ? 1 : type == 14 || type == 16 || type == 20 ? 2 : type == 15 || type == 18 || type == 21 ? 3 : 0;
		}

		static bool Stacks(int index)
		{
			return ItemValue(index, "EQUIP", 1) == 1;
		}

		/// <summary>The pet's slot (0) takes the items the client's pet slot lists: second equip value 10.</summary>
		const int PET_SLOT = 0, PET_EQUIP = 10;

		static bool CanEquip(Avatar avatar, Item item, int slot)
		{
			int itemSlot = EquipSlotOf(item.Index);
			return (itemSlot == slot || (slot == SECONDARY_SLOT && itemSlot == WEAPON_SLOT) || (slot == PET_SLOT && ItemValue(item.Index, "EQUIP", 1) == PET_EQUIP))
				&& (ClassOf(item.Index) == 0 || ClassOf(item.Index) == avatar.Tribe)
				&& avatar.Level >= ItemValue(item.Index, "LEVEL");
		}

		// ---- state to the client

		static Avatar Me(Session session)
		{
			return session.Object == null ? null : session.Object.Avatar;
		}

		static Reply WriteItem(Reply reply, Item item)
		{
			if (item == null)
			{
				return reply.Zero(44);
			}
			reply.Int(item.Index).Int(item.Duplication).Int(item.Improve).Int(item.Melt).Int(item.SocketNumber);
			foreach (int socket in item.Sockets)
			{
				reply.Int(socket);
			}
			return reply.Int(item.Experience);
		}

		static void SendInventory(Session session, int slot, int position = POSITION_UPDATE)
		{
			session.Send(WriteItem(new Reply(PACKET_REPLY_ID.R_INVENTORY_INFO).Int(position).Int(slot), Me(session).Inventory[slot]));
		}

		/// <summary>A money total: inventory index -1, the total in the duplication field.</summary>
		static void SendMoney(Session session, int position, int total)
		{
			session.Send(new Reply(PACKET_REPLY_ID.R_INVENTORY_INFO).Int(position).Int(-1).Int(0).Int(total).Zero(36));
		}

		static void SendSilver(Session session)
		{
			SendMoney(session, POSITION_UPDATE, Me(session).Silver);
		}

		/// <summary>An equipment slot to its owner (R_EQUIP_INFO) and, for slots 0..11, to everyone in
		/// the zone (R_OBJECT_EQUIP_INFO, result 1 = apply). The weapon in hand sets the weapon kind
		/// others see.</summary>
		void SendEquip(Session session, int slot)
		{
			Avatar avatar = Me(session);
			Item item = slot == SECONDARY_SLOT ? avatar.SecondWeapon : avatar.Equip[slot];
			if (slot == WEAPON_SLOT)
			{
				avatar.Weapon = item == null ? 0 : WeaponKindOf(item.Index);
			}
			session.Send(WriteItem(new Reply(PACKET_REPLY_ID.R_EQUIP_INFO).Int(0).Int(slot), item));
			if (slot == SECONDARY_SLOT)
			{
				return;
			}
			foreach (WorldObject other in GetZone(session.ZoneNumber).Objects)
			{
				if (other.Session != null)
				{
					other.Session.Send(WriteItem(new Reply(PACKET_REPLY_ID.R_OBJECT_EQUIP_INFO).Int(1).Int(session.Object.ObjectIndex).Int(session.Object.UniqueNumber).Int(slot), item));
				}
			}
		}

		/// <summary>G_AVATAR_INFO from the experience to the end (48 + 16095 bytes): points, skills,
		/// equipment, secondary weapon, money, bag, trade window, hotkeys; quests, options, friends'
		/// names and guild.</summary>
		public void WriteAvatarState(Reply reply, Avatar avatar)
		{
			reply.Int(avatar.Experience).Int(0).Int(avatar.StatPoint).Int(avatar.Vitality).Int(avatar.Ki).Int(avatar.Strength).Int(avatar.Wisdom);
			reply.Zero(16).Int(avatar.SkillPoint);
			for (int i = 0; i < 100; i++)
			{
				reply.Int(avatar.Skills[i, 0]).Int(avatar.Skills[i, 1]);
			}
			WriteEquipment(reply, avatar);
			WriteItem(reply, avatar.SecondWeapon);
			reply.Int(avatar.Silver).Int(avatar.InventorySize);
			foreach (Item item in avatar.Inventory)
			{
				WriteItem(reply, item);
			}
			reply.Int(avatar.TradeSilver);
			foreach (Item item in avatar.Trade)
			{
				WriteItem(reply, item);
			}
			reply.Int(avatar.ItemHotkeys[0]).Int(avatar.ItemHotkeys[1]).Int(avatar.LifeRatio).Int(avatar.ManaRatio);
			foreach (int skill in avatar.SkillHotkeys)
			{
				reply.Int(skill);
			}
			// quests, community options, auto hunt; then cash purchases 360, party gather 4,
			// friends 630, party and unite names 42, and the guild
			foreach (int value in avatar.QuestInfo) reply.Int(value);
			foreach (int value in avatar.CommunityOption) reply.Int(value);
			foreach (int value in avatar.AutoHunt) reply.Int(value);
			reply.Zero(360 + 4);
			foreach (string friend in FriendsOf(avatar.Name)) reply.Str(friend ?? string.Empty, 21);
			reply.Zero(42);
			WriteAvatarGuild(reply, avatar);
		}

		/// <summary>The 12 equipment slots, 44 bytes each (also in G_OBJECT_FOR_AVATAR).</summary>
		public static void WriteEquipment(Reply reply, Avatar avatar)
		{
			foreach (Item item in avatar.Equip)
			{
				WriteItem(reply, item);
			}
		}

		// ---- stats, skills, hotkeys

		/// <summary>T_USE_STAT_POINT: [vitality][ki][strength][wisdom] to add. Result 1 = a negative
		/// or empty request, or more than the free points.</summary>
		void UseStatPoint(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int vitality = request.Int(), ki = request.Int(), strength = request.Int(), wisdom = request.Int();
			int sum = vitality + ki + strength + wisdom;
			int result = vitality < 0 || ki < 0 || strength < 0 || wisdom < 0 || sum <= 0 || sum > avatar.StatPoint ? 1 : 0;
			if (result == 0)
			{
				avatar.StatPoint -= sum;
				avatar.Vitality += vitality;
				avatar.Ki += ki;
				avatar.Strength += strength;
				avatar.Wisdom += wisdom;
				SendStatPoint(session);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_USE_STAT_POINT_OK).Int(result).Int(avatar.StatPoint).Int(avatar.Vitality).Int(avatar.Ki).Int(avatar.Strength));
		}

		static void SendStatPoint(Session session)
		{
			Avatar avatar = Me(session);
			session.Send(new Reply(PACKET_REPLY_ID.R_STAT_POINT).Int(avatar.StatPoint).Int(avatar.Vitality).Int(avatar.Ki).Int(avatar.Strength).Int(avatar.Wisdom));
		}

		/// <summary>T_USE_SKILL_POINT: [points][skill]. A new skill takes a free row at level 1, a known
		/// one goes up a level. Result 1 = too few points, the table's top level, or no free row.</summary>
		void UseSkillPoint(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int points = request.Int(), skill = request.Int();
			int row = -1;
			for (int i = 0; i < 100 && row < 0; i++)
			{
				if (avatar.Skills[i, 0] == skill)
				{
					row = i;
				}
			}
			for (int i = 0; i < 100 && row < 0; i++)
			{
				if (avatar.Skills[i, 0] == 0)
				{
					row = i;
				}
			}
			int result = points <= 0 || points > avatar.SkillPoint || row < 0 || !SkillTable.Rows.ContainsKey(skill)
				|| avatar.Skills[row, 1] >= SkillTable.Value(skill, "MAX_UPGRADE_PT") ? 1 : 0;
			if (result == 0)
			{
				avatar.SkillPoint -= points;
				avatar.Skills[row, 0] = skill;
				avatar.Skills[row, 1]++;
				session.Send(new Reply(PACKET_REPLY_ID.R_SKILL_INFO).Int(avatar.SkillPoint).Int(row).Int(skill).Int(avatar.Skills[row, 1]));
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_USE_SKILL_POINT_OK).Int(result).Int(avatar.SkillPoint));
		}

		/// <summary>T_AUTO_RECOVERY_RATIO: [life %][mana %], each 0..100.</summary>
		void AutoRecoveryRatio(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int life = request.Int(), mana = request.Int();
			int result = life < 0 || life > 100 || mana < 0 || mana > 100 ? 1 : 0;
			if (result == 0)
			{
				avatar.LifeRatio = life;
				avatar.ManaRatio = mana;
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_AUTO_RECOVERY_RATIO_OK).Int(result).Int(avatar.LifeRatio).Int(avatar.ManaRatio));
		}

		/// <summary>T_SET_ITEM_HOTKEY: [hotkey 1..2][item index, 0 = clear]. Only a potion (or nothing).</summary>
		void SetItemHotkey(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int pos = request.Int(), item = request.Int();
			int result = pos < 1 || pos > 2 || (item != 0 && ItemValue(item, "POTION") == 0) ? 1 : 0;
			if (result == 0)
			{
				avatar.ItemHotkeys[pos - 1] = item;
				session.Send(new Reply(PACKET_REPLY_ID.R_ITEM_HOTKEY_INFO).Int(pos - 1).Int(item));
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_SET_ITEM_HOTKEY_OK).Int(result).Int(pos).Int(item));
		}

		/// <summary>T_SET_SKILL_HOTKEY: [slot 1..4][skill, 0 = clear]. The slot is one of the four of the
		/// weapon kind in hand (kind 1 has hotkeys 0..3, 2 has 4..7, 3 has 8..11). Only a skill the
		/// character knows.</summary>
		void SetSkillHotkey(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int pos = request.Int(), skill = request.Int();
			bool known = skill == 0;
			for (int i = 0; i < 100; i++)
			{
				known |= avatar.Skills[i, 0] == skill;
			}
			int result = pos < 1 || pos > 4 || !known ? 1 : 0;
			int hotkey = (Math.Max(1, avatar.Weapon) - 1) * 4 + pos - 1;
			if (result == 0)
			{
				avatar.SkillHotkeys[hotkey] = skill;
				session.Send(new Reply(PACKET_REPLY_ID.R_SKILL_HOTKEY_INFO).Int(hotkey).Int(skill));
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_SET_SKILL_HOTKEY_OK).Int(result).Int(pos).Int(skill));
		}

		/// <summary>T_USE_ITEM_HOTKEY: [hotkey 1..2]. Drinks one of the potion on that hotkey from the
		/// bag. Result 1 = none left. The reply goes before the bag update: the client counts the
		/// button down on the reply, and the update then sets it from the bag.</summary>
		void UseItemHotkey(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int pos = request.Int();
			int slot = pos < 1 || pos > 2 ? -1 : FindItem(avatar, avatar.ItemHotkeys[pos - 1]);
			session.Send(new Reply(PACKET_REPLY_ID.R_USE_ITEM_HOTKEY_OK).Int(slot >= 0 ? 0 : 1).Int(pos));
			if (slot >= 0)
			{
				Drink(session, Take(session, slot, 1).Index);
			}
		}

		// ---- the bag
		/// <summary>A potion's effect: type 2 restores life, 4 mana, by its amount (POTION = (type)(amount)).
		/// Life goes to everyone in the zone (R_OBJECT_LIFE_INFO [1][object][unique][max][life]), mana
		/// to the drinker (R_OBJECT_MANA_INFO).</summary>
		void Drink(Session session, int index)
		{
			WorldObject self = session.Object;
			int type = ItemValue(index, "POTION"), amount = ItemValue(index, "POTION", 1);
			if (type == 2)
			{
				self.Life = Math.Min(self.LifeMax, self.Life + amount);
				foreach (WorldObject other in GetZone(session.ZoneNumber).Objects)
				{
					if (other.Session != null)
					{
						other.Session.Send(new Reply(PACKET_REPLY_ID.R_OBJECT_LIFE_INFO).Int(1).Int(self.ObjectIndex).Int(self.UniqueNumber).Int(self.LifeMax).Int(self.Life));
					}
				}
			}
			else if (type == 4)
			{
				self.Avatar.Mana = Math.Min(self.Avatar.ManaMax, self.Avatar.Mana + amount);
				SendMana(session);
			}
		}


		static int FindItem(Avatar avatar, int index)
		{
			for (int i = 0; i < avatar.InventorySize && index != 0; i++)
			{
				if (avatar.Inventory[i] != null && avatar.Inventory[i].Index == index)
				{
					return i;
				}
			}
			return -1;
		}

		static int FreeSlot(Avatar avatar)
		{
			return Array.FindIndex(avatar.Inventory, 0, avatar.InventorySize, item => item == null);
		}

		static int FreeSlots(Avatar avatar)
		{
			return Array.FindAll(avatar.Inventory, item => item == null).Length - (avatar.Inventory.Length - avatar.InventorySize);
		}

		static bool ValidSlot(Avatar avatar, int slot, int count)
		{
			return slot >= 0 && slot < avatar.InventorySize && avatar.Inventory[slot] != null && count >= 1 && count <= avatar.Inventory[slot].Duplication;
		}

		/// <summary>Removes count of the item in a bag slot and tells the client.</summary>
		static Item Take(Session session, int slot, int count)
		{
			Avatar avatar = Me(session);
			Item item = avatar.Inventory[slot];
			item.Duplication -= count;
			if (item.Duplication == 0)
			{
				avatar.Inventory[slot] = null;
			}
			SendInventory(session, slot);
			return item.Copy(count);
		}

		/// <summary>Puts an item into a bag slot: an empty one, or a stack of the same item with room.</summary>
		static bool Put(Session session, int slot, Item item, int position = POSITION_UPDATE)
		{
			Avatar avatar = Me(session);
			if (slot < 0 || slot >= avatar.InventorySize || item.Duplication < 1)
			{
				return false;
			}
			Item there = avatar.Inventory[slot];
			if (there == null && (item.Duplication == 1 || Stacks(item.Index)) && item.Duplication <= MAX_DUPLICATION)
			{
				avatar.Inventory[slot] = item;
			}
			else if (there != null && there.Index == item.Index && Stacks(item.Index) && there.Duplication + item.Duplication <= MAX_DUPLICATION)
			{
				there.Duplication += item.Duplication;
			}
			else
			{
				return false;
			}
			SendInventory(session, slot, position);
			return true;
		}

		/// <summary>Puts an item where it fits: on a stack of it, else into the first free slot.</summary>
		static bool Give(Session session, Item item, int position = POSITION_UPDATE)
		{
			Avatar avatar = Me(session);
			int slot = Stacks(item.Index) ? Array.FindIndex(avatar.Inventory, 0, avatar.InventorySize, i => i != null && i.Index == item.Index && i.Duplication + item.Duplication <= MAX_DUPLICATION) : -1;
			return Put(session, slot >= 0 ? slot : FreeSlot(avatar), item, position);
		}

		/// <summary>T_USE_INVENTORY_ITEM: [slot][second slot or -1]. Slot -2 resets the stat points
		/// (characters up to level 50); a potion is drunk; a recipe is made if the bag holds its
		/// materials; other items as Craft.cs uses them. Result 1 = nothing to use, missing materials
		/// or the recipe failed; a recipe made answers with the slot of what it made.</summary>
		void UseInventoryItem(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int slot = request.Int(), second = request.Int();
			int result = 1;
			if (slot == -2)
			{
				int spent = avatar.Vitality + avatar.Ki + avatar.Strength + avatar.Wisdom;
				if (avatar.Level <= 50 && spent > 0)
				{
					avatar.StatPoint += spent;
					avatar.Vitality = avatar.Ki = avatar.Strength = avatar.Wisdom = 0;
					SendStatPoint(session);
					result = 0;
				}
			}
			else if (ValidSlot(avatar, slot, 1) && ItemValue(avatar.Inventory[slot].Index, "POTION") != 0)
			{
				Drink(session, Take(session, slot, 1).Index);
				result = 0;
			}
			else if (ValidSlot(avatar, slot, 1) && RecipeTable.Rows.ContainsKey(avatar.Inventory[slot].Index))
			{
				int made = RecipeTable.Value(avatar.Inventory[slot].Index, "RESULT");
				result = MakeRecipe(session, slot);
				slot = result == 0 ? Array.FindIndex(avatar.Inventory, 0, avatar.InventorySize, i => i != null && i.Index == made) : slot;
			}
			else if (ValidSlot(avatar, slot, 1) && UseScroll(session, slot))
			{
				return;
			}
			else
			{
				result = UseCraftItem(session, slot, second);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_USE_INVENTORY_ITEM_OK).Int(result).Int(0).Int(slot));
		}

		/// <summary>Uses the recipe in a slot: its materials (RES1..7 x CNT1..7) and the recipe go, and
		/// at its RATE (in 0.0001 %, as the recipe window reads it) the RESULT item comes into the bag.</summary>
		int MakeRecipe(Session session, int slot)
		{
			Avatar avatar = Me(session);
			int recipe = avatar.Inventory[slot].Index;
			for (int i = 1; i <= 7; i++)
			{
				int material = RecipeTable.Value(recipe, "RES" + i), count = RecipeTable.Value(recipe, "CNT" + i);
				int held = 0;
				foreach (Item item in avatar.Inventory)
				{
					held += item != null && item.Index == material ? item.Duplication : 0;
				}
				if (material != 0 && held < count)
				{
					return 1;
				}
			}
			if (FreeSlot(avatar) < 0 && avatar.Inventory[slot].Duplication > 1)
			{
				return 1;
			}
			Take(session, slot, 1);
			for (int i = 1; i <= 7; i++)
			{
				int material = RecipeTable.Value(recipe, "RES" + i), count = RecipeTable.Value(recipe, "CNT" + i);
				for (int s = 0; s < avatar.InventorySize && material != 0 && count > 0; s++)
				{
					Item item = avatar.Inventory[s];
					if (item != null && item.Index == material)
					{
						int take = Math.Min(count, item.Duplication);
						Take(session, s, take);
						count -= take;
					}
				}
			}
			if (Dice.Next(1000000) >= RecipeTable.Value(recipe, "RATE"))
			{
				return 1;
			}
			Give(session, new Item { Index = RecipeTable.Value(recipe, "RESULT") });
			return 0;
		}

		/// <summary>T_INVENTORY_TO_WORLD: [slot, -1 = silver][count]. The item is laid on the ground in
		/// front of the character for all in the zone to see. Result 1 = not that much to drop.</summary>
		void InventoryToWorld(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int slot = request.Int(), count = request.Int();
			int result = 1;
			if (slot == -1 && count >= 1 && count <= avatar.Silver)
			{
				avatar.Silver -= count;
				SendSilver(session);
				result = 0;
			}
			else if (ValidSlot(avatar, slot, count))
			{
				Item item = Take(session, slot, count);
				WorldObject self = session.Object;
				LayDown(session.ZoneNumber, new WorldObject { Sort = WorldObject.ITEM, Index = item.Index, Item = item, Front = self.Front, X = self.X, Y = self.Y, Z = self.Z });
				result = 0;
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_INVENTORY_TO_WORLD_OK).Int(result).Int(slot == -1 ? THROW_SILVER : THROW_ITEM).Int(slot));
		}

		/// <summary>T_INVENTORY_TO_EQUIP: [bag slot][equip slot, 12 = secondary weapon]. What was worn
		/// there goes to the bag slot. Result 1 = the item does not fit that slot, is of another class,
		/// or needs a higher level.</summary>
		void InventoryToEquip(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int slot = request.Int(), equip = request.Int();
			int result = ValidSlot(avatar, slot, 1) && equip >= 0 && equip <= SECONDARY_SLOT && CanEquip(avatar, avatar.Inventory[slot], equip) ? 0 : 1;
			if (result == 0)
			{
				Item item = avatar.Inventory[slot];
				if (equip == SECONDARY_SLOT)
				{
					avatar.Inventory[slot] = avatar.SecondWeapon;
					avatar.SecondWeapon = item;
				}
				else
				{
					avatar.Inventory[slot] = avatar.Equip[equip];
					avatar.Equip[equip] = item;
				}
				SendInventory(session, slot);
				SendEquip(session, equip);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_INVENTORY_TO_EQUIP_OK).Int(result).Int(slot).Int(equip));
		}

		/// <summary>T_EQUIP_TO_INVENTORY: [equip slot][bag slot]. Equip slot 12 with bag slot 300 swaps
		/// the secondary weapon with the weapon in hand. Result 1 = nothing worn there, a slot that
		/// cannot be bare (weapon, armour, shoes, necklace), or a taken bag slot.</summary>
		void EquipToInventory(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int equip = request.Int(), slot = request.Int();
			int result = 1;
			if (equip == SECONDARY_SLOT && slot == MAIN_WEAPON_SWAP)
			{
				if (avatar.SecondWeapon != null && CanEquip(avatar, avatar.SecondWeapon, WEAPON_SLOT))
				{
					Item hand = avatar.Equip[WEAPON_SLOT];
					avatar.Equip[WEAPON_SLOT] = avatar.SecondWeapon;
					avatar.SecondWeapon = hand;
					SendEquip(session, WEAPON_SLOT);
					SendEquip(session, SECONDARY_SLOT);
					result = 0;
				}
			}
			else if (equip >= 0 && equip <= SECONDARY_SLOT && equip != 2 && equip != 4 && equip != 5 && equip != 6
				&& slot >= 0 && slot < avatar.InventorySize && avatar.Inventory[slot] == null)
			{
				Item item = equip == SECONDARY_SLOT ? avatar.SecondWeapon : avatar.Equip[equip];
				if (item != null)
				{
					if (equip == SECONDARY_SLOT)
					{
						avatar.SecondWeapon = null;
					}
					else
					{
						avatar.Equip[equip] = null;
					}
					avatar.Inventory[slot] = item;
					SendInventory(session, slot);
					SendEquip(session, equip);
					result = 0;
				}
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_EQUIP_TO_INVENTORY_OK).Int(result).Int(equip).Int(slot));
		}

		// ---- shops

		/// <summary>T_DEMAND_SHOP_SILVER_INFO: the NPC shop sells every item the table prices
		/// (300 entries of [shop index][shop type][item], zero after the last). Shop type 6 puts an
		/// item that is neither gear nor potion on the shop's Etc tab (UIShopSubTab); the others 1.</summary>
		void ShopSilverInfo(Session session, Request request)
		{
			Reply reply = new Reply(PACKET_REPLY_ID.R_SHOP_SILVER_INFO_OK).Int(0);
			int n = 0;
			foreach (int index in SilverShopItems())
			{
				reply.Int(++n).Int(EquipSlotOf(index) < 0 && ItemValue(index, "POTION") == 0 ? SHOP_ETC : SHOP_SILVER).Int(index);
			}
			session.Send(reply.Zero((300 - n) * 12));
		}

		static List<int> SilverShopItems()
		{
			List<int> items = new List<int>();
			foreach (int index in ItemTable.Rows.Keys)
			{
				if (ItemValue(index, "BUY") > 0 && items.Count < 300)
				{
					items.Add(index);
				}
			}
			items.Sort();
			return items;
		}

		/// <summary>The gold shop is its table (SHOP_GOLD_INFO, keyed by shop index): each row's type is
		/// the tab it stands on (0 = gold bought with money in the store, 1 = packages bought with gold;
		/// 8 = the store's other products, on the pay tab with the gold).</summary>
		static List<int> GoldShopItems()
		{
			List<int> items = new List<int>(GoldProductTable.Rows.Keys);
			items.Sort();
			return items;
		}

		/// <summary>T_DEMAND_SHOP_GOLD_INFO: 300 entries of [shop index][name 101][2D][shop type]
		/// [item][count][gold][date limit type][date limit count][remaining].</summary>
		void ShopGoldInfo(Session session, Request request)
		{
			Reply reply = new Reply(PACKET_REPLY_ID.R_SHOP_GOLD_INFO_OK).Int(0);
			List<int> items = GoldShopItems();
			foreach (int row in items)
			{
				int item = GoldProductTable.Value(row, "ITEM");
				reply.Int(row).Str(GoldProductTable.Rows[row][1], 101).Int(ItemValue(item, "2D")).Int(GoldProductTable.Value(row, "TYPE")).Int(item).Int(GoldProductTable.Value(row, "COUNT"))
					.Int(GoldProductTable.Value(row, "BUY_COST")).Int(GoldProductTable.Value(row, "DATE_TYPE")).Int(GoldProductTable.Value(row, "DATE_COUNT")).Int(EventStock(row));
			}
			session.Send(reply.Zero((300 - items.Count) * 137));
		}

		/// <summary>What is left of an event shop row; 0 for the other rows.</summary>
		int EventStock(int row)
		{
			int type = GoldProductTable.Value(row, "TYPE");
			return type == 3 || type == 4 ? GoldProductTable.Value(row, "DATE_COUNT") - mEventSold.GetValueOrDefault(row) : 0;
		}

		/// <summary>T_SHOP_TO_INVENTORY: [shop type 1 silver / 2 gold / 3 guild][item][count][bag slot].
		/// Result 1 = not enough money (or not sold there), 2 = no room in that slot, or an event row sold out.
		/// The reply's shop slot is the item asked for.</summary>
		void ShopToInventory(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int shop = request.Int(), index = request.Int(), count = request.Int(), slot = request.Int();
			int price = -1;
			if (shop == SHOP_SILVER && SilverShopItems().Contains(index) && count >= 1)
			{
				price = ItemValue(index, "BUY") * count;
			}
			int gold = GoldShopItems().Find(r => GoldProductTable.Value(r, "TYPE") is not (0 or 8) && GoldProductTable.Value(r, "ITEM") == index && GoldProductTable.Value(r, "COUNT") == count);
			if (shop == SHOP_GOLD && gold != 0)
			{
				price = GoldProductTable.Value(gold, "BUY_COST");
			}
			// The guild shop sells to a guild's members for contribution points: the rows of the guild's
			// shop step.
			int guild = shop != SHOP_GUILD || avatar.Guild == null ? 0 : new List<int>(GuildShopTable.Rows.Keys).Find(r => GuildShopTable.Value(r, "SHOP_TYPE") == avatar.Guild.ShopStep && GuildShopTable.Value(r, "ITEM_IDX") == index && GuildShopTable.Value(r, "BUY_COUNT") == count);
			if (guild != 0)
			{
				price = GuildShopTable.Value(guild, "COST");
			}
			int result = price < 0 || price > (shop == SHOP_SILVER ? avatar.Silver : shop == SHOP_GUILD ? avatar.Contribution : session.Account.GoldMoney) ? 1 : 0;
			bool eventRow = shop == SHOP_GOLD && gold != 0 && GoldProductTable.Value(gold, "TYPE") is 3 or 4;
			if (result == 0 && (eventRow && EventStock(gold) <= 0 || !Put(session, slot, new Item { Index = index, Duplication = count })))
			{
				result = 2;
			}
			else if (result == 0 && eventRow)
			{
				mEventSold[gold] = mEventSold.GetValueOrDefault(gold) + 1;
			}
			if (result == 0 && shop == SHOP_SILVER)
			{
				avatar.Silver -= price;
				SendSilver(session);
			}
			else if (result == 0 && shop == SHOP_GUILD)
			{
				avatar.Contribution -= price;
				session.Send(new Reply(PACKET_REPLY_ID.R_CONTRIBUTION_INFO).Int(avatar.Contribution));
			}
			else if (result == 0)
			{
				session.Account.GoldMoney -= price;
				SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_SHOP_TO_INVENTORY_OK).Int(result).Int(count).Int(shop).Int(index).Int(slot));
		}

		/// <summary>T_INVENTORY_TO_SHOP: [bag slot][count]. The shop pays the item's sell price each.
		/// Result 1 = not that many in the slot.</summary>
		void InventoryToShop(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int slot = request.Int(), count = request.Int();
			int result = ValidSlot(avatar, slot, count) ? 0 : 1;
			if (result == 0)
			{
				Item item = Take(session, slot, count);
				avatar.Silver += ItemValue(item.Index, "SELL") * count;
				SendSilver(session);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_INVENTORY_TO_SHOP_OK).Int(result).Int(count).Int(slot));
		}

		/// <summary>T_BUY_GOLD_MONEY: [gold][product id 101][purchase token 1001], sent once the store
		/// has taken the payment. The gold (and its bonus) of the gold product (SHOP_GOLD_INFO type 0)
		/// with that count is added. The store's other products come with gold 0 and are known by their
		/// id: dtime_N adds N hours of premium dungeon minutes (told by R_PREMIUM_DUNGEON_TIME), ddate_N
		/// opens the premium dungeons N days more (Unix time), daygold buys the day gold's twenty days
		/// from today (its last day, yyyyMMdd), none taken yet. The reply's result is read as the popup's
		/// kind: 1 = gold, 2 = premium dungeon hours, 3 = premium dungeon days (and the date, which the
		/// client keeps), 4 = day gold (and its last day), with command 0 = bought; result 2 with
		/// command 1 = no such product (or no token).</summary>
		void BuyGoldMoney(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int gold = request.Int();
			string id = request.Str(101);
			string token = request.Str(1001);
			int product = 0;
			foreach (int index in GoldProductTable.Rows.Keys)
			{
				if (GoldProductTable.Value(index, "TYPE") == 0 && GoldProductTable.Value(index, "COUNT") == gold)
				{
					product = index;
				}
			}
			int n, date = 0;
			int.TryParse(id.Substring(id.IndexOf('_') + 1), out n);
			int kind = token.Length == 0 ? 0 : product != 0 ? 1 : id.StartsWith("dtime_") && n > 0 ? 2 : id.StartsWith("ddate_") && n > 0 ? 3 : id == "daygold" ? 4 : 0;
			if (kind == 1)
			{
				session.Account.GoldMoney += gold + GoldProductTable.Value(product, "BONUS");
				SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
			}
			else if (kind == 2)
			{
				avatar.PremiumDungeonTime += n * 60;
				session.Send(new Reply(PACKET_REPLY_ID.R_PREMIUM_DUNGEON_TIME).Int(avatar.PremiumDungeonTime));
			}
			else if (kind == 3)
			{
				date = avatar.PremiumDungeonDate = Math.Max(avatar.PremiumDungeonDate, Now()) + n * 86400;
			}
			else if (kind == 4)
			{
				date = avatar.DayGoldBuyDate = int.Parse(DateTime.Today.AddDays(avatar.DayGoldAddDate.Length - 1).ToString("yyyyMMdd"));
				Array.Clear(avatar.DayGoldAddDate);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_BUY_GOLD_MONEY_OK).Int(kind == 0 ? 2 : kind).Int(kind == 0 ? 1 : 0).Int(date));
		}

		/// <summary>T_NEWS: [kind][item][improve][melt][experience], sent by a client that improved or
		/// found a notable item. Kinds 1 (improved) and 2 (found) go to everyone in the world as
		/// R_NEWS_INFO [kind][tribe][tribe][guild 21][name 21][item].</summary>
		void News(Session session, Request request)
		{
			Avatar avatar = Me(session);
			int kind = request.Int();
			if (avatar == null || (kind != 1 && kind != 2))
			{
				return;
			}
			Item item = new Item { Index = request.Int(), Improve = request.Int(), Melt = request.Int(), Experience = request.Int() };
			foreach (Session other in Sessions)
			{
				if (other.Object != null)
				{
					other.Send(WriteItem(new Reply(PACKET_REPLY_ID.R_NEWS_INFO).Int(kind).Int(avatar.Tribe).Int(avatar.Tribe).Str(string.Empty, 21).Str(avatar.Name, 21), item));
				}
			}
		}

		// ---- improving items

		/// <summary>The item a worn slot (0..12) or, when that is -1, a bag slot names; null if none.</summary>
		static Item Target(Avatar avatar, int equip, int slot)
		{
			if (equip >= 0)
			{
				return equip == SECONDARY_SLOT ? avatar.SecondWeapon : equip < SECONDARY_SLOT ? avatar.Equip[equip] : null;
			}
			return slot >= 0 && slot < avatar.InventorySize ? avatar.Inventory[slot] : null;
		}

		/// <summary>Tells the client a worn or bagged item changed.</summary>
		void SendTarget(Session session, int equip, int slot)
		{
			if (equip >= 0)
			{
				SendEquip(session, equip);
			}
			else
			{
				SendInventory(session, slot);
			}
		}

		/// <summary>The bag slots of the stones a request names (-1 = none), if the bag holds them all. The
		/// enhance and upgrade windows pad their lists with slot 0: there only slots holding a stone (type 3) count.</summary>
		static List<int> Stones(Avatar avatar, Request request, int n, bool padded = true)
		{
			List<int> stones = new List<int>();
			for (int i = 0; i < n; i++)
			{
				int slot = request.Int();
				if (slot >= 0 && (!padded || slot < avatar.InventorySize && avatar.Inventory[slot] != null && ItemValue(avatar.Inventory[slot].Index, "TYPE", 1) == 3))
				{
					stones.Add(slot);
				}
			}
			foreach (int slot in stones)
			{
				if (!ValidSlot(avatar, slot, stones.FindAll(s => s == slot).Count))
				{
					return null;
				}
			}
			return stones;
		}

		/// <summary>Silver to improve an item one step, by its present step (as the enhance window shows).</summary>
		static int ImproveCost(int improve)
		{
			return improve <= 10 ? 5000 : improve <= 20 ? 10000 : improve <= 30 ? 30000 : improve <= 40 ? 50000
				: improve <= 42 ? 75000 : improve <= 44 ? 100000 : improve <= 46 ? 200000 : improve <= 48 ? 300000 : improve <= 50 ? 400000 : 5000;
		}

		/// <summary>T_ITEM_IMPROVE: [equip slot][bag slot][10 stone slots]. The stones and the silver go
		/// whatever the outcome; the step goes up with a chance that falls with the step. Result 0 =
		/// improved, 2 = failed, 3 = not improvable, at its top step, no stones or too little silver.</summary>
		void ItemImprove(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int equip = request.Int(), slot = request.Int();
			Item item = Target(avatar, equip, slot);
			List<int> stones = Stones(avatar, request, 10);
			int result = 3;
			if (item != null && stones != null && stones.Count > 0 && ItemValue(item.Index, "IMPROVE") == 1
				&& item.Improve < (ItemValue(item.Index, "TYPE", 1) == 29 ? 40 : 50) && ImproveCost(item.Improve) <= avatar.Silver)
			{
				avatar.Silver -= ImproveCost(item.Improve);
				SendSilver(session);
				foreach (int stone in stones)
				{
					Take(session, stone, 1);
				}
				result = Dice.Next(100) < Math.Max(10, 100 - 2 * item.Improve) ? 0 : 2;
				if (result == 0)
				{
					item.Improve++;
					SendTarget(session, equip, slot);
				}
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_ITEM_IMPROVE_OK).Int(result).Int(item == null ? 0 : item.Index).Int(0).Int(avatar.Silver).Zero(36).Int(item == null ? 0 : item.Improve).Int(item == null ? 0 : item.SocketNumber));
		}

		/// <summary>T_ITEM_LEVEL_UP: [equip slot][bag slot][4 stone slots]. The item becomes the next
		/// item of its line (UPG_NEXT), keeping its steps; the stones go. Result 1 = raised, 0 = no next
		/// item or no stones (as UIChar_Upward.OnServer_EnhanceResult reads it).</summary>
		void ItemLevelUp(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int equip = request.Int(), slot = request.Int();
			Item item = Target(avatar, equip, slot);
			List<int> stones = Stones(avatar, request, 4);
			int result = item != null && stones != null && stones.Count > 0 && ItemValue(item.Index, "UPG_NEXT") > 0 ? 1 : 0;
			if (result == 1)
			{
				foreach (int stone in stones)
				{
					Take(session, stone, 1);
				}
				item.Index = ItemValue(item.Index, "UPG_NEXT");
				SendTarget(session, equip, slot);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_ITEM_LEVEL_UP_OK).Int(result).Int(item == null ? 0 : item.Index).Int(0).Int(avatar.Silver).Zero(12));
		}

		/// <summary>Silver to refine an item one step, by its present step (as the refine window shows).</summary>
		static int MeltCost(int melt)
		{
			return melt <= 6 ? 50000 : melt <= 12 ? 100000 : melt <= 18 ? 300000 : melt <= 24 ? 500000 : 50000;
		}

		/// <summary>T_ITEM_MELT: [equip slot][bag slot][stone slot]. Refines the item one step, for a
		/// stone and silver, within the steps its level allows (6, 12, 18, 24 for levels 113-119,
		/// 122-131, 134-143, 145). Result 1 = not refinable, no stone or too little silver.</summary>
		void ItemMelt(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int equip = request.Int(), slot = request.Int();
			Item item = Target(avatar, equip, slot);
			List<int> stones = Stones(avatar, request, 1, false);
			int result = 1;
			if (item != null && stones != null && stones.Count == 1 && MeltCost(item.Melt) <= avatar.Silver)
			{
				int level = ItemValue(item.Index, "LEVEL");
				int top = level >= 113 && level <= 119 ? 6 : level >= 122 && level <= 131 ? 12 : level >= 134 && level <= 143 ? 18 : level == 145 ? 24 : 0;
				result = item.Melt < top ? 0 : 1;
			}
			if (result == 0)
			{
				avatar.Silver -= MeltCost(item.Melt);
				SendSilver(session);
				Take(session, stones[0], 1);
				item.Melt++;
				SendTarget(session, equip, slot);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_ITEM_MELT_OK).Int(result).Zero(12));
		}

		/// <summary>T_ITEM_SOCKET: [operation 1 = set, else take out][equip slot][bag slot][gem slot].
		/// Setting puts the gem's item index into the item's next free socket (5 at most); taking out
		/// returns the last gem to the bag. Result 1 = no item, no gem, full or empty sockets, no room.</summary>
		void ItemSocket(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int operation = request.Int(), equip = request.Int(), slot = request.Int(), gem = request.Int();
			Item item = Target(avatar, equip, slot);
			int result = 1, gemIndex = 0;
			if (item != null && operation == 1 && item.SocketNumber < 5 && ValidSlot(avatar, gem, 1) && gem != slot)
			{
				gemIndex = Take(session, gem, 1).Index;
				item.Sockets[item.SocketNumber++] = gemIndex;
				result = 0;
			}
			else if (item != null && operation != 1 && item.SocketNumber > 0 && Give(session, new Item { Index = item.Sockets[item.SocketNumber - 1] }))
			{
				gemIndex = item.Sockets[--item.SocketNumber];
				item.Sockets[item.SocketNumber] = 0;
				result = 0;
			}
			if (result == 0)
			{
				SendTarget(session, equip, slot);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_ITEM_SOCKET_OK).Int(result).Int(gemIndex).Int(0).Int(0).Int(avatar.Silver));
		}

		// ---- market

		static void WriteListing(Reply reply, Listing listing)
		{
			reply.Int(listing.Number).Int(listing.State).Str(listing.Seller, 21);
			WriteItem(reply, listing.Item).Int(listing.Gold).Int(listing.Silver).Int(listing.Period).Str(listing.Buyer, 21);
		}

		/// <summary>T_MARKET_REGISTER: [bag slot][count][gold][silver]. The items leave the bag for a
		/// listing of MARKET_DAYS days. Result 1 = not that many, or no price.</summary>
		void MarketRegister(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int slot = request.Int(), count = request.Int(), gold = request.Int(), silver = request.Int();
			int result = ValidSlot(avatar, slot, count) && gold >= 0 && silver >= 0 && gold + silver > 0 ? 0 : 1;
			if (result == 0)
			{
				Listings.Add(new Listing { Number = ++mNextListing, Seller = avatar.Name, Item = Take(session, slot, count), Gold = gold, Silver = silver, Period = Now() + MARKET_DAYS * 24 * 60 * 60 });
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_MARKET_REGISTER_OK).Int(result));
		}

		/// <summary>T_MARKET_SEARCH: [1 = listings on sale / 2 = my listings][tribe][grade][class]
		/// [sub class][sub class][lowest level][highest level]. The on-sale search keeps items of a
		/// level in range (highest 0 = any) whose class fits the tribe (0 = any), of the grade, market
		/// class and sub class asked (the first sub class field; the make-material and recipe searches
		/// put theirs second, and no item is of those classes). Replies START, one ITEM per listing, END.</summary>
		void MarketSearch(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int type = request.Int(), tribe = request.Int(), grade = request.Int(), marketClass = request.Int(), sub = request.Int();
			request.Int();
			int low = request.Int(), high = request.Int();
			session.Send(new Reply(PACKET_REPLY_ID.R_MARKET_SEARCH_START));
			foreach (Listing listing in Listings)
			{
				int level = ItemValue(listing.Item.Index, "LEVEL"), itemClass = ClassOf(listing.Item.Index), itemSub;
				bool onSale = listing.State == 0 && listing.Period > Now() && level >= low && (high == 0 || level <= high)
					&& (tribe == 0 || itemClass == 0 || itemClass + 1 == tribe) && ItemValue(listing.Item.Index, "TYPE") == grade
					&& MarketClassOf(listing.Item.Index, out itemSub) == marketClass && itemSub == sub;
				if (type == 2 ? listing.Seller == avatar.Name : onSale)
				{
					Reply reply = new Reply(PACKET_REPLY_ID.R_MARKET_SEARCH_ITEM);
					WriteListing(reply, listing);
					session.Send(reply);
				}
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_MARKET_SEARCH_END));
		}

		/// <summary>An item's market class (1 weapon, 2 armour, 3 jewellery, 4 consumable, 5 skill book,
		/// 6 material, 7 stat potion) and sub class, by the client's own rule (UIMarketPage.GetMarketInvenType
		/// and GetMarketSubClass): the kind (TYPE second group), then the potion type, then item numbers.</summary>
		static int MarketClassOf(int index, out int sub)
		{
			int kind = ItemValue(index, "TYPE", 1), potion = ItemValue(index, "POTION");
			int[] armour = { 8, 9, 10, 12 }, jewel = { 7, 11, 22 }, material = { 1019, 1020, 1021, 1025 };
			int[] consumable = { 1029, 1030, 600, 601, 1106, 1107, 1104, 1134, 1135, 1136 }, consumableSub = { 3, 4, 5, 5, 6, 7, 8, 9, 9, 9 };
			if (kind >= 13 && kind <= 21)
			{
				sub = (kind - 13) % 3 + 1;
				return 1;
			}
			if (Array.IndexOf(armour, kind) >= 0 || Array.IndexOf(jewel, kind) >= 0)
			{
				sub = Array.IndexOf(armour, kind) >= 0 ? Array.IndexOf(armour, kind) + 1 : Array.IndexOf(jewel, kind) + 1;
				return Array.IndexOf(armour, kind) >= 0 ? 2 : 3;
			}
			if (potion == 2 || potion == 4 || Array.IndexOf(consumable, index) >= 0)
			{
				sub = potion == 2 || potion == 4 ? potion / 2 : consumableSub[Array.IndexOf(consumable, index)];
				return 4;
			}
			if (index / 100 >= 50 && index / 100 <= 58 && index % 100 >= 6 && index % 100 <= 10)
			{
				sub = index % 100 - 5;
				return 5;
			}
			sub = Array.IndexOf(material, index) >= 0 ? Array.IndexOf(material, index) + 1 : index >= 506 && index <= 509 ? index - 505 : 0;
			return Array.IndexOf(material, index) >= 0 ? 6 : 7;
		}

		/// <summary>T_MARKET_BUY: [listing][bag slot]. Result 1 = no such listing, 2 = expired, 3 = sold,
		/// 4 = too little money, no room, or one's own listing.</summary>
		void MarketBuy(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int number = request.Int(), slot = request.Int();
			Listing listing = Listings.Find(l => l.Number == number);
			int result = listing == null ? 1 : listing.State != 0 ? 3 : listing.Period <= Now() ? 2
				: listing.Seller == avatar.Name || listing.Gold > session.Account.GoldMoney || listing.Silver > avatar.Silver || !Put(session, slot, listing.Item) ? 4 : 0;
			if (result == 0)
			{
				listing.State = Listing.SOLD;
				listing.Buyer = avatar.Name;
				avatar.Silver -= listing.Silver;
				session.Account.GoldMoney -= listing.Gold;
				SendSilver(session);
				SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_MARKET_BUY_OK).Int(result));
		}

		/// <summary>T_MARKET_COLLECT: [listing][bag slot, -1 = settle]. Settling a sold listing pays the
		/// seller its price less the market's tenth (as the client reckons it); a bag slot takes back an unsold listing's items. Either way the listing
		/// goes. Result 1 = not one's own, not sold (settle), sold (take back) or no room.</summary>
		void MarketCollect(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int number = request.Int(), slot = request.Int();
			Listing listing = Listings.Find(l => l.Number == number);
			int result = 1;
			if (listing != null && listing.Seller == avatar.Name && slot == -1 && listing.State == Listing.SOLD)
			{
				avatar.Silver += (int)(listing.Silver * 0.9f);
				session.Account.GoldMoney += (int)(listing.Gold * 0.9f);
				SendSilver(session);
				SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
				result = 0;
			}
			else if (listing != null && listing.Seller == avatar.Name && slot >= 0 && listing.State == 0 && Put(session, slot, listing.Item))
			{
				result = 0;
			}
			if (result == 0)
			{
				Listings.Remove(listing);
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_MARKET_COLLECT_OK).Int(result).Int(slot));
		}

		// ---- the trade window

		/// <summary>The partner's session while a trade is open.</summary>
		Session TradeSession(Avatar avatar)
		{
			return avatar.TradePartner == null ? null : Sessions.Find(s => s.Object != null && s.Object.Avatar == avatar.TradePartner);
		}

		/// <summary>Opens a trade between two players in the world (both windows start empty).</summary>
		public void StartTrade(Session one, Session other)
		{
			Me(one).TradePartner = Me(other);
			Me(other).TradePartner = Me(one);
			SendTradeState(one, other);
			SendTradeState(other, one);
		}

		/// <summary>Closes a player's trade. With exchange, each side's offer goes to the other side
		/// (false and nothing moves if a bag has no room); otherwise each offer goes back to its owner.</summary>
		public bool EndTrade(Session one, bool exchange)
		{
			Avatar a = Me(one);
			Session two = a == null ? null : TradeSession(a);
			if (two == null)
			{
				return false;
			}
			Avatar b = Me(two);
			if (exchange && (Array.FindAll(a.Trade, i => i != null).Length > FreeSlots(b) || Array.FindAll(b.Trade, i => i != null).Length > FreeSlots(a)))
			{
				return false;
			}
			Settle(one, exchange ? two : one);
			Settle(two, exchange ? one : two);
			a.TradePartner = b.TradePartner = null;
			a.TradeStage = b.TradeStage = 0;
			SendTradeState(one, two);
			SendTradeState(two, one);
			return true;
		}

		/// <summary>Empties a player's trade window into a player's bag and silver.</summary>
		void Settle(Session from, Session to)
		{
			Avatar avatar = Me(from);
			Me(to).Silver += avatar.TradeSilver;
			avatar.TradeSilver = 0;
			SendTrade(from, -1);
			SendSilver(to);
			for (int i = 0; i < 5; i++)
			{
				if (avatar.Trade[i] != null)
				{
					Give(to, avatar.Trade[i]);
					avatar.Trade[i] = null;
					SendTrade(from, i);
				}
			}
		}

		/// <summary>A trade window slot (-1 = the silver) to its owner (R_TRADE_INFO 2 / 4) and to the
		/// partner (6 / 8).</summary>
		void SendTrade(Session session, int slot)
		{
			Avatar avatar = Me(session);
			Item item = slot < 0 ? new Item { Index = 0, Duplication = avatar.TradeSilver } : avatar.Trade[slot];
			session.Send(WriteItem(new Reply(PACKET_REPLY_ID.R_TRADE_INFO).Int(slot < 0 ? 2 : 4).Int(slot), item));
			Session partner = TradeSession(avatar);
			if (partner != null)
			{
				partner.Send(WriteItem(new Reply(PACKET_REPLY_ID.R_TRADE_INFO).Int(slot < 0 ? 6 : 8).Int(slot), item));
			}
		}

		/// <summary>T_INVENTORY_TO_TRADE: [bag slot, -1 = silver][count][trade slot 0..4]. Result 1 = no
		/// trade open, not that much, or a taken trade slot.</summary>
		void InventoryToTrade(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int slot = request.Int(), count = request.Int(), trade = request.Int();
			int result = 1;
			if (avatar.TradePartner != null && slot == -1 && count >= 1 && count <= avatar.Silver)
			{
				avatar.Silver -= count;
				avatar.TradeSilver += count;
				SendSilver(session);
				SendTrade(session, -1);
				result = 0;
			}
			else if (avatar.TradePartner != null && ValidSlot(avatar, slot, count) && trade >= 0 && trade < 5 && avatar.Trade[trade] == null)
			{
				avatar.Trade[trade] = Take(session, slot, count);
				SendTrade(session, trade);
				result = 0;
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_INVENTORY_TO_TRADE_OK).Int(result).Int(slot).Int(trade).Int(trade));
		}

		/// <summary>T_TRADE_TO_INVENTORY: [trade slot, -1 = silver][count][bag slot]. Result 1 = not that
		/// much in the trade window, or no room in the bag slot.</summary>
		void TradeToInventory(Session session, Request request)
		{
			Avatar avatar = Me(session);
			if (avatar == null)
			{
				return;
			}
			int trade = request.Int(), count = request.Int(), slot = request.Int();
			int result = 1;
			if (trade == -1 && count >= 1 && count <= avatar.TradeSilver)
			{
				avatar.TradeSilver -= count;
				avatar.Silver += count;
				SendSilver(session);
				SendTrade(session, -1);
				result = 0;
			}
			else if (trade >= 0 && trade < 5 && avatar.Trade[trade] != null && count == avatar.Trade[trade].Duplication && Put(session, slot, avatar.Trade[trade]))
			{
				avatar.Trade[trade] = null;
				SendTrade(session, trade);
				result = 0;
			}
			session.Send(new Reply(PACKET_REPLY_ID.R_TRADE_TO_INVENTORY_OK).Int(result).Int(trade).Int(slot).Int(slot));
		}
	}
}
