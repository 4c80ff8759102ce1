/// <summary>
/// Highest enhance level of an item (UtilitySetting.MAX_IMPROVE_LIMIT_VALUE).
/// </summary>
public enum E_LIMIT_LEVEL
{
    LEVEL = 50,
}
