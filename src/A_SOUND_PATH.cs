/// <summary>
/// Extra sound numbers the network replies play.
/// </summary>
public class A_SOUND_PATH
{
    public enum eEFFECT_SOUND_PATH
    {
        B_MOUSE_CLICK_BUTTON = 3,
        I_LOCK_ON = 12,
        B_ASSEMBLE_ITEM = 28,
    }
}
