/// <summary>
/// Scene layers the ground checks look for.
/// </summary>
public enum Layer
{
    WATER = 4,
    MOVABLE_OBJECT = 13,
}
