/// <summary>
/// Where the market page was opened from.
/// </summary>
public enum MARKET_OPENTYPE
{
    MAINMENU = 0,
    NPC,
    OTHERTRIBENPC,
}
