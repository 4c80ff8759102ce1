/// <summary>
/// Slots of the three preview animations: start, middle and end.
/// </summary>
public enum E_FIND_ANIM_IDX
{
    START = 0,
    MID,
    END,
}
