/// <summary>
/// Second argument of openMainMenu: 0 is a normal open, START an open from a shortcut key.
/// </summary>
public enum GAME_SHORTCUT_FLAG
{
    START = 1,
}
