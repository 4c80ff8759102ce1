/// <summary>
/// Index into mLifeInfo: 1 holds the current life.
/// </summary>
public class csAvatarInfo
{
    public enum eLifeStatus
    {
        HP = 1,
    }
}
