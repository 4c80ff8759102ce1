namespace GlobalEnumList
{
    /// <summary>
    /// Index into mLifeInfo and mManaInfo: 0 the maximum, 1 the current value.
    /// </summary>
    public enum E_AVATAR_FACTOR1
    {
        E_AVATAR_FACTOR1_MAX = 0,
        E_AVATAR_FACTOR1_CURR = 1,
    }
}
