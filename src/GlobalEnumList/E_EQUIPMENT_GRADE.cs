namespace GlobalEnumList
{
    /// <summary>
    /// Slot types (UIInvenItem.SetItemData) of the material lists of the enhance, upward and
    /// melt screens (UICharacterEnhanceScrollView); UIInvenItem.OnSelectItem handles them as 5, 7 and 9.
    /// </summary>
    public enum E_EQUIPMENT_GRADE
    {
        ns_ENHANCE_EQUIP = 5,
        ns_UPWARD_EQUIP = 7,
        ns_MELT_EQUIP = 9,
    }
}
