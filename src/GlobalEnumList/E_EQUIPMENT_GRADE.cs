namespace GlobalEnumList
{
    /// <summary>
    /// Slot types (UIInvenItem.SetItemData) of the equipment lists of the enhance, upward and
    /// melt screens; their materials are 5, 7 and 9.
    /// </summary>
    public enum E_EQUIPMENT_GRADE
    {
        ns_ENHANCE_EQUIP = 4,
        ns_UPWARD_EQUIP = 6,
        ns_MELT_EQUIP = 13,
    }
}
