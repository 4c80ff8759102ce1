/// <summary>
/// Equip slots the item info panel handles apart.
/// </summary>
public enum E_EQUIP_SLOT
{
    GLOVE = 4,
    STONE_1 = 10,
    STONE_2 = 11,
    STONE_3 = 12,
}
