/// <summary>
/// Kinds sent with T_NEWS and T_GUILD_SAFE_MONEY. ZONE_GRADE_UP_ITEM comes back as
/// E_NEWS_CODE.ITEM_MAKE_INSERT.
/// </summary>
public enum NETWORK_ENUM_2
{
    GUILD_2 = 2,
    ZONE_GRADE_UP_ITEM = 3,
}
