/// <summary>
/// Kinds of SetActivate's type that the trade screens pass (same numbers as E.UIInven_Calculater;
/// below 1 a bag item goes straight into the chosen trade slot).
/// </summary>
public partial class UIInven_Calculater
{
    public enum CalcType
    {
        TradeItemToInven = 0,
        TradeSilverToInven = 3,
    }

    public enum _E_Type
    {
        eRegistItem = 8,
    }
}
