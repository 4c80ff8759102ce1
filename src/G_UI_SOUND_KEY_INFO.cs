/// <summary>
/// Extra sound numbers for PLAY_UI_EFFECT_SOUND.
/// </summary>
public class G_UI_SOUND_KEY_INFO
{
    public const int MAP_TOUCH_WATER = 6;
}
