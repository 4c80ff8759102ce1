/// <summary>
/// Extra sound numbers of the in-game buttons.
/// </summary>
public enum UI_SOUND
{
    SELECT = 3,
}
