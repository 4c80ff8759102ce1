/// <summary>
/// What a shop item costs: real money or gold.
/// </summary>
public enum SHOP_ITEM_TYPE
{
    PAY_ITEM = 0,
    GOLD_ITEM,
}
