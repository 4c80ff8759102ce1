/// <summary>
/// What CheckPartySkillIndex and CheckCommonBuffSkillIndex return for a matching skill.
/// </summary>
public enum eSkillAvailability
{
    SKILLCONDITION_PARTY = 1,
    SKILLCONDITION_COMMON = 1,
}
