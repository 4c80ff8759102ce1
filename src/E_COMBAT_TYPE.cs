/// <summary>
/// Kind of combat the combat panel shows.
/// </summary>
public enum E_COMBAT_TYPE
{
    LEVEL_COMBAT = 0,
    DRAGON_COMBAT,
}
