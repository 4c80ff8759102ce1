/// <summary>
/// Jump and movement constants.
/// </summary>
public class G_MOVEMENT_INFO
{
    public const float FIX_DELTA_TIME = 0.033f;
    public const float JUMP_SPEED = 8.0f;
    public const float JUMP_GRAVITY = 20.0f;
}
