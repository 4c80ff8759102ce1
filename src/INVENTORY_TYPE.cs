/// <summary>
/// Item type-2 values of the kinds that stack.
/// </summary>
public enum INVENTORY_TYPE
{
    INVENTORY_TYPE_PORTION = 1,
    INVENTORY_TYPE_MOOYEOM = 2,
    INVENTORY_TYPE_SKILLBOOK = 3,
    INVENTORY_TYPE_FOLD = 4,
}
