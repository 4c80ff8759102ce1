/// <summary>
/// Holder of skill and potion numbers the skill bar and potion buttons compare with.
/// </summary>
public class SkillData
{
    // Tribe of the avatar (mTribe[0]).
    public enum EVocation
    {
        SURUN_MAN = 1,
        GOONG_SUL_SA = 2,
        AHYUP_BEOB_SA = 3,
    }

    // The three normal attack skills of each tribe.
    public enum ESkillAvatarNormalIndex
    {
        INDEX_1 = 1,
        INDEX_2,
        INDEX_3,
    }

    public enum ESkillMageNormalIndex
    {
        INDEX_1 = 4,
        INDEX_2,
        INDEX_3,
    }

    public enum ESkillThiefNormalIndex
    {
        INDEX_1 = 7,
        INDEX_2,
        INDEX_3,
    }

    public enum ESkillBaseIndex
    {
        INDEX_1 = 1,
        INDEX_2,
        INDEX_3,
    }

    public enum ESkillIndex
    {
        DOPING_BERSERK = 100,
        DOPING_SHADE_DASH,
    }

    // Index of the potion hotkeys in mItemHotkeyInfo (two entries).
    public enum EPotionInex
    {
        HP_RECOVERY = 0,
        MP_RECOVERY = 1,
    }

    // One-based potion button.
    public enum EPotionIndex
    {
        HP = 1,
    }

    // Potion type 1 of the item data: 2 restores life, 4 mana.
    public enum EPotionType
    {
        HP = 2,
        MP = 4,
    }
}
