/// <summary>
/// Result of an item reply; 0 is success.
/// </summary>
public enum E_ITEM_ERROR_TYPE
{
    SUCCESS = 0,
}
