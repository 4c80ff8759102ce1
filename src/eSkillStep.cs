/// <summary>
/// Tab of the skill window (index of MenuLabel).
/// </summary>
public enum eSkillStep
{
    COMMON_STEP = 0,
    ATTACK_STEP,
    BUFF_STEP,
    PASSIVE_STEP,
}
