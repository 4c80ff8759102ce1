/// <summary>
/// Tribe numbers (mTribe[0]) on the guild creation screen.
/// </summary>
public enum eTRIBE_TYPE
{
    TRIBE_1 = 1,
    TRIBE_2,
    TRIBE_3,
}
