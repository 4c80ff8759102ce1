/// <summary>
/// Destination sort of an auto move (mAUTO_MOVE_DEST_SORT): 1 ends at an NPC.
/// </summary>
public enum PURPOSE_TYPE
{
    NPC = 1,
    MON = 2,
}
