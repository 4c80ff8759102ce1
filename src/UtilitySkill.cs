/// <summary>
/// The lowest weapon number; stance motions start at 3 for it.
/// </summary>
public class UtilitySkill
{
    public const int CONST_MIN_WEAPON = 1;
}
