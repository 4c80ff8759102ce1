/// <summary>
/// Steps of the character creation panel, in the order the player goes through them.
/// </summary>
public enum E_CharCreateStep
{
    TribeSelect = 0,
    Customzing,
    PreviewCharacter,
    InputNickName,
}
