/// <summary>
/// Tribe an item is made for; ALL (0 or less in the data) fits every tribe.
/// </summary>
public enum E_EQUIP_TRIBE_TYPE
{
    ALL = 0,
}
