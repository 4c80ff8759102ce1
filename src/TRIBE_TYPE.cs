/// <summary>
/// Tribe of the market search filter; the tribe buttons are numbered from 0, the tribes from 1.
/// </summary>
public enum TRIBE_TYPE
{
    JEONGPA = 1,
    SAPA,
    MAGYO,
}
