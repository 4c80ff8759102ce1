/// <summary>
/// Motion numbers, named after the A_### clip each plays.
/// </summary>
public enum EAniTable
{
    A_003 = 3,
    A_059 = 59,
    A_060 = 60,
}
