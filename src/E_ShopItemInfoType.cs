/// <summary>
/// Where the item info panel was opened from: 0 an equip slot, 1 an inventory slot; a shop view
/// passes SHOP or a kind above it.
/// </summary>
public enum E_ShopItemInfoType
{
    EQUIP = 0,
    INVEN = 1,
    SHOP = 2,
    MARKET = 3,
    // The costume combine window opens its details with 10 (UICostumeCombine.SetSelectItem).
    COSTUME = 10,
    TRADE_MANAGE = 5,
}
