namespace GlobalEnumList
{
    /// <summary>
    /// T_COMMUNITY kinds of the friend list (after the kinds of S03_DATA_OBJECT.eCommunity).
    /// </summary>
    public enum E_COMMUNITY_TYPE
    {
        E_COMUNITY_DELETE_FRIEND = 13,
        E_COMMUNITY_SYNC_FRIEND = 14,
    }
}
