// Stand-in for the game's servers: the bag items used to make or swap things (T_USE_INVENTORY_ITEM,
// after the branches of Items.cs). A random box (item type 5) opens into three pieces of gear from the
// item table; ten raid ticket pieces (1513) make a raid ticket (1514), as the exchange window of
// NPC 427 offers it; at the letter event of NPC 425 a set of letters gives a random box, and the basic
// reward the black silk shoes (4001), once; at the costume NPC (107/207/307) two costumes combine for
// gold. Items that come out of a box or an event reward reach the client at inventory position 51.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>R_INVENTORY_INFO position of an item out of a box or an event reward: the client
		/// hands it to the screen that shows what came out.</summary>
		const int POSITION_BOX = 51;
		const int TYPE_BOX = 5, BOX_ITEMS = 3;
		const int TICKET_PIECE = 1513, TICKET = 1514, TICKET_PIECES = 10;
		const int BOX = 2001, EVENT_SHOES = 4001, SOLES_SLOT = 6;
		/// <summary>Costumes: item type 29, their options the decimal digits of the experience field from
		/// 10^8 (attack) down to 10^1 (element defence); a combine costs the client's 2,000 gold.</summary>
		const int TYPE_COSTUME = 29, COSTUME_COMBINE_COST = 2000;
		/// <summary>The letter event's sets, each traded through its first letter (the event page's
		/// 12sky and Christmas groups); a letter listed twice is needed twice.</summary>
		static readonly int[][] LetterSets = { new[] { 3001, 3003 }, new[] { 3008, 3003, 3003 } };

		/// <summary>The use of a bag slot that Items.cs does not handle: result 0 = done, 1 = nothing
		/// to use or too few pieces, 2 = no room in the bag.</summary>
		int UseCraftItem(Session session, int slot, int second)
		{
			Avatar avatar = Me(session);
			if (slot == -1)
			{
				return BasicEventReward(session);
			}
			if (!ValidSlot(avatar, slot, 1))
			{
				return 1;
			}
			int index = avatar.Inventory[slot].Index;
			if (ItemValue(index, "TYPE", 1) == TYPE_COSTUME)
			{
				return CombineCostume(session, slot, second);
			}
			int[] letters = Array.Find(LetterSets, set => set[0] == index);
			if (letters != null)
			{
				return TradeLetters(session, letters);
			}
			if (ItemValue(index, "TYPE", 1) == TYPE_BOX)
			{
				return OpenBox(session, slot);
			}
			if (index == TICKET_PIECE)
			{
				return FreeSlot(avatar) >= 0 && TakeAll(session, TICKET_PIECE, TICKET_PIECES) && Give(session, new Item { Index = TICKET }) ? 0 : 1;
			}
			return 1;
		}

		/// <summary>Three pieces of gear drawn from the item table come into free slots; then one box goes.</summary>
		int OpenBox(Session session, int slot)
		{
			Avatar avatar = Me(session);
			if (FreeSlots(avatar) < BOX_ITEMS)
			{
				return 2;
			}
			List<int> gear = new List<int>();
			foreach (int index in ItemTable.Rows.Keys)
			{
				if (EquipSlotOf(index) >= 0)
				{
					gear.Add(index);
				}
			}
			for (int i = 0; i < BOX_ITEMS; i++)
			{
				GiveOut(session, gear[Dice.Next(gear.Count)]);
			}
			Take(session, slot, 1);
			return 0;
		}

		/// <summary>The material costume goes into the main one for the gold: each option of the main
		/// costume becomes the larger of the two.</summary>
		int CombineCostume(Session session, int slot, int second)
		{
			Avatar avatar = Me(session);
			if (second == slot || !ValidSlot(avatar, second, 1) || ItemValue(avatar.Inventory[second].Index, "TYPE", 1) != TYPE_COSTUME || session.Account.GoldMoney < COSTUME_COMBINE_COST)
			{
				return 1;
			}
			Item main = avatar.Inventory[slot];
			int material = Take(session, second, 1).Experience, options = 0;
			for (int digit = 10; digit <= 100000000; digit *= 10)
			{
				options += Math.Max(main.Experience / digit % 10, material / digit % 10) * digit;
			}
			main.Experience = main.Experience - main.Experience % 1000000000 + options + main.Experience % 10;
			session.Account.GoldMoney -= COSTUME_COMBINE_COST;
			SendMoney(session, POSITION_GOLD, session.Account.GoldMoney);
			SendInventory(session, slot);
			return 0;
		}

		/// <summary>The event's basic reward: the shoes, for one who has none in the bag or on the feet.</summary>
		int BasicEventReward(Session session)
		{
			Avatar avatar = Me(session);
			if (FindItem(avatar, EVENT_SHOES) >= 0 || (avatar.Equip[SOLES_SLOT] != null && avatar.Equip[SOLES_SLOT].Index == EVENT_SHOES))
			{
				return 1;
			}
			return GiveOut(session, EVENT_SHOES);
		}

		/// <summary>A whole set of letters goes for a random box.</summary>
		int TradeLetters(Session session, int[] letters)
		{
			Avatar avatar = Me(session);
			if (Array.Exists(letters, letter => Held(avatar, letter) < Array.FindAll(letters, l => l == letter).Length))
			{
				return 1;
			}
			if (FreeSlot(avatar) < 0)
			{
				return 2;
			}
			foreach (int letter in letters)
			{
				TakeAll(session, letter, 1);
			}
			return GiveOut(session, BOX);
		}

		/// <summary>One item out of a box or an event into a free slot, at the position that shows it.</summary>
		static int GiveOut(Session session, int index)
		{
			Avatar avatar = Me(session);
			int free = FreeSlot(avatar);
			if (free < 0)
			{
				return 2;
			}
			avatar.Inventory[free] = new Item { Index = index };
			SendInventory(session, free, POSITION_BOX);
			return 0;
		}

		static int Held(Avatar avatar, int index)
		{
			int held = 0;
			foreach (Item item in avatar.Inventory)
			{
				held += item != null && item.Index == index ? item.Duplication : 0;
			}
			return held;
		}

		/// <summary>Takes count of an item from the bag's stacks, if it holds that many.</summary>
		static bool TakeAll(Session session, int index, int count)
		{
			Avatar avatar = Me(session);
			if (Held(avatar, index) < count)
			{
				return false;
			}
			for (int s = 0; s < avatar.InventorySize && count > 0; s++)
			{
				if (avatar.Inventory[s] != null && avatar.Inventory[s].Index == index)
				{
					int take = Math.Min(count, avatar.Inventory[s].Duplication);
					Take(session, s, take);
					count -= take;
				}
			}
			return true;
		}
	}
}
