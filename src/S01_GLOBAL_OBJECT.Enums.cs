/// <summary>
/// Weapon kinds of S01_GLOBAL_OBJECT and the event kinds of SetFirebaseLogEvent.
/// </summary>
public partial class S01_GLOBAL_OBJECT
{
    // Item type-2 values of the nine weapons, three per tribe.
    public enum EQUIP_TYPE
    {
        EQUIP_WEAPON_JUNGPA_GUM = 13,
        EQUIP_WEAPON_JUNGPA_DO,
        EQUIP_WEAPON_JUNGPA_KWON,
        EQUIP_WEAPON_SAPA_TAEDO,
        EQUIP_WEAPON_SAPA_SSANGKEUK,
        EQUIP_WEAPON_SAPA_BEEPA,
        EQUIP_WEAPON_MAGYO_BAKDO,
        EQUIP_WEAPON_MAGYO_JANGCHANG,
        EQUIP_WEAPON_MAGYO_GUMKANGJU,
    }

    // mSkillHotkeyInfo (12 entries) holds one block of MAX_EQUIP_WEAPON_KIND per weapon type.
    public enum EQUIP_WEAPON_KIND
    {
        EQUIP_WEAPON_GUM = 0,
        MAX_EQUIP_WEAPON_KIND = 4,
    }

    // Weapon numbers held in mWeapon.
    public enum EQUIP_WEAPON_TYPE
    {
        EQUIP_WEAPON_TYPE_SWORD = 1,
        EQUIP_WEAPON_TYPE_AXE = 2,
        EQUIP_WEAPON_TYPE_BOW = 3,
    }

    // SetFirebaseLogEvent kind 3 logs a return visit.
    public static class FIREBASE_LOG_TYPE
    {
        public const int HAVE_A_BREAK_DAY_1 = 3;
    }
}
