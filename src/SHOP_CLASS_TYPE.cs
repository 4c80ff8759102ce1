/// <summary>
/// Shop page an item is bought from.
/// </summary>
public enum SHOP_CLASS_TYPE
{
    GOLD_SHOP = 0,
    EVENT_SHOP,
}
