/// <summary>
/// Extra sound numbers (E_###.ogg) for PLAY_UI_EFFECT_SOUND; 3 is the button sound most
/// screens play.
/// </summary>
public class EFFECT_SOUND_TYPE
{
    public const int COMMON_BUTTON = 3;
    public const int ENHANCE_OPEN = 401;
    public const int ENHANCE_START = 402;
}
