/// <summary>
/// Tribe info of a skill; Null means no tribe condition.
/// </summary>
public enum eTribeCondition
{
    Null = 0,
}
