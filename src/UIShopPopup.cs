/// <summary>
/// Holds the shop kinds UIShop switches between; UIShop keeps the current one as an int.
/// </summary>
public class UIShopPopup
{
    public enum E_SHOP_ACTIVE_TYPE
    {
        SILVER_SHOP_TYPE = 0,   // 일반(은화) 상점
        GOLD_SHOP_TYPE = 1,     // 금화 상점
        EVNET_SHOP_TYPE = 2,    // 이벤트 상점
    }
}
