/// <summary>
/// Slot of mEquipInfo an item is worn in: 1 the cloak (shown as the cape), 2 armour, 3 necklace,
/// 4 gloves, 5 weapon, 6 boots, 8 ring, 9 costume, 10 the decoration (emblem), 11 the shard.
/// </summary>
public enum E_EQUIP_INDEX
{
    E_EQUIP_INDEX_CLOAK = 1,
    E_EQUIP_INDEX_ARMOR = 2,
    E_EQUIP_INDEX_SHERD = 11,
    E_EQUIP_INDEX_NECKLACE = 3,
    E_EQUIP_INDEX_WEAPON = 5,
    E_EQUIP_INDEX_BOOTS = 6,
    E_EQUIP_INDEX_GLOVE = 4,
    E_EQUIP_INDEX_COSTUME = 9,
    E_EQUIP_INDEX_AMBLEM = 10,
    E_EQUIP_INDEX_RING = 8,
}
