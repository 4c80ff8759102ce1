/// <summary>
/// Row of mSkillBuffInfo.
/// </summary>
public enum SL_BUFF
{
    HASTE_SELF_MOVE = 8,
}
