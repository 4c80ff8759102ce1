/// <summary>
/// Community kind held in mCommunityObjectInfo[0].
/// </summary>
public enum CO_SORT
{
    TRADE = 6,
}
