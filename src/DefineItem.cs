/// <summary>
/// Object sorts of a bullet's owner and target.
/// </summary>
public class DefineItem
{
    public const int C_OBJECT_SORT_PLAYER = 1;
    public const int C_OBJECT_SORT_NPC = 2;
    public const int C_OBJECT_SORT_ENEMY = 3;
}
