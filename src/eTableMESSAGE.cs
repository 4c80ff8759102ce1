/// <summary>
/// Message numbers of the skill window's tab names.
/// </summary>
public enum eTableMESSAGE
{
    SKILL_COMMON = 720,
    WORD_ATTACK,
    WORD_BUFF,
}
