/// <summary>
/// Index into mLifeInfo: 0 holds the maximum, 1 the current life.
/// </summary>
public enum LF
{
    HP = 1,
}
