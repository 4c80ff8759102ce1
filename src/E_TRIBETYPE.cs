/// <summary>
/// Tribe chosen on the character creation screen, 0-based; MAX is the count.
/// </summary>
public enum E_TRIBETYPE
{
    Jeongpa = 0,
    Sapa,
    Magyo,
    MAX
}
