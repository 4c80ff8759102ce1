/// <summary>
/// Zone column of mDungeonRaidState.
/// </summary>
public enum RAIDRELATION_MAPINFO
{
    SUBZONE1 = 0,
}
