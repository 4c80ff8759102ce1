/// <summary>
/// Level scale of the market search filter.
/// </summary>
public enum LV_TYPE
{
    LV_SEONG = 0,
    LV_GAP,
}
