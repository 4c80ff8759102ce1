/// <summary>
/// How an item is obtained (monster drop column of the item data); 3 is bought in a shop.
/// </summary>
public enum ITEM_MONSTER_DROP
{
    ITEM_SHOP_BUY = 3,
}
