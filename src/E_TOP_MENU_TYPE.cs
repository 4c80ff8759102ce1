/// <summary>
/// Page of the main menu (UtilitySetting.eMainMenu_TYPE.eGuild).
/// </summary>
public enum E_TOP_MENU_TYPE
{
    GUILD = 7,
}
