/// <summary>
/// Auto-hunt option kinds and values, as T_SET_AUTO_HUNT_INFO sends them and
/// AutoHuntingOptionSetting.UpdataOptionData reads them back.
/// </summary>
public class GLOBAL_DEFINE
{
    // The option kind is the index into mAutoHuntInfo (12 entries): a pair of skill slots per
    // weapon (0-1, 2-3, 4-5), then the other options from 6.
    public const int WEAPON_TYPE_OFFSET_NUM = 2;
    // Sent as a skill slot's value to clear it.
    public const int SKILL_REMOVE_SLOT_NUM = 0;

    public enum HUNT_OPTION_TYPE
    {
        AUTO_HUNT_1_TARGET_SKILL = 0,
        AUTO_HUNT_MULTI_TARGET_SKILL,
        AUTO_HUNT_ATTACK_PLAN = 6,
        AUTO_HUNT_MULTI_TARGET_MONSTER_CNT,
        AUTO_HUNT_ITEM_LOOTING_CONDITION_EQUIP,
        AUTO_HUNT_ITEM_LOOTING_CONDITION_USEABLE,
        AUTO_HUNT_ITEM_LOOTING_CONDITION_ETC,
        AUTO_HUNT_ITEM_LOOTING_CONDITION_TICKET,
    }

    // Stored values start at 1; the toggles take them less 1.
    public enum HUNT_ATTACK_PLAN
    {
        COMBAT = 1,
        CHANGE_ATTACK,
    }

    public enum HUNT_MULTI_TARGET_MONSTER_CNT
    {
        CNT_4 = 1,
        CNT_5,
        CNT_6,
        CNT_7,
        CNT_8,
    }

    // A stored 2 shows a looting kind as off.
    public enum HUNT_ONOFF
    {
        ON = 1,
        OFF = 2,
    }

    public enum HUNT_ITEM_LOOTING_CONDITION
    {
        EQUIPMENT = 0,
        USEABLE,
        ETC,
        TICKEBT,
    }

    // Index of the looting condition sprites.
    public enum ITEM_LOOTING_CONDITION
    {
        EQUIP = 0,
        USEABLE,
        ETC,
        TICKEBT,
    }

    public enum HUNT_SELECTED_SKILL_TYPE
    {
        NONE = 0,
    }

    public enum HUNT_SKILL_SLOT_TYPE
    {
        ONE_TARGET_SKILL = 0,
        MULTI_TARGET_SKIL,
    }

    public enum HUNT_SKILL_TYPE
    {
        NONE = 0,
        ACTIVE,
    }

    public enum HUNT_SLOT_IDX
    {
        ONETARGET = 0,
        MULTITARGET,
    }

    // First mAutoHuntInfo entry of each weapon's pair of skill slots.
    public enum HUNT_WEAPON_INFO
    {
        CONSUMABLE = 0,
        KNIFE = 2,
        BOW = 4,
    }
}
