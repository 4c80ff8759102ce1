/// <summary>
/// Degrees to radians.
/// </summary>
public class UtilityValue
{
    public const float CONST_TO_RADIAN = 0.0174532924f;
}
