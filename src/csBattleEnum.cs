/// <summary>
/// Object sorts of a picked target.
/// </summary>
public class csBattleEnum
{
    public enum eTargetType
    {
        Hero = 1,
        NPC = 2,
        Enemy = 3,
        ITEM = 4,
    }
}
