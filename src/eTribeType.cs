/// <summary>
/// Tribe numbers as mTribe[0] gives them; NONE for a zone no tribe owns.
/// </summary>
public enum eTribeType
{
    NONE = 0,
    JungPa = 1,
    SaPa = 2,
    MaGyo = 3,
}
