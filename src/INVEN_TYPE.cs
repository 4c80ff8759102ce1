/// <summary>
/// Tab of the market inventory, 0 to 3.
/// </summary>
public enum INVEN_TYPE
{
    WEAPON = 0,
    ARMOR,
    JEWELRY,
    ETC,
}
