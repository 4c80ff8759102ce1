/// <summary>
/// Equip info 2 of items that are never announced.
/// </summary>
public enum E_ITEM_EQUIP_TYPE_2
{
    EXP = 1,
    RAISING = 8,
}
