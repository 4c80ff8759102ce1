/// <summary>
/// Market constants: the two broadcast ids of the market lists and the item kinds the market
/// screens compare with the item data.
/// </summary>
public class Define
{
    // Broadcast ids. R_MARKET_SEARCH_END broadcasts 7000 (also heard as
    // BroadCastEvent.S_MARKET_SEARCH_RESULT); the item view id has no other sender or listener.
    public const int MESSEGE_MARKET_SEAERCH_ITEM = 7000;
    public const int MESSEGE_MARKETITEM_INFO_VIEW = 10123;

    // Item index of an empty market slot.
    public const int TABLE_BLANK = 0;

    // Item type-2 values: 7 (shoes) to 22 is gear, 29 a costume.
    public enum EQUIP_TYPE_2
    {
        POTION = 1,
        SHOES = 7,
        SKIN = 22,
        MATERIAL_ITEM = 23,
        AUGMENTATION = 24,
        ENCHANT = 25,
        PET = 26,
        COSTUME = 29,
    }

    public enum ITEM_KIND_1
    {
        COSTUME = 29,
    }

    // How an item is obtained (monster drop column of the item data).
    public enum BALANCE_DROP_KIND
    {
        SHOP = 3,
    }

    public enum S_ITEM_CLASSFICATION
    {
        CLASS_BOW = 3,
    }

    // First weapon class (1-based) of each tribe in the market's sub-class filter, three per tribe.
    public enum TRIBE_TYPE
    {
        WUDANG = 1,
        UNGAM = 4,
        DDADDA = 7,
    }
}
