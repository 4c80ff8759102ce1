namespace GlobalEnumList
{
    /// <summary>
    /// Equip slot of mEquipInfo (6 holds the shoes).
    /// </summary>
    public enum E_ITEM_FACTOR_TYPE
    {
        IF_SOLES = 6,
    }
}
