/// <summary>
/// Action of the item info panel's button.
/// </summary>
public enum E_ACTION_TYPE
{
    USE = 0,
}
