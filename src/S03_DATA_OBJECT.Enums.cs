/// <summary>
/// Community kinds of T_COMMUNITY and R_COMMUNITY_OK, in the order R_COMMUNITY_OK checks them
/// (the "_OK" kinds are also PACKET_CLASS), and the message offsets of the zone names.
/// </summary>
public partial class S03_DATA_OBJECT
{
    // FindMapName reads zone n's name from message n + 264 (zones below 23) or n + 523.
    public const int CONST_HUNDRED_TWO_SIXTY_FOUR = 264;
    public const int CONST_FHUNDRED_TWOTY_THREE = 523;

    public enum eCommunity
    {
        PVP_REJECT = 2,
        PVP_OK = 3,
        TRADE = 4,
        TRADE_REJECT = 5,
        TRADE_OK = 6,
        TRADE_EXCHANGE = 7,
        TRADE_REGISTER = 8,
        TRADE_REGISTER_CANCEL = 9,
        FRIEND_REQUEST = 10,
        FRIEND_REQUEST_REJECT = 11,
        FRIEND_REQUEST_OK = 12,
        FRIEND_RELEASE = 13,
        FRIEND_JOIN_LIST_DISPLAY = 14,
        PARTY_REQUEST = 15,
        PARTY_REQUEST_REJECT = 16,
        PARTY_REQUEST_OK = 17,
        PARTY_RELEASE = 18,
        PUBLIC_JOIN_REQUEST = 19,
        PUBLIC_JOIN_REJECT = 20,
    }

    // Community option value (mCommunityOptionInfo) that lets requests through; the default is 1.
    public enum eCommunityReject
    {
        ACCEPT = 1,
    }

    // Effect kind of CREATE_EFFECT_OBJECT for a map buff.
    public enum eMapEffectType
    {
        BUFF = 13,
    }
}
