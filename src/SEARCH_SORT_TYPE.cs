/// <summary>
/// Sort order of the market search result.
/// </summary>
public enum SEARCH_SORT_TYPE
{
    ORDERBY_SILVER = 0,
    ORDERBY_GOLD,
    DESCENDING_SILVER,
    DESCENDING_GOLD,
}
