/// <summary>
/// Skill type (type info 1 of the skill data).
/// </summary>
public enum eSkillType
{
    SKILLTYPE_ACTIVE = 1,
    SKILLTYPE_ATTACK,
    SKILLTYPE_BUFF,
    SKILLTYPE_PASIVE,
}
