/// <summary>
/// Names of UI objects and sprites, used through ToString().
/// </summary>
public enum UIName
{
    UICharacter,
    UI_BTN_PLUS_42X42,
}
