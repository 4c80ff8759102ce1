/// <summary>
/// Item type-2 values the guild shop sells by count.
/// </summary>
public enum ITEM_TYPE2
{
    ITEM_TYPE2_CONSUMABLES = 1,
    ITEM_TYPE2_OTHER = 5,
    ITEM_TYPE2_MATERIAL = 23,
    ITEM_TYPE2_MATERIAL_PARTS = 24,
}
