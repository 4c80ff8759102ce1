/// <summary>
/// Equip slot buttons of the character screen.
/// </summary>
public enum MENU_EQUIP_SLOT
{
    HEADGEAR = 0,
    ARMOR,
    GLOVES,
    PANTS,
    ACCESSORY,
    LEFT_WEAPON,
    RIGHT_WEAPON,
    RUNE_SLOT_0,
    RING,
    RUNE_SLOT_1,
    DOUBLE_HAND_WEAPON,
    SOUL_STONE_1,
    SOUL_STONE_2,
}
