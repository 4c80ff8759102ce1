/// <summary>
/// Raid dungeon counts and states of mG_WORLD_INFO.mDungeonRaidState [tribe, zone, condition].
/// </summary>
public class GUNGWAR_CONST
{
    public enum RAIDCOND
    {
        RAIDCOND_COUNT = 3,
    }

    public enum RAIDSTATE
    {
        RAIDSTATE_RAID_ING = 1,
        RAIDSTATE_RAID_DOING = 2,
    }
}
