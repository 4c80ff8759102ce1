/// <summary>
/// Object sort of an action's target, as the server sends it.
/// </summary>
public enum ACTOR_SORT
{
    PLAYER = 1,
    NPC = 2,
    ENEMY = 3,
    ITEM = 4,
}
