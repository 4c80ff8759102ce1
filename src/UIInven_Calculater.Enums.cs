/// <summary>
/// Kinds of SetActivate's type that the trade screens pass (same numbers as E.UIInven_Calculater).
/// </summary>
public partial class UIInven_Calculater
{
    public enum CalcType
    {
        TradeItemToInven = 1,
        TradeSilverToInven = 3,
    }

    public enum _E_Type
    {
        eRegistItem = 8,
    }
}
