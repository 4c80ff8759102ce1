/// <summary>
/// Shop kind sent with T_SHOP_TO_INVENTORY.
/// </summary>
public enum eSHOP_TYPE
{
    eSHOP_GUILD = 3,
}
