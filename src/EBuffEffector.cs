/// <summary>
/// Index of a buff background effect of the skill bar.
/// </summary>
public enum EBuffEffector
{
    HIGHCLASS = 0,
    CHARGING,
    BUFF,
}
