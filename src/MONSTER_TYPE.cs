/// <summary>
/// How an item is obtained (monster drop column of the item data); 3 is bought in a shop.
/// </summary>
public enum MONSTER_TYPE
{
    MONSTER_TYPE_BUY = 3,
}
