namespace GlobalEnumList
{
    /// <summary>
    /// Page of the party setting panel, and its sub page.
    /// </summary>
    public enum E_PARTY_DEFAULT_SETTING
    {
        E_PARTY_CREATE = 0,
    }

    public enum E_PARTY_DEFAULT_SETTING_SUB
    {
        E_PARTY_MAIN_PAGE = 0,
    }
}
