/// <summary>
/// Kind of a T_GUILD_SEARCH request.
/// </summary>
public enum eGuildSearchType
{
    SEARCH_GUILDNAME = 1,
    SEARCH_WAR = 2,
}
