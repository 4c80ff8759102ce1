/// <summary>
/// Tribe of the market search filter: the character's tribe (1..3) plus one, as the filter sets it
/// and its buttons (named 2..4) and checks (slot = value - 2) read it.
/// </summary>
public enum TRIBE_TYPE
{
    JEONGPA = 2,
    SAPA,
    MAGYO,
}
