/// <summary>
/// Guild request ids. They fill the gap between the literal ids 53 and 77, in the order of their
/// senders. Plain ints, since BitConverter.GetBytes takes them without a cast.
/// Not public: the server stand-in compiles this same file, and the tests see both assemblies.
/// </summary>
class TPACKET_CS
{
    public const int T_GUILD_CREATE = 54;
    public const int T_GUILD_SEARCH = 55;
    public const int T_GUILD_PERMIT = 56;
    public const int T_GUILD_PERMIT_CANCEL = 57;
    public const int T_GUILD_PERMIT_ANSWER = 58;
    public const int T_GUILD_LEAVE = 59;
    public const int T_GUILD_BANISH = 60;
    public const int T_GUILD_EXPAND = 61;
    public const int T_GUILD_MEMBER = 62;
    public const int T_GUILD_WAR_ASK = 63;
    public const int T_GUILD_WAR_CANCEL = 64;
    public const int T_GUILD_WAR_ANSWER = 65;
    public const int T_GUILD_WAR_YIELD = 66;
    public const int T_GUILD_SAFE_MONEY = 67;
    public const int T_GUILD_NOTICE = 68;
    public const int T_GUILD_MEMBER_ROLE = 69;
    public const int T_GUILD_MEMBER_POWER = 70;
    public const int T_GUILD_MEMBER_CALLNAME = 71;
    public const int T_GUILD_DELEGATION = 72;
    public const int T_GUILD_ALLIANCE_ASK = 73;
    public const int T_GUILD_ALLIANCE_CANCEL = 74;
    public const int T_GUILD_ALLIANCE_ANSWER = 75;
    public const int T_GUILD_ALLIANCE_BREAK = 76;
}
