/// <summary>
/// Equip info 2 of an item, which picks the icon atlas of a gacha result.
/// </summary>
public enum EItemSortType
{
    sword = 1,
    gauntlet,
    dagger,
    heavyWeapon,
    spear,
    gun,
    dualBlade,
    Helmet,
    Mask,
    Armor,
    Cape,
    Goggle,
    Wing,
}
