/// <summary>
/// Pages of the top menu, the tribe numbers (mTribe[0], 1 to 3) and the index of the faction in
/// mTribe.
/// </summary>
public static class UTIL
{
    public const int MENUPAGE_ETC = 0;
    public const int MENUPAGE_CHARACTER = 1;
    public const int MENUPAGE_ATTACK = 2;

    public const int MURIM_CHUNGPA = 1;
    public const int MURIM_SAPA = 2;
    public const int MURIM_MAKYO = 3;

    public enum TRIBE
    {
        TRIBE_FACTION = 0,
    }
}
