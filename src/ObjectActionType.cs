/// <summary>
/// Action index of an NPC or item at rest (motion A_001).
/// </summary>
public class ObjectActionType
{
    public const int WAIT = 1;
}
