/// <summary>
/// The answer to another player's request, sent with T_COMMUNITY(kind, sub protocol, 0). The kind
/// is the "_OK" entry of the community kinds (pvp 1, pvp reject 2, pvp ok 3, trade 4 ... in the
/// order R_COMMUNITY_OK checks them), as the automatic reject sends it; the sub protocol says
/// accept (1) or deny (2).
/// </summary>
public enum PACKET_CLASS
{
    PVP_INDEX = 3,
    TRADE_INDEX = 6,
    FRIEND_REQUEST_INDEX = 12,
    PARTY_INDEX = 17,
}

public enum PVP_SUB_PROTOCOL
{
    PVP_ACCEPT = 1,
    PVP_DENY = 2,
}

public enum TRADE_SUB_PROTOCOL
{
    TRADE_ACCEPT = 1,
    TRADE_DENY = 2,
}

/// <summary>
/// Also the state R_FRIEND_INFO reads: accepted, withdrawn or refused, an accepted friend's
/// update, and a friend that is logged in.
/// </summary>
public enum FRIEND_REQUEST_SUB_PROTOCOL
{
    FRIEND_REQUEST_ACCEPT = 1,
    FRIEND_REQUEST_DENY = 2,
    FRIEND_REQUEST_CANCEL = 3,
    FRIEND_REQUEST_ACCEPT_UPDATE = 4,
    FRIEND_REQUEST_ACCEPT_REQUEST = 5,
}

public enum PARTY_SUB_PROTOCOL
{
    CS_PARTY_ACCEPT_REQUEST = 1,
    CS_PARTY_REJECT_REQUEST = 2,
}
