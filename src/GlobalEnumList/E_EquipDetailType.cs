namespace GlobalEnumList
{
    /// <summary>
    /// Equip slot T_EQUIP_TO_INVENTORY takes the secondary weapon from (past the 12 equip slots).
    /// </summary>
    public enum E_EquipDetailType
    {
        E_SERVEWEAPON = 12,
    }
}
