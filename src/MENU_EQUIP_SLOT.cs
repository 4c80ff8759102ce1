/// <summary>
/// Equip slot buttons of the character screen, by mEquipInfo index (12 = the secondary weapon), grouped
/// as UIEquiment_new's bag tabs group them: weapons 5, 12; armour 1, 2, 4, 6; accessories 0, 3, 8, 9;
/// the rest 7, 10, 11 show no gear.
/// </summary>
public enum MENU_EQUIP_SLOT
{
    HEADGEAR = 1,
    ARMOR = 2,
    GLOVES = 4,
    PANTS = 6,
    ACCESSORY = 3,
    LEFT_WEAPON = 5,
    RIGHT_WEAPON = 12,
    RUNE_SLOT_0 = 0,
    RING = 8,
    RUNE_SLOT_1 = 9,
    DOUBLE_HAND_WEAPON = 7,
    SOUL_STONE_1 = 10,
    SOUL_STONE_2 = 11,
}
