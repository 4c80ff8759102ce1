/// <summary>
/// Tab of the option window (index of its tab sprites and contents).
/// </summary>
public enum OPTION_STEP
{
    DEFAULT = 0,
    GAME,
    AUTO_HUNTING,
    QUESTION_US,
    ACCOUNT,
}
