/// <summary>
/// Object sorts of an effect's owner.
/// </summary>
public enum ObjectType
{
    NPC = 2,
    ITEM = 4,
}
