/// <summary>
/// Conversion factors.
/// </summary>
public class G_FACTOR_INFO
{
    public const float D2R = 0.0174532924f;
}
