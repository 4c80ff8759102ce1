/// <summary>
/// Weapon chosen on the character creation screen, 0-based.
/// </summary>
public enum E_WeaponType
{
    Warrior = 0,
    Fighter,
    Archer,
}
