namespace GlobalEnumList
{
    /// <summary>
    /// Skill numbers: the guard skill, and the buff row (of 13 in mSkillBuffInfo) that blocks
    /// potions.
    /// </summary>
    public enum E_SkillTable
    {
        BD_NORMAL_5 = 12,
        CM_ATK_1_DARK = 61,
    }
}
