/// <summary>
/// Extra sound numbers of the skill screen.
/// </summary>
public enum UTYPE_UI_EFFECT_SOUND
{
    BUTTON_CANCEL = 4,
}
