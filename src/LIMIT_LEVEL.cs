/// <summary>
/// Lowest level for entering a raid dungeon.
/// </summary>
public enum LIMIT_LEVEL
{
    RAID_DUNGEON = 50,
}
