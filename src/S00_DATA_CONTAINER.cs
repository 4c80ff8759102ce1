/// <summary>
/// Holder of the avatar's consortium (faction) numbers as mTribe[0] gives them.
/// </summary>
public class S00_DATA_CONTAINER
{
    public enum EN_Avatar_Consortium
    {
        JUNG768 = 0,
        SAPA = 1,
        MAGYO = 2,
    }
}
