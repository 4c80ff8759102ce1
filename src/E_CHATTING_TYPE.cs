/// <summary>
/// Tab of the chat window.
/// </summary>
public enum E_CHATTING_TYPE
{
    ALL = 0,
    NORMAL,
    PARTY,
    GUILD,
    WHISPER,
    TRADE,
    TRIBE,
    SYSTEM,
}
