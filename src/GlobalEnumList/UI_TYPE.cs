namespace GlobalEnumList
{
    /// <summary>
    /// Keys of the UI prefabs UIManager keeps.
    /// </summary>
    public enum UI_TYPE
    {
        E_BUNDLE_PATCH = 0,
        E_CHANNEL,
        E_CHARACTER_DETAIL_INFO,
    }
}
