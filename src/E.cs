/// <summary>
/// Kinds the amount calculator reads: its modes (SetActivate's type; 4 shop buy, 5 silver throw
/// away, 6 item throw away, 7 trade silver as the callers pass them), the shop page (0 silver,
/// 1 pay) and the close sound.
/// </summary>
public class E
{
    public enum UIInven_Calculater
    {
        INPUT_NUMBER = 0,
        FROM_SHOP_PAY_TO_OTHER_UI = 1,

        INVEN_TRADE_SILVER = 3,
        SHOP_BUY = 4,
        INVEN_THROW_AWAY = 5,
        THROW_AWAY_BURNING_RING = 6,
        TRADE_REGISTER_SILVER = 7,
        TRADE_REGISTER = 8,
    }

    public enum UIShop
    {
        PAY_SHOP = 1,
    }

    public enum E_EFS_INDEX_IN_GAME
    {
        CLOSE = 3,
    }
}
