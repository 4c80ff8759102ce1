/// <summary>
/// Action indices of the jump and swim motions (the number of the A_### handler).
/// </summary>
public enum G_D1_5_INDEX_INFO
{
    JUMP_START = 97,
    JUMP = 98,
    JUMP_END = 99,
    SWIM_DROP = 102,
    SWIM_IDLE = 103,
}
