/// <summary>
/// Chat kind sent with T_CHAT, as the receiving chat reads it: 1 normal, 3 whisper, 4 party,
/// 5 guild, 10 trade.
/// </summary>
public enum E_CHAT_TYPE
{
    NICKNAME = 1,
    WISPER_SEND = 3,
    PARTY = 4,
    GUILD = 5,
    TRADE = 10,
    TRIBE = 11,
}
