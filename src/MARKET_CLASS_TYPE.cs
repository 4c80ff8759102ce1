/// <summary>
/// Item class of the market search filter; the class buttons are numbered 1 to 10.
/// </summary>
public enum MARKET_CLASS_TYPE
{
    WEAPON = 1,
    ARMOR,
    JEWELRY,
    CONSUMABLE,
    SKILL,
    MATERIAL,
    STATPOTION,
    MAKE_MATERIAL,
    RECIPE,
    ETC,
}
