namespace GlobalEnumList
{
    /// <summary>
    /// Tab of the attendance window.
    /// </summary>
    public enum E_ATTENDANCE_TAB_TYPE
    {
        E_ATTENDANCE_NORMAL_LIST = 0,
        E_ATTENDANCE_ETC_LIST,
    }
}
