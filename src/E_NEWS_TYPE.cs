/// <summary>
/// News kind T_NEWS sends for a rare item; it comes back as E_NEWS_CODE.ITEM_RANDOM_INSERT.
/// </summary>
public enum E_NEWS_TYPE
{
    ITEM_GET = 2,
}
