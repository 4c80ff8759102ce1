/// <summary>
/// Item kinds the item info panel treats as equipment.
/// </summary>
public enum E_EQUIP_MODE
{
    WEAPON = 1,
    ARMOR,
    SHOES,
    SUB_WEAPON,
    PET_STONE,
}
