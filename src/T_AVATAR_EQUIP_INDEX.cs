/// <summary>
/// Weapon numbers held in mWeapon.
/// </summary>
public enum T_AVATAR_EQUIP_INDEX
{
    WEAPON_CONSUME = 1,
    WEAPON_KNIFE = 2,
    WEAPON_BOW = 3,
}
