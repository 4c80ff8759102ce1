/// <summary>
/// Object sorts of an action's target.
/// </summary>
public class UtilityObjectSort
{
    public const int NONE = 0;
    public const int PLAYER = 1;
    public const int NPC = 2;
    public const int ENEMY = 3;
    public const int ITEM = 4;
}
