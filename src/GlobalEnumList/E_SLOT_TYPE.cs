namespace GlobalEnumList
{
    /// <summary>
    /// Slot types (UIInvenItem.SetItemData) of the potion list.
    /// </summary>
    public static class E_SLOT_TYPE
    {
        public const int E_EMPTY = 1;
        public const int E_ITEM = 2;
    }
}
