// Stand-in for the game's servers: the state they keep, in memory only.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>An account, made at its first login.</summary>
	public class Account
	{
		public string Id;
		public string Password;
		public int LoginType;
		public string GoogleId;
		public int GoldMoney;
		/// <summary>Three character slots; null = empty.</summary>
		public Avatar[] Avatars = new Avatar[3];
		/// <summary>The slot chosen for the world (0-based), kept from T_ZONE_1 to T_ZONE_2.</summary>
		public int Slot = -1;
	}

	/// <summary>A character.</summary>
	public partial class Avatar
	{
		public string Name;
		public int Tribe;
		public int Gender;
		public int Head;
		public int Face;
		public int Weapon;
		public int Level = 1;
		/// <summary>Unix time at which a pending deletion takes effect; 0 = none.</summary>
		public int DeleteTime;
		public int Zone = 1;
		public float Front;
		public float X, Y, Z;
		public int Life = 100, LifeMax = 100;
		public int Mana = 100, ManaMax = 100;
	}

	/// <summary>Something in a zone that others see: an avatar, NPC, monster or item.</summary>
	public class WorldObject
	{
		public const int AVATAR = 1, NPC = 2, MONSTER = 3, ITEM = 4;

		public int Sort;
		public int ObjectIndex;
		public int UniqueNumber;
		/// <summary>NPC, monster or item index.</summary>
		public int Index;
		/// <summary>The action it is in (G_ACTION_INFO index).</summary>
		public int Action;
		public float Front;
		public float X, Y, Z;
		public int Life, LifeMax;
		/// <summary>For an item: the item, its count and the rest of its factor.</summary>
		public Item Item;
		/// <summary>For an avatar: its player and character.</summary>
		public Session Session;
		public Avatar Avatar;
	}

	/// <summary>A zone: the objects in it. Everyone in a zone sees everything in it.</summary>
	public class Zone
	{
		public readonly List<WorldObject> Objects = new List<WorldObject>();
	}
}
