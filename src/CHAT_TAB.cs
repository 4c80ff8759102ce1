/// <summary>
/// Tab of the chat list (same order as E_CHATTING_TYPE).
/// </summary>
public enum CHAT_TAB
{
    Whisper = 4,
}
