/// <summary>
/// Kind of a T_ZONE_1 request beside the channel (1), portal (2), world map (3) and auto move (4)
/// moves.
/// </summary>
public enum E_ZONE_KEY
{
    LEVEL_BATTLE = 5,
    RAID = 6,
}
