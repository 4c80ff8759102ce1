/// <summary>
/// Holder of the T_COMMUNITY kinds the trade window sends (the numbering R_COMMUNITY_OK reads:
/// 7 exchange, 8 register, 9 register cancel).
/// </summary>
public class S06_ENUM_DATA
{
    public enum ST_OBJECT_COMMUNITY
    {
        OBJECT_COMMUNITY_TRADE_APPROVE = 7,
        OBJECT_COMMUNITY_TRADE_REQ = 8,
        OBJECT_COMMUNITY_TARGET = 9,
    }
}
