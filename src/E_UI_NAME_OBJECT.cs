/// <summary>
/// Names of UI objects, used through ToString().
/// </summary>
public enum E_UI_NAME_OBJECT
{
    UIShop,
}
